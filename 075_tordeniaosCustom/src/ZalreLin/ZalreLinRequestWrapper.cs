/*
 * Defines a generic envelope that carries any payload type in ObjectData alongside request
 * metadata: a per-request unique key, the client time as a string, a tag, the user account and an
 * authorization token. Each contract name equals its property name, so the serialized keys keep
 * exactly this capitalization.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZalreLin
{
    [DataContract]
    public class ZalreLinRequestWrapper<TData>
    {
        /// <summary>
        /// 每次请求的唯一标识
        /// </summary>
        [DataMember(Name = "UniqueKey")]
        public string UniqueKey { get; set; }

        /// <summary>
        /// 请求方的产生请求的时间
        /// </summary>
        [DataMember(Name = "ClientTime")]
        public string ClientTime { get; set; }

        /// <summary>
        /// 发送的对象的具体的数据
        /// </summary>
        [DataMember(Name = "ObjectData")]
        public TData ObjectData { get; set; }

        /// <summary>
        /// 用于标记的数据
        /// </summary>
        [DataMember(Name = "Tag")]
        public string Tag { set; get; }

        /// <summary>
        /// 当前登录的用户帐号
        /// </summary>
        [DataMember(Name = "UserNo")]
        public string UserNo { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        [DataMember(Name = "Token")]
        public string Token { get; set; }
    }
}
