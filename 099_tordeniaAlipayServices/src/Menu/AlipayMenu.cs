/*
 * Models a menu as a tree of buttons, each of which can hold a list of sub-buttons, for
 * data-contract serialization. Properties with null values are left out when written, because
 * every member sets EmitDefaultValue to false. GetUrl and CreateUrl convert between a plain page
 * address and an authorization address whose redirect_uri parameter carries that page. CreateUrl
 * builds the wrapper from AlipayConfig.AppID, and GetUrl pulls the inner address back out through
 * HttpHelper. Clone makes a deep copy by serializing the menu and reading it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
 using System.IO;
 using System.Web;
using tordenia.Util;

namespace tordenia.AlipayServices.Menu
{
    /// <summary>
    /// 支付宝菜单结构
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public class AlipayMenu
    {
        /// <summary>
        /// 菜单
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "button", EmitDefaultValue = false)]
        public List<AlipayMenuButton> Menus { get; set; }

        /// <summary>
        /// 从支付宝Url获取正常Url
        /// </summary>
        /// <param name="alipayUrl"></param>
        /// <returns></returns>
        public static string GetUrl(string alipayUrl)
        {
            string url = alipayUrl;
            // The inner value is taken only when "redirect_uri=" occurs after the first character,
            // so null, empty or unwrapped input comes back unchanged.
            if (!string.IsNullOrEmpty(url) && url.IndexOf("redirect_uri=") > 0)
            {
                url = HttpHelper.GetUrlParamValue(url, "redirect_uri");
                url = HttpHelper.UrlDecode(url, "utf-8");
                // The value is URL-decoded as UTF-8 before the from parameter is removed, so that
                // parameter can be found inside the decoded address.
                url = HttpHelper.RemoveUrlParam(url, "from");
            }

            return url;
        }

        /// <summary>
        /// 创建支付宝Url
        /// </summary>
        /// <param name="url"></param>
        /// <param name="paramStr"></param>
        /// <returns></returns>
        public static string CreateUrl(string url, string paramStr, bool noCheckLogin=false)
        {
            string leftUrl = url;
            if (!string.IsNullOrEmpty(leftUrl))
            {
                if (!string.IsNullOrEmpty(paramStr))
                {
                    leftUrl += (leftUrl.IndexOf("?") > 0 ? "&" : "?");
                    leftUrl += paramStr;
                }
                // With noCheckLogin set, the address with its parameters appended is returned
                // without the authorization wrapper.
                if (noCheckLogin) return leftUrl;
                // The full address, parameters included, is URL-encoded into redirect_uri with
                // scope auth_userinfo and the fixed state STATE.
                string alipayUrl = string.Format(@"https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpHelper.UrlEncode(leftUrl, System.Text.Encoding.UTF8));
                return alipayUrl;
            }
            // Null or empty url is returned as is, and paramStr is ignored.
            return leftUrl;
        }
        /// <summary>
        /// 克隆方法
        /// </summary>
        /// <returns></returns>
        public AlipayMenu Clone()
        {
            // Only members marked as data members survive the round trip; every property of both
            // menu classes is marked, so the whole button tree is copied.
            DataContractSerializer serializer = new DataContractSerializer(typeof(AlipayMenu));

            MemoryStream memStream = new MemoryStream();

            // Rewinding is required because ReadObject starts at the stream's current position,
            // which is at the end after writing.
            serializer.WriteObject(memStream, this); memStream.Seek(0, SeekOrigin.Begin);

            AlipayMenu testObject = (AlipayMenu)serializer.ReadObject(memStream);

            return testObject;
        }
    }

    /// <summary>
    /// 支付宝菜单按钮结构
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute]
    public class AlipayMenuButton
    {
        private string buttonType;
        /// <summary>
        /// 按钮响应类型
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "actionType", EmitDefaultValue = false)]
        public string ButtonType
        {
            get { return buttonType; }
            set { buttonType = value; }
        }

        /// <summary>
        /// The code does not check length, so a name longer than the limit in its comment is still
        /// accepted and serialized.
        /// </summary>
        private string name;
        /// <summary>
        /// 菜单标题（最多允许输入16 个字符，16 个英文字母，8 个汉字（1 个汉字=2 个英文字母））
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "name", EmitDefaultValue = false)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string key;
        /// <summary>
        /// col_1_0 菜单key值,使用在actionType="alert"返回信息的时候指定服务器返回的key值,举例：col_1_0
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "key", EmitDefaultValue = false)]
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Serialized under the name actionParam rather than url.
        /// </summary>
        private string url;
        /// <summary>
        /// 菜单URL。支持9种类型：HTTP地址、拨打电话、地图位置、图片、视频、文件、应用消息、JSAPI、口令
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "actionParam", EmitDefaultValue = false)]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        private string mediaID;
        /// <summary>
        /// 调用新增永久素材接口返回的合法media_id,举例：“Te2MC87NTM4MjA5”
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "media_id", EmitDefaultValue = false)]
        public string MediaID
        {
            get { return mediaID; }
            set { mediaID = value; }
        }

        /// <summary>
        /// 二级菜单
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "subButton", EmitDefaultValue = false)]
        public List<AlipayMenuButton> SubButtons { get; set; }
    }
}
