/*
 * Holds a custom menu tree whose members serialize under data-contract names such as button and
 * sub_button, and builds the page links its buttons use. CreateWXUrl appends query parameters to a
 * page URL and, unless told to skip it, wraps it in a WeChat OAuth authorize URL whose app IDs
 * come from WXPayUtil. GetUrl pulls the inner page back out of such a link. Clone deep-copies a
 * menu through a DataContractSerializer round trip.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.WXServices.Menu
{
    [Serializable]
    [DataContract]
    public class WXMenu
    {
        /// <summary>
        /// With EmitDefaultValue=false a null list is left out of the serialized output instead of
        /// being written as null.
        /// </summary>
        [DataMember(Name = "button", EmitDefaultValue = false)]
        public List<WXMenuButton> Menus { set; get; }

        public static string GetUrl(string wxUrl)
        {
            string redirect_uri = wxUrl;
            // IndexOf must be greater than zero, so redirect_uri= has to appear after the first
            // character; a URL without it is returned unchanged.
            if (!string.IsNullOrEmpty(redirect_uri) && redirect_uri.IndexOf("redirect_uri=") > 0)
            {
                redirect_uri = HttpHelper.GetUrlParamValue(redirect_uri, "redirect_uri");
                // The extracted value is still URL-encoded, so it is decoded as UTF-8 before the
                // from parameter is handed to RemoveUrlParam.
                redirect_uri = tordenia.Util.HttpHelper.UrlDecode(redirect_uri, "utf-8");
                redirect_uri = HttpHelper.RemoveUrlParam(redirect_uri, "from");
            }
            return redirect_uri;
        }

        /// <summary>
        /// 创建可访问的微信URL地址
        /// </summary>
        /// <param name="url">功能URL地址</param>
        /// <param name="paramStr">参数字符串如：key=value&key1=value1</param>
        /// <returns></returns>
        public static string CreateWXUrl(string url, string paramStr,bool noCheckLogin=false)
        {
            string oauth = url;
            if (!string.IsNullOrEmpty(url))
            {
                if (!string.IsNullOrEmpty(paramStr))
                {
                    // A ? already present after the first character means the parameters join with
                    // &, e.g. "p?a=1" plus "b=2" gives "p?a=1&b=2".
                    url += url.IndexOf("?") > 0 ? "&" : "?";
                    url += paramStr;
                }
            }

            // Outside third-party mode the link uses scope snsapi_base with WXPayUtil.AppID; in
            // third-party mode it uses snsapi_userinfo with AuthorizerAppId and ComponentAppId. In
            // both cases the page URL is UTF-8 encoded into redirect_uri.
            if (!WXPayUtil.IsThirdParty)
            {
                // noCheckLogin only takes effect outside third-party mode, where the joined page
                // URL is returned with no OAuth wrapping.
                if (noCheckLogin)
                {
                    return url;
                }
                oauth = string.Format("https://open.weixin.qq.com/connect/oauth2/authorize?appid={0}&redirect_uri={1}&response_type=code&scope=snsapi_base&state=STATE#wechat_redirect", WXPayUtil.AppID, tordenia.Util.HttpHelper.UrlEncode(url, System.Text.Encoding.UTF8));
            }
            else
            {
                oauth = String.Format("https://open.weixin.qq.com/connect/oauth2/authorize?appid={0}&redirect_uri={1}&response_type=code&scope=snsapi_userinfo&component_appid={2}#wechat_redirect", WXPayUtil.AuthorizerAppId, tordenia.Util.HttpHelper.UrlEncode(url, System.Text.Encoding.UTF8), WXPayUtil.ComponentAppId);
            }
            return oauth;
        }

        /// <summary>
        /// 创建可访问的微信URL地址
        /// </summary>
        /// <param name="url">功能URL地址</param>
        /// <returns></returns>
        public static string CreateWXUrl(string url)
        {
            // A null paramStr leaves the URL as it is before it is wrapped.
            return CreateWXUrl(url, null);
        }

        /// <summary>
        /// 使用序列化与反序列化的方式实现对象的深度复制
        /// </summary>
        /// <returns></returns>
        public WXMenu Clone()
        {
            // The round trip copies only the data-contract members, so the menu and every nested
            // button are rebuilt as new objects.
            DataContractSerializer Formatter = new DataContractSerializer(typeof(WXMenu));
            System.IO.MemoryStream Stream = new System.IO.MemoryStream();
            Formatter.WriteObject(Stream, this);
            Stream.Seek(0, System.IO.SeekOrigin.Begin);
            return (WXMenu)Formatter.ReadObject(Stream);
        }
    }

    /// <summary>
    /// A single menu entry; SubButtons nests child entries of the same type, and unset fields are
    /// omitted when serialized.
    /// </summary>
    [Serializable]
    [DataContract]
    public class WXMenuButton
    {
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string ButtonType { set; get; }
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { set; get; }
        [DataMember(Name = "key", EmitDefaultValue = false)]
        public string Key { set; get; }
        [DataMember(Name = "url", EmitDefaultValue = false)]
        public string Url { set; get; }
        [DataMember(Name = "media_id", EmitDefaultValue = false)]
        public string MediaID { set; get; }
        [DataMember(Name = "sub_button", EmitDefaultValue = false)]
        public List<WXMenuButton> SubButtons { set; get; }
    }
}
