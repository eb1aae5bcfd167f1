/*
 * Data contract for a user-info reply. The serializer fills each property from the reply's
 * snake_case field named in its DataMember. Every member is optional, so one instance can hold
 * either the error pair (error_code, error_msg) or the user fields. The class derives from
 * ResultData, and the two-argument constructor builds an error-only instance.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.Baidu
{
    /// <summary>
    /// 百度用户信息
    /// </summary>
    [DataContract]
    public class BaiduUserInfo : ResultData
    {
        /// <summary>
        /// Leaves every property at its default, so an instance built this way carries neither an
        /// error nor user data until its fields are set.
        /// </summary>
        public BaiduUserInfo() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="error">错误代码</param>
        /// <param name="errorDescription">错误描述</param>
        public BaiduUserInfo(string error, string errorDescription)
        {
            this.Error = error;
            this.ErrorDescription = errorDescription;
        }

        /// <summary>
        /// The error code is kept as a string, so a reply without error_code leaves it null rather
        /// than 0.
        /// </summary>
        [DataMember(Name = "error_code", IsRequired = false)]
        public string Error { get; set; }

        /// <summary>
        /// error_description属性
        /// </summary>
        [DataMember(Name = "error_msg", IsRequired = false)]
        public string ErrorDescription { get; set; }

        /// <summary>
        /// 当前user对某第三方应用的身份标识
        /// </summary>
        [DataMember(Name = "openid", IsRequired = false)]
        public string OpenID { get; set; }


        [DataMember(Name = "unionid", IsRequired = false)]
        public string UnionID { get; set; }

        /// <summary>
        /// UserID and SecureMobile are unsigned 32-bit values, so a reply value must be a
        /// non-negative number that fits in uint.
        /// </summary>
        [DataMember(Name = "userid", IsRequired = false)]
        public uint UserID { get; set; }

        [DataMember(Name = "securemobile", IsRequired = false)]
        public uint SecureMobile { get; set; }

        [DataMember(Name = "username", IsRequired = false)]
        public string UserName { get; set; }

        [DataMember(Name = "portrait", IsRequired = false)]
        public string Portrait { get; set; }

        [DataMember(Name = "userdetail", IsRequired = false)]
        public string UserDetail { get; set; }

        [DataMember(Name = "birthday", IsRequired = false)]
        public string Birthday { get; set; }

        [DataMember(Name = "marriage", IsRequired = false)]
        public string Marriage { get; set; }

        [DataMember(Name = "sex", IsRequired = false)]
        public string Sex { get; set; }

        [DataMember(Name = "blood", IsRequired = false)]
        public string Blood { get; set; }

        /// <summary>
        /// IsBindMobile and IsRealName are integer flags and stay 0 when the reply omits them.
        /// </summary>
        [DataMember(Name = "is_bind_mobile", IsRequired = false)]
        public int IsBindMobile { get; set; }

        [DataMember(Name = "is_realname", IsRequired = false)]
        public int IsRealName { get; set; }
    }
}
