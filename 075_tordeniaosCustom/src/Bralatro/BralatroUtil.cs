/*
 * Signs and sends encrypted POST requests to the Bralatro platform, and turns its numeric codes
 * into display text. The token overload of CreatePostHttpResponse gets an access token from
 * BralatroAccessTokenManager unless the request is itself a token request, then hands off to the
 * second overload. That overload serializes the request to JSON, SM4-encrypts it with the app
 * secret, fills Appkey, Nonce and Timestamp via InitRequest, signs them together with the
 * encrypted body, and posts it. GenerateSign and GetUrlParams form a separate uppercase MD5
 * signature over URL parameters with file fields blanked.
 */
using System;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using System.Collections.Generic;
using System.Net;
using log4net;

namespace tordenia.os.Custom.Bralatro
{
    public class BralatroUtil
    {
        private static Dictionary<string, BralatroAppInfo> _appList = new Dictionary<string, BralatroAppInfo>();
        private static Object _lockAppList = new object();
        /// <summary>
        /// Lazily seeds one default BralatroAppInfo keyed by its AppID when the list is empty; the
        /// returned dictionary is shared, and the lock covers only this getter.
        /// </summary>
        public static Dictionary<string, BralatroAppInfo> AppList
        {
            get
            {
                lock (_lockAppList)
                {
                    // Seeding runs whenever the dictionary is empty, so if a caller later clears
                    // it, the next read adds the default entry again.
                    if (_appList.Count == 0)
                    {
                        var testApp = new BralatroAppInfo();
                        _appList.Add(testApp.AppID, testApp);
                    }
                    return _appList;
                }
            }
        }

        /// <summary>
        /// 获取无感支付平台编号
        /// </summary>
        public const string PLATFORM_NO = "Bralatro";

        /// <summary>
        /// Each listed field that has a non-empty value is blanked, not removed, so its key still
        /// appears in the parameter string with an empty value. Listed fields missing from the
        /// object stay missing, and a null or empty fileFields changes nothing.
        /// </summary>
        public static string GetUrlParams(BralatroResquest data, string[] fileFields)
        {
            var jsonObj = JObject.FromObject(data);

            if (fileFields != null && fileFields.Length > 0)
            {
                foreach (var field in fileFields)
                {
                    if (jsonObj[field] != null && jsonObj[field].ToString() != "")
                    {
                        jsonObj[field] = "";
                    }
                }
            }

            return ObjectFactory.ConvertToUrlParams(jsonObj);
        }

        public static string GenerateSign(BralatroResquest data, string secret, string[] fileFields)
        {
            var paramData = GetUrlParams(data, fileFields);

            // The secret is appended as one more parameter before hashing. For example, params
            // "a=1&b=2" with secret "s" hash the text "a=1&b=2&app_secret=s".
            return SecurityUtil.Md5HashUpper(string.Format("{0}&app_secret={1}", paramData, secret));
        }

        /// <summary>
        /// 车牌
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static string GetPlateColor(string color)
        {
            // Null and empty both fall back to the default color text; any other value passes
            // through unchanged.
            if (string.IsNullOrEmpty(color))
            {
                return "蓝";
            }
            return color;
        }

        public static int GetCarType(int voucherType)
        {
            // Only voucher type 21 maps to 2; every other value, including 0 and negatives, maps
            // to 1. GetCarTypeDesc uses the same test.
            return voucherType == 21 ? 2 : 1;
        }

        public static string GetCarTypeDesc(int voucherType)
        {
            return voucherType == 21 ? "免费车" : "临时车";
        }

        public static string GetPayType(int payType)
        {
            // Code 2 and every unlisted code both yield this starting text, so an unknown code
            // never fails.
            var payTypeDesc = "现金";

            switch (payType)
            {
                case 2:
                    payTypeDesc = "现金"; break;

                case 5:
                case 14:
                case 18:
                    payTypeDesc = "支付宝"; break;

                case 7:
                case 13:
                case 17:
                    payTypeDesc = "微信"; break;

                case 11:
                    payTypeDesc = "支付宝-无感支付"; break;

                case 35:
                    payTypeDesc = "微信-无感支付"; break;

                case 54:
                    payTypeDesc = "通停通付"; break;

                default: break;
            }

            return payTypeDesc;
        }

