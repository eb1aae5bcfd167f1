/*
 * Fetches a media file held by WeChat through the media get endpoint, using the shared access
 * token from WXAccessTokenManager, and either saves it to disk or returns it as Base64. A failed
 * call answers with a JSON error object instead of the file bytes. GetMediaBase64 therefore tries
 * to read the body as JSON. On code 40001 it refreshes the shared token once and retries; other
 * error codes are thrown as WxPayException.
 */
using System;
using System.Text;
using System.Web;
using tordenia.WXServices.AccessToken;

using tordenia.Util;
using tordenia.WXServices.WXPay;
using LitJson;

namespace tordenia.WXServices
{
    public class WXMaterialsUtil
    {
        public static bool SaveMedia(string mediaId, string savePath)
        {
            string accessToken = WXAccessTokenManager.GetManager().AccessToken.Token;
            string mediaUrl = string.Format("https://api.weixin.qq.com/cgi-bin/media/get?access_token={0}&media_id={1}", accessToken, mediaId);

            HttpHelper.DownloadPicture(mediaUrl, savePath, -1);
            return true;
        }

        public static string GetMediaBase64(string mediaId, bool refreshToken)
        {
            string accessToken = WXAccessTokenManager.GetManager().AccessToken.Token;
            string mediaUrl = string.Format("https://api.weixin.qq.com/cgi-bin/media/get?access_token={0}&media_id={1}", accessToken, mediaId);
            Logger.GetRoot().Info(string.Format("正在从微信下载图片{0}...", mediaUrl));
            var data = HttpHelper.GetRequestBytes(mediaUrl);

            JsonData resp = null;
            // Binary media normally fails UTF-8 decoding or JSON parsing, which leaves resp null;
            // that null is the success path, and only a parseable JSON body is inspected below.
            try
            {
                var res = Encoding.UTF8.GetString(data);
                resp = JsonMapper.ToObject(res);
            }
            catch (Exception)
            {

            }

            // 40001 means the access token was rejected; the refreshToken flag limits this to one
            // retry, because the recursive call passes false and throws on a second 40001.
            if (resp != null && resp["errcode"] != null && resp["errcode"].ToString() == "40001")
            {
                //Invalid credential, access_token is invalid or not latest
                if (refreshToken)
                {
                    // refresh token and retry
                    WXAccessTokenManager.GetManager().Refresh();
                    return GetMediaBase64(mediaId, false);
                }
                else
                    throw new WxPayException((resp["errmsg"]).ToString());
            }

            // Any other nonzero errcode is raised with its errmsg; a JSON body whose errcode is 0
            // falls through and its bytes are returned encoded.
            if (resp != null && resp["errcode"] != null && resp["errcode"].ToString() != "0")
                throw new WxPayException((resp["errmsg"]).ToString());

            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Default overload: allows one token refresh and retry.
        /// </summary>
        public static string GetMediaBase64(string mediaId)
        {
            return GetMediaBase64(mediaId, true);
        }
    }
}
