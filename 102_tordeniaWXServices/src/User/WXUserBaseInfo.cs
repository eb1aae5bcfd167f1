/*
 * Holds one user's profile as it arrives in a JSON response, and extends WXResponseBase. Each
 * DataMember Name gives the JSON key bound to the property, so the wire keys stay lowercase while
 * properties such as Sex, City or UnionID are cased differently. Renaming a property leaves the
 * key unchanged, but editing a Name changes which key is read.
 */
using System.Runtime.Serialization.Json;
using System.Web;
using tordenia.Util;

namespace tordenia.WXServices.User
{
    public class WXUserBaseInfo : WXResponseBase
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "subscribe")]
        public int subscribe { get; set; }//用户是否订阅该公众号标识，值为0时，代表此用户没有关注该公众号，拉取不到其余信息。

        [System.Runtime.Serialization.DataMemberAttribute(Name = "openid")]
        public string openid { get; set; }//普通用户的标识，对当前公众号唯一

        [System.Runtime.Serialization.DataMemberAttribute(Name = "nickname")]
        public string nickname { get; set; }//普通用户昵称

        [System.Runtime.Serialization.DataMemberAttribute(Name = "sex")]
        public int Sex { get; set; }//普通用户性别，1为男性，2为女性

        [System.Runtime.Serialization.DataMemberAttribute(Name = "language")]
        public string Language { get; set; }//普通用户的语言，简体中文为zh_CN

        [System.Runtime.Serialization.DataMemberAttribute(Name = "city")]
        public string City { get; set; }//普通用户个人资料填写的城市

        [System.Runtime.Serialization.DataMemberAttribute(Name = "province")]
        public string Province { get; set; }//普通用户个人资料填写的省份

        [System.Runtime.Serialization.DataMemberAttribute(Name = "country")]
        public string Country { get; set; }//国家，如中国为CN	

        [System.Runtime.Serialization.DataMemberAttribute(Name = "headimgurl")]
        public string HeadImgUrl { get; set; }//用户头像，最后一个数值代表正方形头像大小（有0、46、64、96、132数值可选，0代表640*640正方形头像），用户没有头像时该项为空。

        /// <summary>
        /// Kept as a long rather than an int so the timestamp value is stored without narrowing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "subscribe_time")]
        public long SubscribeTime { get; set; }//用户关注时间，为时间戳。如果用户曾多次关注，则取最后关注时间

        /// <summary>
        /// WXUserInfo checks this value first when it picks UnionID and UserID, ahead of the
        /// UnionID from either authorization source.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "unionid")]
        public string UnionID { get; set; }//只有在用户将公众号绑定到微信开放平台帐号后，才会出现该字段。

        [System.Runtime.Serialization.DataMemberAttribute(Name = "remark")]
        public string Remark { get; set; }//公众号运营者对粉丝的备注，公众号运营者可在微信公众平台用户管理界面对粉丝添加备注

        /// <summary>
        /// Read as an int like subscribe and Sex, so these keys must hold JSON numbers.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "groupid")]
        public int GroupID { get; set; }//用户所在的分组ID（兼容旧的用户分组接口）

    }
}
