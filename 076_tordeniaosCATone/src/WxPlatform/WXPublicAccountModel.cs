using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 微信公众账号
    /// </summary>
    [DataContract]
    public class WXPublicAccountModel : ResultData
    {
        /// <summary>
        /// 库自动ID
        /// </summary>
        [DataMember]
        public int AutoId { get; set; }
        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMember]
        public string AppId { get; set; }
        /// <summary>
        /// 公众号帐号昵称
        /// </summary>
        [DataMember]
        public string NickName { get; set; }
        /// <summary>
        /// 公众号帐号头像
        /// </summary>
        [DataMember]
        public string HeadImg { get; set; }
        /// <summary>
        /// 公众号帐号类型
        /// </summary>
        [DataMember]
        public int ServiceTypeInfo { get; set; }
        /// <summary>
        /// 公众号认证类型
        /// </summary>
        [DataMember]
        public int VerifyTypeInfo { get; set; }
        /// <summary>
        /// 公众号原始ID
        /// </summary>
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// 公众号主体名称
        /// </summary>
        [DataMember]
        public string PrincipalName { get; set; }
        /// <summary>
        /// 公众号微信号
        /// </summary>
        [DataMember]
        public string Alias { get; set; }
        /// <summary>
        /// 是否开通微小店，0：未开通  1：开通
        /// </summary>
        [DataMember]
        public int OpenStore { get; set; }
        /// <summary>
        /// 是否开通微扫商品功能，0：未开通  1：开通
        /// </summary>
        [DataMember]
        public int OpenScan { get; set; }
        /// <summary>
        /// 是否开通微信支付权限 0 ：未开通，1：已开通
        /// </summary>
        [DataMember]
        public int OpenPay { get; set; }
        /// <summary>
        /// 是否开通微信卡券功能，0：未开通 1：开通
        /// </summary>
        [DataMember]
        public int OpenCard { get; set; }
        /// <summary>
        /// 是否开通微信摇一摇周边功能，以及连Wi-Fi功能 0：未开通 1：开通
        /// </summary>
        [DataMember]
        public int OpenShake { get; set; }
        /// <summary>
        /// 二维码图片的URL，开发者最好自行也进行保存
        /// </summary>
        [DataMember]
        public string QrCodeUrl { get; set; }
    }
}