        public static string GetImageMD5Hash(string filename)
        {
            // Hashes the raw file bytes rather than the path, so identical image content gives
            // identical uppercase MD5 text.
            var data = ImageConvertUtil.FileToBytes(filename);

            return SecurityUtil.Md5HashUpper(data);
        }

        /// <summary>
        /// 创建HttpWebResponse
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="posturl"></param>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string CreatePostHttpResponse(string appKey, string appSecret, string posturl,
            BralatroResquest data, int timeout = 10000)
        {
            // Stays null for a token request, since that call is the one that obtains a token; the
            // second overload then skips the Authorization header.
            string token = null;

            if (!data.RequestToken)
            {
                var tokenInfo = BralatroAccessTokenManager.GetManager().GetAccessToken();
                if (tokenInfo == null
                    || string.IsNullOrEmpty(tokenInfo.Token))
                {
                    // Fails before any network call when the manager returns no token or an empty
                    // one.
                    throw new CAException(741, "无法获取token");
                }
                else
                {
                    token = tokenInfo.Token;
                }
            }

            return CreatePostHttpResponse(appKey, appSecret, posturl, data, token, timeout);
        }
        /// <summary>
        /// 创建HttpWebResponse
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="posturl"></param>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string CreatePostHttpResponse(string appKey, string appSecret, string posturl,
            BralatroResquest data, string token, int timeout = 10000)
        {
            // 对整个对象进行SM4加密
            var str = ObjectFactory.JsonSerializeNoFormat(data);

            // 内容加密
            var encryptBody = SecurityUtil.EncryptBySM4Lower(str, appSecret);

            // Runs after serialization, so anything InitRequest sets on the request is not in the
            // encrypted body unless it was already there. It reaches the server only through the
            // headers and the signature, and moving this call earlier would change the body.
            data.InitRequest(appKey);

            var headers = new WebHeaderCollection();
            headers.Add("Appkey", data.Appkey);
            headers.Add("Nonce", data.Nonce);
            headers.Add("Timestamp", data.Timestamp);

            // 发送签名
            var signPattern = "Appkey={0}&Data={1}&Nonce={2}&Timestamp={3}";

            // Keys are joined in a fixed order, and the encrypted body goes in as Data. The secret
            // is then appended with no separator: Appkey "k", body "x", Nonce "n", Timestamp "t"
            // and secret "s" hash "Appkey=k&Data=x&Nonce=n&Timestamp=ts".
            var sign = string.Format(signPattern, data.Appkey, encryptBody, data.Nonce, data.Timestamp);

            var signature = SecurityUtil.Md5HashUpper(string.Format("{0}{1}", sign, appSecret));

            headers.Add("Signature", signature);

            // A non-token request with an empty token throws here, so a null token is only
            // accepted for token requests.
            if (!data.RequestToken)
            {
                if (string.IsNullOrEmpty(token))
                {
                    throw new CAException(741, "Token为空");
                }
                else
                {
                    headers.Add("Authorization", token);

                    Logger.GetRoot().Info(
                        string.Format("PostData: {0}, Signature: {1}, url: {2}",
                        sign, signature, posturl));
                }
            }
            else
            {
                Logger.GetRoot().Info(
                    string.Format("PostData: {0}, Signature: {1}, url: {2}",
                    sign, signature, posturl));
            }

            // The body is a JSON object built by concatenation, whose single Data member holds the
            // encrypted text. The secret itself is never sent.
            var response = HttpHelper.CreatePostHttpResponseJson(posturl,
                "{\"Data\":\"" + encryptBody + "\"}", timeout, null, null, headers);
            // A null response comes back as null rather than an exception, so callers must check
            // for it.
            if (response == null)
            {
                return null;
            }

            return HttpHelper.GetResponseString(response);
        }
    }
}
