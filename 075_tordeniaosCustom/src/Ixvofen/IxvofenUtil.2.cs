using System;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixvofen
{
    public class IxvofenUtil
    {
        public static string Hash(string data)
        {
            return SecurityUtil.Md5Hash(data);
        }

        /// <summary>
        /// Uses Contains, so "蓝色" also matches. Blue is checked first, so a string with two colour
        /// words takes the first one in this order. Unknown or blank gives "-1".
        /// </summary>
        public static string GetPlateColorCode(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
            {
                return "-1";
            }

            if (color.Contains("蓝"))
            {
                return "0";
            }
            else if (color.Contains("黄"))
            {
                return "2";
            }
            else if (color.Contains("白"))
            {
                return "3";
            }
            else if (color.Contains("黑"))
            {
                return "1";
            }
            else if (color.Contains("绿"))
            {
                return "4";
            }

            return "-1";
        }

        /// <summary>
        /// Returns null on any HTTP failure or when there is no response, but throws when no valid
        /// token can be had. Callers must handle both.
        /// </summary>
        public static string CreatePostHttpResponse(string appId, string posturl, string data, int timeout = 10000)
        {
            IxvofenToken token = IxvofenAccessTokenManager.GetManager().GetAccessToken(appId);
            if (token == null || token.ErrCode != IxvofenConfig.SUCCESS || string.IsNullOrEmpty(token.Data.Token))
            {
                throw new Exception("无法获取安全凭证");
            }

            System.Net.WebHeaderCollection headers = new System.Net.WebHeaderCollection();
            headers.Add("appid", appId);
            headers.Add("token", token.Data.Token);

            try
            {
                System.Net.HttpWebResponse response = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/JSON", null, null, headers);

                if (response == null)
                {
                    Logger.GetRoot().Error("无应答内容。");
                    return null;
                }

                return HttpHelper.GetResponseString(response);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("发送请求时出现错误。", e);
            }

            return null;
        }

        /// <summary>
        /// The code table here is different from GetPlateColorCode: yellow is 1 here and 2 there.
        /// It also needs an exact single character, and anything else gives "5".
        /// </summary>
        public static string GetColor(string plateColor)
        {
            switch (plateColor)
            {
                case "蓝": return "0";
                case "黄": return "1";
                case "白": return "2";
                case "黑": return "3";
                case "绿": return "4";

                default: return "5";
            }
        }
    }
}
