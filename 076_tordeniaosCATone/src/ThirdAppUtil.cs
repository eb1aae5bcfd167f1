/*
 * Static helpers for talking to third-party platforms. A process-wide dictionary maps app IDs to
 * app info, and a config flag says whether third-party tokens are used. Request is the single HTTP
 * path: it wraps the caller's JSON in an envelope carrying park, key and user ID, adds optional
 * paging, POSTs it, logs a masked copy and converts the JSON reply into a ResResult. AddGuestOrder
 * builds a guest-order payload and sends it through Request. GenerateGuestOrderNo and
 * ParseGuestOrderNo are inverse formats for guest order numbers.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Util;
using System.Net;
using tordenia.os.CATone.Token;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using CaCenter = tordenia.os.Util.CaCenter;

namespace tordenia.os.CATone
{
    public class ThirdAppUtil
    {
        /// <summary>
        /// 第三方平台对接编号
        /// </summary>
        public const string BELLENO_PLATFORM_NO = "Belleno";

        static ThirdAppUtil()
        {
            // This guarantees AppList starts as an empty dictionary before any static member is
            // used. The setter can still replace the whole dictionary later.
            AppList = new Dictionary<string, ThirdAppInfo>();
        }

        /// <summary>
        /// 第三方应用列表
        /// </summary>
        static Dictionary<string, ThirdAppInfo> appList;
        public static Dictionary<string, ThirdAppInfo> AppList
        {
            get { return appList; }
            set { appList = value; }
        }

        /// <summary>
        /// 第三方是否启用token
        /// </summary>
        public static bool ThirdTokenEnabled
        {
            get
            {
                try
                {
                    // A missing or empty setting gives false. bool.Parse accepts only "true" or
                    // "false", case-insensitive, so a value such as "yes" throws, the exception is
                    // swallowed, and the result is false.
                    if (!string.IsNullOrEmpty(Config.Get("thirdToken.enabled")))
                    {
                        return bool.Parse(Config.Get("thirdToken.enabled"));
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        /// <summary>
        /// 获取第三方应用Token
        /// </summary>
        /// <param name="appId"></param>
        /// <returns></returns>
        public static TokenModel GetAccessToken(string appId)
        {
            ThirdAppInfo app = null;

            // An unknown app ID returns null. A null app ID makes ContainsKey throw, which is
            // swallowed, so the result is also null.
            try
            {
                if (AppList.ContainsKey(appId))
                {
                    app = AppList[appId];
                }
            }
            catch
            {
            }
            return app != null ? app.Token : null;
        }

        /// <summary>
        /// HTTP请求
        /// </summary>
        public static ResResult Request(string url, int userId, string appKey, int parkId, JObject data, int timeout = 10, int rowindex = -1, int pagesize = 10)
        {
            ResResult res = null;
            // The key is checked before the URL, so when both are missing the caller sees code 38.
            if (string.IsNullOrEmpty(appKey))
            {
                throw new CAException(38, "请输入App密钥");
            }
            if (string.IsNullOrEmpty(url))
            {
                throw new CAException(39, "请输入车场分区ID");
            }
            // parkId and ID are sent as strings, and the caller's payload is nested unchanged
            // under "data".
            JObject jData = new JObject();
            jData["parkId"] = parkId.ToString();
            jData["key"] = appKey;
            jData["ID"] = userId.ToString();
            jData["data"] = data;

            // Paging is added only for rowindex 0 or more. With the default of -1 there is no
            // queryFormat, while rowindex 0 and pagesize 10 add {"rowindex":0,"pagesize":10}.
            if (rowindex > -1)
            {
                var qFormat = new JObject();
                qFormat["rowindex"] = rowindex;
                qFormat["pagesize"] = pagesize;
                jData["queryFormat"] = qFormat;
            }

            string post = jData.ToString(Newtonsoft.Json.Formatting.None);
            // The key is masked on a deep copy, so the secret never reaches the log while the
            // already serialized post text keeps the real key.
            JObject logData = (JObject)jData.DeepClone();
            logData["key"] = "******";
            Logger.GetRoot().Info(string.Format ("请求：{0}\r\n{1}",url,logData.ToString(Newtonsoft.Json.Formatting.None)));
            // timeout is in seconds; the default of 10 becomes 10000 ms.
            HttpWebResponse response = HttpHelper.CreatePostHttpResponseJson(url, post, timeout * 1000);
            if (response == null)
            {
                throw new CAException(800, "服务器无应答");
            }
            string ss = HttpHelper.GetResponseString(response);
            Logger.GetRoot().Info("应答：\r\n" + ss);
            // A reply that is not valid JSON makes JObject.Parse throw, and that exception is not
            // caught here.
            CaCenter.ResJsonPacket json = CaCenter.ResJsonPacket.Create(JObject.Parse(ss));
            res = new ResResult();
            if (json.Status)
            {
                res.Data = json.Data;
                res.RowIndex = json.RowIndex;
                res.Total = json.Total;
            }
            else
            {
                // A failed reply with code 0 is reported as 1, so ErrCode is never 0 on failure
                // and callers can treat 0 as success.
                res.ErrCode = json.Code == 0 ? 1 : json.Code;
                res.ErrMsg = json.Message;
            }
            return res;
        }

        /// <summary>
        /// 远程创建访客订单
        /// </summary>
        /// <param name="url"></param>
        /// <param name="appKey"></param>
        /// <param name="parkId"></param>
        /// <returns></returns>
        public static ResResult AddGuestOrder(string url, 
            int userId, 
            string appKey, 
            int parkId, 
            int credentialType, 
            string credential,  
            string guestName, 
            int guestGender,
            int identityType,
            string identityNo, 
            string guestMobile, 
            string companyName,
            string licensePlate,
            string applyCausation,
            DateTime usefulDate, 
            DateTime invaliDate,
            string facePhoto,
            string identityPhoto,
            int guestedCompany,
            int guestedCell,
            string orderNo)
        {
            // The required fields are always sent. Optional strings are added only when non-empty,
            // and the two numeric IDs only when positive and as strings. The order goes out with
            // no paging and the default 10 s timeout.
            JObject order = new JObject();
            order["credentialType"] = credentialType;
            order["credential"] = credential;
            order["guestName"] = guestName;
            order["guestGender"] = guestGender;
            order["guestMobile"] = guestMobile;
            order["identityType"] = identityType;
            order["identityNo"] = identityNo;
            order["usefulDate"] = usefulDate;
            order["invaliDate"] = invaliDate;

            if (!string.IsNullOrEmpty(companyName))
            {
                order["companyName"] = companyName;
            }
            if (!string.IsNullOrEmpty(licensePlate))
            {
                order["licensePlate"] = licensePlate;
            }
            if (!string.IsNullOrEmpty(applyCausation))
            {
                order["applyCausation"] = applyCausation;
            }
            if (!string.IsNullOrEmpty(facePhoto))
            {
                order["facePhoto"] = facePhoto;
            }
            if (!string.IsNullOrEmpty(identityPhoto))
            {
                order["identityPhoto"] = identityPhoto;
            }
            if (guestedCompany > 0)
            {
                order["guestedCompany"] = guestedCompany.ToString();
            }
            if (guestedCell > 0)
            {
                order["guestedCell"] = guestedCell.ToString();
            }
            if (!string.IsNullOrEmpty(orderNo))
            {
                order["orderNo"] = orderNo;
            }
            return Request(url, userId, appKey, parkId, order);
        }

        /// <summary>
        /// 生成访客订单号
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="orderAutoID"></param>
        /// <returns></returns>
        public static string GenerateGuestOrderNo(string orderType, long orderAutoID)
        {
            Random rand = new Random();
            // The layout is type + 4 random digits (1000–9998) + order ID + 2 random digits
            // (10–98). For example, type "V", random 1234, ID 56 and random 78 give "V12345678".
            return string.Format("{0}{1}{2}{3}", orderType, rand.Next(1000, 9999), orderAutoID, rand.Next(10, 99));
        }

        /// <summary>
        /// 解析访客订单号
        /// </summary>
        /// <param name="orderNo"></param>
        /// <param name="orderType">返回订单类型 V访客 G真实访客</param>
        /// <returns></returns>
        public static long ParseGuestOrderNo(string orderNo, ref string orderType)
        {
            // The check requires at least 8 characters, which is the length of a one-digit ID with
            // a one-letter type.
            if (string.IsNullOrEmpty(orderNo) || orderNo.Length < 8)
            {
                throw new CAException(1, "访客订单号长度不足");
            }
            orderType = orderNo.Substring(0, 1);
            if (orderType != "V" && orderType != "G")
            {
                throw new CAException(1, "无效的访客订单号");
            }
            try
            {
                // Skipping the letter and 4 digits and dropping the last 2 recovers the ID. For
                // "V12345678" (length 9), Substring(5, 2) gives "56". This works only because the
                // type is one character.
                return long.Parse(orderNo.Substring(5, orderNo.Length - 7));
            }
            catch (Exception ex)
            {
                // Non-numeric or overflowing middle digits are rethrown as the same CAException
                // code 1, with the parse error kept as the inner exception.
                throw new CAException(1, "无效的访客订单号", ex);
            }
        }
    }
}
