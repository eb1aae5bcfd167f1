/*
 * Calls the Lormetec platform over JSON POST. Login stores a token in static fields, and the
 * ThirdAPI_ methods wrap each model with that token before sending. Every call goes through
 * GetResultOBJ. It turns the calling method's name into the endpoint path, signs the body in an
 * "sn" header through GetResponce, and returns a result object instead of throwing. Because the
 * token is static, one Login serves all instances, and one Logout affects them all. PostPayment
 * takes a separate route: it posts to UpUrl without the signature header.
 */
using tordenia.os.Util;
using System;
using System.Runtime.CompilerServices;

namespace tordenia.os.Custom.Lormetec
{
    /// <summary>
    /// Client for the Lormetec platform. Token, timeout and MQTT credentials are static, so they are
    /// shared by every instance in the process.
    /// </summary>
    public class LormetecBusiness : LormetecService
    {


        private readonly string _url = LormetecConfig.Url;
        /// <summary>
        /// Appended to the JSON body before hashing, so the server must use the same suffix to
        /// check the "sn" header.
        /// </summary>
        private readonly string _passkey = "sign";

        public LormetecLogRes Login(LormetecLogin model)
        {
            var p = ObjectFactory.JsonSerialize(model);
            // The endpoint path is "login", taken from this method's name.
            var res= GetResultOBJ<LormetecLogRes>(p);
            // The token and timeOut are kept only on result_code 0. A failed login leaves any
            // earlier token in place.
            if (res != null && res.result_code == 0)
            {
                token = res.token;
                timeOut = res.timeOut;
            }
            return res;
        }
        public BaseResult Logout(LormetecLogOut model)
        {
            var p = ObjectFactory.JsonSerialize(model);
            var res = GetResultOBJ<BaseResult>(p);
            if (res.result_code == 0) {
                // Clearing the token makes every ThirdAPI_ call return result_code 1 locally until
                // Login succeeds again.
                token = "";
                timeOut = 0;
            }
            return res;
        }
        public LormetecResult ThirdAPI_parkinfo(LormetecParkInfoModel model)
        {
            // An empty or whitespace token stops the call before any network request, with
            // result_code 1.
            if (string.IsNullOrWhiteSpace(token))
            {
                return new LormetecResult { result_code = 1, message = "token为空" };
            }
            // The model is wrapped in the signed request envelope along with the current token.
            var p = GetTokenJsonStr(model);
            var res = GetResultOBJ<LormetecResult>(p);
            return res;
        }
        public LormetecResult ThirdAPI_equipinfo(LormetecEquipInfoModel model)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new LormetecResult { result_code = 1, message = "token为空" };
            }
            var p = GetTokenJsonStr(model);
            var res = GetResultOBJ<LormetecResult>(p);
            return res;
        }

        public LormetecResult ThirdAPI_parkspace(LormetecParkspaceModel model)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new LormetecResult { result_code = 1, message = "token为空" };
            }
            var p = GetTokenJsonStr(model);
            var res = GetResultOBJ<LormetecResult>(p);
            return res;
        }

        public LormetecResult ThirdAPI_carIn(LormetecCarInModel model)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new LormetecResult { result_code = 1, message = "token为空" };
            }
            var p = GetTokenJsonStr(model);
            var res = GetResultOBJ<LormetecResult>(p);
            return res;
        }

        public LormetecResult ThirdAPI_carOut(LormetecCarOutModel model)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new LormetecResult { result_code = 1, message = "token为空" };
            }
            var p = GetTokenJsonStr(model);
            var res = GetResultOBJ<LormetecResult>(p);
            return res;
        }

        public LormetecResult ThirdAPI_carcharge(LormetecCarChargeModel model)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new LormetecResult { result_code=1,message= "token为空" };
            }
            var p = GetTokenJsonStr(model);
            var res = GetResultOBJ<LormetecResult>(p);
            return res;
        }

        /// <summary>
        /// Empty means not logged in. All instances share this value.
        /// </summary>
        private static string token = "";
        /// <summary>
        /// Starts at -1 and becomes 0 after a successful Logout.
        /// </summary>
        private static int timeOut = -1;


        public KzshLogMQttRes Mqtt_login(LormetecLogin model)
        {
            var p = ObjectFactory.JsonSerialize(model);
            // The endpoint path is "mqtt/login", taken from this method's name.
            var res = GetResultOBJ<KzshLogMQttRes>(p);
            if (res != null && res.result_code == 0)
            {
                client_id = res.client_id;
                client_password = res.client_password;
                client_user_name = res.client_user_name;
            }
            return res;
        }
        public LormetecDownResponse PostPayment(PostPayment model)
        {
            var res = new LormetecDownResponse();
            // Stays "1" if no response string comes back, because the object is replaced only when
            // rst is non-null.
            res.resCode = "1";
            var url = LormetecConfig.UpUrl + "PostPayment";
            var jsonparam = ObjectFactory.JsonSerialize(model);
            var rst = UpGetResponce(jsonparam, url);
            Logger.GetRoot().Info($"昆山智慧停车平台无感支付扣款请求URL：{url}，param:{jsonparam},请求结果：{rst}");
            if (rst != null) {
                res = ObjectFactory.JsonDeserialize<LormetecDownResponse>(rst);
            }
            return res;
        }
        /// <summary>
        /// 回调的API
        /// </summary>
        /// <param name="param"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private string UpGetResponce(string param, string url)
        {
            // Uses the same 5 * 1000 timeout as GetResponce but sends no "sn" header.
            var response = Util.HttpHelper.CreatePostHttpResponse(url, param, 5 * 1000, "application/json", null);
            return Util.HttpHelper.GetResponseString(response);
        }

        private string GetResponce(string param, string fnc)
        {
            var url = _url + fnc;
            var _head = new System.Net.WebHeaderCollection();
            // The signature is the uppercase MD5 of the exact serialized body followed by "sign".
            // Any change to the body after this point would break verification.
            var src = SecurityUtil.MD5Encrypt32(param + _passkey).ToUpper();
            _head.Add("sn", src.ToUpper());
            var response = Util.HttpHelper.CreatePostHttpResponse(url, param, 5 * 1000, "application/json", null, null, _head);
            return Util.HttpHelper.GetResponseString(response);
        }

        private TRes GetResultOBJ<TRes>(string jsonParm, [CallerMemberName] string fnc = null) where TRes : BaseResult, new()
        {
            TRes res = new TRes();
            try
            {
                // The endpoint path comes from the caller's method name, which the compiler passes in
                // as fnc. For example, ThirdAPI_carIn becomes
                // "thirdAPI/carIn". Renaming a public method, or calling this from a helper in
                // between, changes the URL.
                fnc = fnc.Replace("_", "/");
                fnc = fnc[0].ToString().ToLower() + fnc.Substring(1);
                Util.Logger.GetRoot().Info("send ->" + fnc + " : " + jsonParm);
                var restString = GetResponce(jsonParm, fnc);
                Util.Logger.GetRoot().Info("recieve -> " + fnc + " : " + restString);
                if (!string.IsNullOrWhiteSpace(restString))
                {
                    res = ObjectFactory.JsonDeserialize<TRes>(restString);

                }
                else
                {
                    // An empty reply is reported as result_code 1, just like an exception.
                    res.result_code = 1;
                    res.message = string.Format($"请求结果为空。");
                }
            }
            catch (Exception ex)//反序列化失败
            {
                // Both network errors and deserialization errors end up here, and the full
                // exception text goes into message.
                res.result_code = 1;
                res.message = string.Format("获取结果失败.{0}", ex);
            }

            // If deserialization yields null, a new TRes is returned, so callers never receive
            // null.
            return res ?? new TRes();
        }

        private string GetTokenJsonStr<T>(T va) where T : new()
        {
            // Every request gets a new seq_id: a GUID in "N" format, which is 32 hex digits with
            // no hyphens.
            var obj = new LormetecRequest<T>(va)
            {
                cno = LormetecConfig.cno,
                tn = token,
                subCode = LormetecConfig.ParkCode,
                seq_id = Guid.NewGuid().ToString("N")
            };
            var p = ObjectFactory.JsonSerialize(obj);
            return p;
        }
        /// <summary>
        /// These MQTT fields are set only by a successful Mqtt_login.
        /// </summary>
        private static string client_id = "";
        private static string client_user_name = "";
        private static string client_password = "";
    }
}
