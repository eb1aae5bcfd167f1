/*
 * Data contract for a public account's profile as returned by WeChat's authorizer-info call,
 * mapping the reply's snake_case JSON names onto properties.
 */
using System;
using System.Runtime.Serialization;
namespace tordenia.WXServices
{
    // https://api.weixin.qq.com/cgi-bin/component/api_get_authorizer_info?access_token=ACCESS_TOKEN
    [DataContract]
    [Serializable]
    public class WXPublicAcountInfo
    {
        [DataMember(Name = "nick_name")]
        public string NickName { get; set; }

        [DataMember(Name = "head_img")]
        public string HeadImg { get; set; }

        /// <summary>
        /// The service and verify types arrive as nested objects holding an integer id, which is
        /// why they use WXTypeCode.
        /// </summary>
        [DataMember(Name = "service_type_info")]
        public WXTypeCode ServiceTypeInfo { get; set; }

        [DataMember(Name = "verify_type_info")]
        public WXTypeCode VerifyTypeInfo { get; set; }

        [DataMember(Name = "user_name")]
        public string UserName { get; set; }

        [DataMember(Name = "principal_name")]
        public string PrincipalName { get; set; }

        /// <summary>
        /// With IsRequired false, a reply without an alias still deserializes.
        /// </summary>
        [DataMember(Name = "alias", IsRequired = false)]
        public string Alias { get; set; }

        [DataMember(Name = "business_info")]
        public WXBusinessInfo BusinessInfo { get; set; }

        [DataMember(Name = "qrcode_url")]
        public string QrCodeUrl { get; set; }
    }

    #region 辅助类
    
    /// <summary>
    /// Holds just the integer id of a nested type object in the reply.
    /// </summary>
    public class WXTypeCode
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
    }
    #endregion
}
