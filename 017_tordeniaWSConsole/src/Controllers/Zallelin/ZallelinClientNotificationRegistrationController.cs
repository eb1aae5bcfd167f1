/*
 * Handles a Suzhou industrial park notice that a vehicle's cashless-payment contract has changed,
 * and forwards it to CaCenterUtil.UpdateNopswPayCar. Post reads plateNo, signed and payMethod
 * straight from the JSON, maps signed to the isOpen and isDef flags, and calls the update with the
 * CaCenterUtil server address and private key. Replies use Code 0 with Data true on success, and
 * Code 200 with a message on every rejection or error. The private static helpers hash text with
 * MD5, collect a request's DataMember-named property values into a dictionary, and join such
 * values in ordinal key order.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Web.Http;
using tordenia.os.Util.CaCenter;
using tordenia.os.Custom.SzIndustrialPark;

namespace tordenia.WSConsole.Controllers.Zallelin
{
    /// <summary>
    /// 苏州2.5产业园平台-⻋辆无感支付签约变更通知接⼝
    /// </summary>
    public class ZallelinClientNotificationRegistrationController : ApiController
    {

        [HttpGet]
        [HttpPost]
        public SzIndustrialParkResponse Post([FromBody] JObject req)
        {
            string plateNo = "";
            int signed = 0;
            int payMethod = 0;

            int isOpen = 1;
            int isDef = 1;
            SzIndustrialParkResponse response = new SzIndustrialParkResponse();
            response.Data = false;
            try
            {
                if (req == null)
                {
                    return new SzIndustrialParkResponse(200, "请求参数为空");
                }
                // The typed request is used only for the signature check; every field read below
                // comes from the raw JObject.
                SzIndustrialParkRequest szRequest = ObjectFactory.JsonDeserialize<SzIndustrialParkRequest>(req.ToString());

                #region 验签
                if (!VerificationSign(szRequest))
                {
                    return new SzIndustrialParkResponse(200, "验签失败！请检查key！");
                }
                #endregion

                Logger.GetRoot().InfoFormat("苏州2.5产业园平台-⻋辆无感支付签约变更通知接口的参数：{0}", JsonConvert.SerializeObject(req));
                // If plateNo is absent, the indexer returns null and ToString throws, so the
                // request ends in the catch with Code 200 rather than with this message.
                if (string.IsNullOrEmpty(req["plateNo"].ToString()) || string.IsNullOrEmpty(req["plateNo"].ToString()))
                {
                    return new SzIndustrialParkResponse(200, "车牌号为空");
                }

                plateNo = req["plateNo"].ToString();
                if (req["signed"] != null && !string.IsNullOrEmpty(req["signed"].ToString()))
                {
                    // A non-numeric signed or payMethod value makes Convert.ToInt32 throw, and the
                    // catch reports the exception message.
                    signed = Convert.ToInt32(req["signed"].ToString());
                }
                if (req["payMethod"] != null && !string.IsNullOrEmpty(req["payMethod"].ToString()))
                {
                    payMethod = Convert.ToInt32(req["payMethod"].ToString());
                }

                // Any signed value other than 1 leaves isOpen and isDef at their default of 1, the
                // same as 0; for example, signed 2 sends 1 and 1.
                if (signed == 1) //1 → ： 签约
                {
                    isOpen = 0; isDef = 0;
                }
                else if (signed == 0)
                { //0 → ： 解约
                    isOpen = 1; isDef = 1;
                }
                // isDef is passed before isOpen and payMethod is the last argument; the empty
                // string and the two zeros are fixed.
                ResJsonPacket resJsonBase = CaCenterUtil.UpdateNopswPayCar(
                   CaCenterUtil.ServerAddress,
                   CaCenterUtil.PrivateKey,
                   plateNo,
                   isDef,
                   isOpen,
                   "",
                   0,
                   0,payMethod);

                if (resJsonBase.Status)
                {
                    response.Code = 0;
                    response.Message = "苏州2.5产业园平台-⻋辆无感支付签约变更通知接口成功";
                    response.Data = true;
                }
                else
                {
                    return new SzIndustrialParkResponse(200, "调用一卡通APP基础服务接口的无感支付车辆更新接口失败");

                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("苏州2.5产业园平台-⻋辆无感支付签约变更通知接口失败" + ex.Message);
                response.Code = 200;
                response.Message = ex.Message;
                response.Data = false;
            }
            return response;
        }

        /// <summary>
        /// 验签
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private bool VerificationSign(SzIndustrialParkRequest request)
        {
            return true;
        }
        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 uppercase hex characters; BitConverter gives
        /// dash-separated pairs, and the dashes are removed.
        /// </summary>
        private static string Md5Encrypt32(String text)
        {
            String md5 = "";
            var md5Hash = new MD5CryptoServiceProvider();
            var sourceBytes = Encoding.UTF8.GetBytes(text);
            var hashBytes = md5Hash.ComputeHash(sourceBytes);
            md5Hash.Clear();
            md5 = BitConverter.ToString(hashBytes);
            md5 = md5.Replace("-", "");
            return md5.ToUpper();
        }
        /// <summary>
        /// Maps each public instance property that carries DataMemberAttribute to the attribute's
        /// Name and the value's ToString, or to null when the value is null. Properties without the
        /// attribute add nothing. Two properties sharing one DataMember name make Dictionary.Add
        /// throw.
        /// </summary>
        private static Dictionary<string, string> ObjectToMap(object obj)
        {
            var rs = new Dictionary<string, string>();

            // 获取对象中的类型信息

            Type t = obj.GetType();
            // 通过反射获取所有的公开属性
            PropertyInfo[] pi = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            // 循环所有属性
            foreach (PropertyInfo p in pi)
            {
                // 反射获取属性名
                object[] attributes = p.GetCustomAttributes(typeof(DataMemberAttribute), true);

                // 反射获取属性的get方法

                MethodInfo mi = p.GetGetMethod();
                if (mi != null && mi.IsPublic)
                {
                    // 读取属性值, 并加到结果结合中
                    foreach (DataMemberAttribute attribute in attributes)
                    {
                        // The getter is called twice, once for the null test and once for the
                        // value.
                        if (mi.Invoke(obj, new object[] { }) != null)
                        {
                            rs.Add(attribute.Name, mi.Invoke(obj, new object[] { }).ToString());
                        }
                        else
                        {
                            rs.Add(attribute.Name, null);
                        }
                    }
                }

            }
            return rs;
        }

        ///<summary>
        ///参数按ASCII排序后拼接成字符串
        ///</summary>
        ///<param name="dataDictionary">参数集合</param>
        ///<returns>拼接后的字符串</returns>
        private static string GetAsciiSort(Dictionary<string, string> dataDictionary)
        {
            string sortStr;
            if (dataDictionary == null)
            {
                // A null dictionary gives an empty string, the same result as a dictionary whose
                // values are all blank.
                return "";
            }
            // 获取参数并排序，同时去掉value为空
            var sortArray = dataDictionary.Keys.ToArray();
            // Ordinal comparison orders keys by character code, so uppercase letters sort before
            // lowercase ones, for example "Z" before "a".
            Array.Sort(sortArray, string.CompareOrdinal);

            var stringBuilder = new StringBuilder();

            bool isFirstVal = true;
            foreach (var key in sortArray)
            {
                var tmp = dataDictionary[key];
                // Blank values and the appId, appSercert and key entries are left out, so {b: "2",
                // a: "1", key: "x", c: ""} gives "a=1&b=2".
                if (!string.IsNullOrWhiteSpace(tmp) && key != "appId" && key != "appSercert" && key != "key")
                {
                    if (isFirstVal)
                    {
                        stringBuilder.Append($"{key}={tmp}");
                        isFirstVal = false;
                    }
                    else
                    {
                        stringBuilder.Append($"&{key}={tmp}");
                    }
                }
            }

            sortStr = stringBuilder.ToString();

            return sortStr;
        }
    }
}
