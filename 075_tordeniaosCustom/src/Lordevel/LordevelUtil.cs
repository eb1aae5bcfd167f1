using System;
using System.Net;
using tordenia.os.Util;

namespace tordenia.os.Custom.Lordevel
{
    /** 太仓智慧停车 */
    public class LordevelUtil
    {
        /// <summary>
        /// 发送请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string CreatePostHttpResponse(string posturl, string data, int timeout = 10000)
        {
            try
            {
                // The content type is sent as "application/JSON" in that casing for every Lordevel
                // post.
                System.Net.HttpWebResponse res = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/JSON");
                if (res == null)
                {
                    Logger.GetRoot().Error("无应答内容。");
                    // Null means no response or an error; callers cannot tell the two apart and
                    // treat both as no reply.
                    return null;
                }
                return HttpHelper.GetResponseString(res);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("发送请求时出现错误。", ex);
            }
            return null;
        }
    }
}
