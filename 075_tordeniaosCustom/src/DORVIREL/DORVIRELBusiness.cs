/*
 * Client for a signed HTTP JSON API. Each public method serializes its parameter, posts it to a
 * path derived from its own method name and deserializes the reply into a result object. Login
 * stores the session token and timeout in static fields shared by every instance. Every endpoint
 * method other than Login and Logout refuses to send while that token is blank, so a successful
 * Login must come first. GetTokenJsonStr wraps those bodies with cno and the token. Empty replies
 * and exceptions inside GetResultOBJ come back as resultCode 1 with a message, not as thrown
 * errors.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;
using tordenia.os.Park.Car;
using tordenia.os.Util;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Instances differ only in the base URL and key captured at construction. The token lives in
    /// static fields, so one Login serves all instances in the process.
    /// </summary>
    public class DORVIRELBusiness:DORVIRELService
    {
        /// <summary>
        /// Both values are copied from DORVIRELConfig when the instance is constructed. A later
        /// config change reaches only instances created afterwards.
        /// </summary>
        private readonly string _api = DORVIRELConfig.Api;
        private readonly string _passkey = DORVIRELConfig.passkey;
        /// <summary>
        /// An empty string means there is no session. While it is empty, each token-checked method
        /// returns resultCode 1 with "token为空" (token empty) without making any request.
        /// </summary>
        private static string token = "";
        /// <summary>
        /// Holds -1 until the first successful Login, then the reply's timeOut, and 0 after a
        /// successful Logout.
        /// </summary>
        private static int timeOut = -1;
        /// <summary>
        /// Joins _api and fnc with no separator in between, so the configured base must already end
        /// where the path begins, for example with a trailing slash before "park/info". Returns the
        /// raw response body as a string.
        /// </summary>
        private string GetResponce(string param, string fnc)
        {
            var retUrl = _api + fnc;

            var headers = new WebHeaderCollection();
            // The "sn" header is the uppercased MD5 of the exact body text followed by the
            // passkey. Any change to the body after this point, even whitespace, would no longer
            // match the signature.
            var key = SecurityUtil.MD5Encrypt32(param + _passkey).ToUpper();
            headers.Add("sn", key.ToUpper());
            // Posted as application/json, with 5000 passed as the timeout argument and the
            // signature header attached.
            var res = HttpHelper.CreatePostHttpResponse(retUrl, param, 5000, "application/json", null, null, headers, null);
            return (HttpHelper.GetResponseString(res));
        }

        /// <summary>
        /// Single send path for every endpoint. It derives the path from the caller's name, logs
        /// the request, posts it, logs the raw reply and deserializes it. The T constraint lets it
        /// build a fresh result to carry error codes.
        /// </summary>
        private T GetResultOBJ<T>(string jsonParm, [CallerMemberName] string funcName = null) where T : BaseResult, new()
        {
            var result = new T();
            try
            {
                // The endpoint comes from the calling method's name, so this must be called
                // directly from the public method; renaming that method or adding a helper between
                // them changes the URL. "Park_info" becomes "park/info", "Alnoro_seatStat"
                // becomes "alnoro/seatStat" and "Login" becomes "login".
                // Every underscore becomes a path separator, so "Park_card_operator" is sent to
                // "park/card/operator".
                funcName = funcName.Replace("_", "/");
                // Only the first character is lowered; the rest keeps its case, so
                // "Alnoro_daystat" is sent to "alnoro/daystat".
                funcName = funcName[0].ToString().ToLower() + funcName.Substring(1);
                // The logged body of a token call includes the token itself, since GetTokenJsonStr
                // puts it into the JSON.
                Logger.GetRoot().Info("send ->" + funcName + " : " + jsonParm);
                var jsonResult = GetResponce(jsonParm, funcName);
                Logger.GetRoot().Info("recieve -> " + funcName + " : " + jsonResult);
                // A blank or whitespace reply is not parsed. It is turned into resultCode 1 with
                // "请求结果为空" (request result is empty).
                if (!string.IsNullOrWhiteSpace(jsonResult))
                    result = ObjectFactory.JsonDeserialize<T>(jsonResult);
                else
                {
                    result.resultCode = 1;
                    result.message = string.Format("请求结果为空。");
                }

            }
            catch (System.Exception e)
            {
                result.resultCode = 1;
                // The whole exception text, including its stack trace, is placed in message after
                // "获取结果失败" (failed to get result).
                result.message = string.Format("获取结果失败.{0}", e);
            }
            // If deserialization yields null, a fresh T is returned instead, so callers of this
            // method never receive null.
            return result ?? new T();
        }

        /// <summary>
        /// Wraps the payload with the configured cno and the current token; the payload's own field
        /// layout is decided by DORVIRELRequest.
        /// </summary>
        private string GetTokenJsonStr<T>(T va) where T : new()
        {
            // The JSON is produced once here, and that same string is both signed and posted by
            // GetResponce.
            var para = ObjectFactory.JsonSerialize(new DORVIRELRequest<T>(va)
            {
                cno = DORVIRELConfig.cno,
                tn = token
            });
            return para;
        }

        public DORVIRELLoginResult Login(DORVIRELLoginParm pa)
        {
            // The login body is sent bare: no cno wrapper and no token, so it works while the
            // token is empty.
            var postPara = ObjectFactory.JsonSerialize(pa);
            var result = GetResultOBJ<DORVIRELLoginResult>(postPara);
            
            // Only a resultCode of 0 replaces the shared token and timeout, and that replacement
            // affects every instance. A failed login leaves any earlier token in place.
            if (result != null && result.resultCode == 0)
            {
                token = result.token;
                timeOut = result.timeOut;

            }
            return result;
        }


        public BaseResult Logout(DORVIRELLoginoutParm pa)
        {
            // Logout skips the token check and sends its parameter without the cno/token wrapper.
            var postPara = ObjectFactory.JsonSerialize(pa);
            var result = GetResultOBJ<BaseResult>(postPara);
            // The session is cleared only when the server reports success. After that, every
            // token-checked method fails locally until Login succeeds again.
            if (0 == result.resultCode)
            {
                token = "";
                timeOut = 0;
            }
            return result;
        }

        #region 模块1:系统基础设施类接口
        /// <summary>
        /// Template for every endpoint below: check the token, wrap the parameter, then call
        /// GetResultOBJ directly. The path comes from this method's name, not from the parameter
        /// type.
        /// </summary>
        public DORVIRELResult Park_info(DORVIRELParkInfoParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult {resultCode = 1, message = "token为空"};
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "equip/info".
        /// </summary>
        public DORVIRELResult Equip_info(DORVIRELEquipInfoParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/yardcar"; the lowercase "yardcar" is kept as written.
        /// </summary>
        public DORVIRELResult Park_yardcar(DORVIRELParkYardCarParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }

            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/space".
        /// </summary>
        public DORVIRELResult Park_space(DORVIRELParkSpaceParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/carIn". Only the first letter is lowered, so the inner capital stays.
        /// </summary>
        public DORVIRELResult Park_carIn(DORVIRELParkCarInParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/carOut".
        /// </summary>
        public DORVIRELResult Park_carOut(DORVIRELParkCarOutParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/charge".
        /// </summary>
        public DORVIRELResult Park_charge(DORVIRELParkChargeParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        #endregion
        #region 模块2:临停付费API
        public DORVIRELResult Alnoro_seatStat(DORVIRELSeatStatParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/daystat".
        /// </summary>
        public DORVIRELResult Alnoro_daystat(DORVIRELDayStatParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "base/person". Base_person_area further down goes to "base/person/area", so
        /// these two names must stay distinct.
        /// </summary>
        public DORVIRELResult Base_person(DORVIRELUserInfoParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "card/type".
        /// </summary>
        public DORVIRELResult Card_type(DORVIRELCardTypeParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/card". Park_card_operator extends this to a three-part path.
        /// </summary>
        public DORVIRELResult Park_card(DORVIRELParkCardParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        public DORVIRELResult Park_card_operator(DORVIRELParkCardOperatorParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/fixedcar".
        /// </summary>
        public DORVIRELResult Park_fixedcar(DORVIRELParkFixedCarParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "base/area".
        /// </summary>
        public DORVIRELResult Base_area(DORVIRELBaseAreaParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Same shape as the other uploads, but the reply is parsed as DORVIRELBaseTimeResult so its
        /// extra fields are kept.
        /// </summary>
        public DORVIRELBaseTimeResult Base_time(DORVIRELBaseTimeParm pa)
        {
            // The early return must also be DORVIRELBaseTimeResult to match the method's return
            // type, so it is built from that class rather than from DORVIRELResult.
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELBaseTimeResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELBaseTimeResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/monthCharge".
        /// </summary>
        public DORVIRELResult Alnoro_monthCharge(DORVIRELMonthChargeParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/carInfo".
        /// </summary>
        public DORVIRELResult Alnoro_carInfo(DORVIRELCarInfoParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/fixedIncome".
        /// </summary>
        public DORVIRELResult Alnoro_fixedIncome(DORVIRELFixedIncomeParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/service". Park_service_operator below goes to "park/service/operator".
        /// </summary>
        public DORVIRELResult Park_service(DORVIRELParkServiceParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        public DORVIRELResult Park_service_operator(DORVIRELParkServiceOperatorParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "equip/status".
        /// </summary>
        public DORVIRELResult Equip_status(DORVIRELEquipStatusParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "park/black".
        /// </summary>
        public DORVIRELResult Park_black(DORVIRELParkBlackParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/exceptCharge".
        /// </summary>
        public DORVIRELResult Alnoro_exceptCharge(DORVIRELExceptChargeParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/deviceAlarm".
        /// </summary>
        public DORVIRELResult Alnoro_deviceAlarm(DORVIRELDeviceAlarmParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// The parameter type carries a different prefix, but the request still goes to
        /// "alnoro/sfgz" because only the method name sets the path.
        /// </summary>
        public DORVIRELResult Alnoro_sfgz(JFTCCSFGZParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/yzkt"; the path is again taken from the method name, not from the JFTCC
        /// parameter type.
        /// </summary>
        public DORVIRELResult Alnoro_yzkt(JFTCCYZKTParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/carPositionRelaion", with the spelling exactly as in the method name.
        /// </summary>
        public DORVIRELResult Alnoro_carPositionRelaion(DORVIRELCarPositionRelaionParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Two underscores give a three-part path, "base/person/area".
        /// </summary>
        public DORVIRELResult Base_person_area(DORVIRELPersonAreaParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        #endregion
        #region 模块3:记账报表API
        /// <summary>
        /// Sent to "alnoro/tempSummary".
        /// </summary>
        public DORVIRELResult Alnoro_tempSummary(DORVIRELTempSummaryParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/mcardSummary".
        /// </summary>
        public DORVIRELResult Alnoro_mcardSummary(DORVIRELMcardSummaryParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/basicSummary".
        /// </summary>
        public DORVIRELResult Alnoro_basicSummary(DORVIRELBasicSummaryParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        /// <summary>
        /// Sent to "alnoro/comShiftRecord".
        /// </summary>
        public DORVIRELResult Alnoro_comShiftRecord(DORVIRELComShiftRecordParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        #endregion
        #region 模块4:月卡续费API
        /// <summary>
        /// Sent to "park/cardService", which differs from Park_card only in the suffix.
        /// </summary>
        public DORVIRELResult Park_cardService(DORVIRELParkCardServiceParm pa)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return new DORVIRELResult { resultCode = 1, message = "token为空" };
            }
            string para = GetTokenJsonStr(pa);

            var result = GetResultOBJ<DORVIRELResult>(para);
            return result;
        }
        #endregion
    }
}
