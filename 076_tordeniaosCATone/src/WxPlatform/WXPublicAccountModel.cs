/*
 * Holds one WeChat public account's authorization details as a DataContract result: identity,
 * display data, type and verification codes, feature switches and a QR code URL. Each property
 * only wraps its private field without checks, so any integer is stored even when it lies outside
 * the codes the comments describe. No DataMember sets a Name, so the serialized member names are
 * the property names exactly as written.
 */
using System.Runtime.Serialization;
using tordenia.os.Park.Car;
using tordenia.os.Util;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 微信公众账号
    /// </summary>
    [DataContract]
    public class WXPublicAccountModel : ResultData
    {
        //自动编号
        private int autoId;
         //公众帐号Appid
        private string appId;
        //公众帐号昵称
        private string nickName;
        //头像URL
        private string headImg;
        //授权方公众号类型，0代表订阅号，1代表由历史老帐号升级后的订阅号，2代表服务号
        private int serviceTypeInfo;
        //授权方认证类型，-1代表未认证，0代表微信认证，1代表新浪微博认证，2代表腾讯微博认证，3代表已资质认证通过但还未通过名称认证，4代表已资质认证通过、还未通过名称认证，但通过了新浪微博认证，5代表已资质认证通过、还未通过名称认证，但通过了腾讯微博认证
        private int verifyTypeInfo;
        //公众号的原始ID
        private string userName;
        //公众号所绑定的微信开放平台账号
        private string principalName;
        //公众号的微信号
        private string alias;
        //公众号是否开通微信门店功能
	    private int openStore;
	    //公众号是否开通微信扫商品功能
	    private int openScan;
	    //公众号是否开通微信支付功能
	    private int openPay;
	    //公众号是否开通微信卡券功能
	    private int openCard;
	    //公众号是否开通微信摇一摇功能
	    private int openShake;
        //公众号二维码
         private string qrCodeUrl;
	
		/// <summary>
        /// 自动编号
        /// </summary>
        [DataMember]
		public int AutoId
        {
			// An unset AutoId stays at the int default of 0.
			get { return autoId; }
    		set { autoId = value; }
        }
        /// <summary>
        /// 公众帐号Appid
        /// </summary>
        [DataMember]
		public string AppId
        {
			get { return appId; }
    		set { appId = value; }
        }
        /// <summary>
        /// 公众帐号昵称
        /// </summary>
        [DataMember]
		public string NickName 
        {
			get { return nickName; }
			set { nickName = value; }
		}

        /// <summary>
        /// 头像URL
        /// </summary>
        [DataMember]
		public string HeadImg
        {
			get { return headImg; }
			set { headImg = value; }
		}

        /// <summary>
        /// 授权方公众号类型，0代表订阅号，1代表由历史老帐号升级后的订阅号，2代表服务号
        /// </summary>
        [DataMember]
		public int ServiceTypeInfo
        {
			// Stored as given, so values outside 0–2 are kept without complaint.
			get { return serviceTypeInfo; }
			set { serviceTypeInfo = value; }
		}
	    /// <summary>
        ///  授权方认证类型，-1代表未认证，0代表微信认证，1代表新浪微博认证，2代表腾讯微博认证
        ///  3代表已资质认证通过但还未通过名称认证，4代表已资质认证通过、还未通过名称认证，但通过了新浪微博认证
        ///  5代表已资质认证通过、还未通过名称认证，但通过了腾讯微博认证
        /// </summary>
        [DataMember]
		public int VerifyTypeInfo
        {
			// The verification codes start at -1 for unverified, so an unset field holds 0, which
			// by the codes above means WeChat-verified rather than unverified.
			get { return verifyTypeInfo; }
			set { verifyTypeInfo = value; }
		}
	    /// <summary>
        /// 公众号的原始ID
        /// </summary>
        [DataMember]
		public string UserName
        {
			// Per its comment this is the account's original ID, not a person's name, and it is
			// serialized as UserName.
			get { return userName; }
			set { userName = value; }
		}
        /// <summary>
        /// 公众号所绑定的微信开放平台账号
        /// </summary>
        [DataMember]
		public string PrincipalName
        {
			get { return principalName; }
			set { principalName = value; }
		}
        /// <summary>
        /// 公众号的微信号
        /// </summary>
        [DataMember]
		public string Alias
        {
			get { return alias; }
			set { alias = value; }
		}
	    /// <summary>
        ///  公众号是否开通微信门店功能
        /// </summary>
        [DataMember]
		public int OpenStore
        {
			// This and the other Open* switches are stored as int rather than bool, and the shown
			// code does not fix which values mean enabled.
			get { return openStore; }
			set { openStore = value; }
		}
	    /// <summary>
        /// 公众号是否开通微信扫商品功能
        /// </summary>
        [DataMember]
		public int OpenScan
        {
			get { return openScan; }
			set { openScan = value; }
		}
	    /// <summary>
        /// 公众号是否开通微信支付功能
        /// </summary>
        [DataMember]
		public int OpenPay
        {
			get { return openPay; }
			set { openPay = value; }
		}
        /// <summary>
        /// 公众号是否开通微信卡券功能
        /// </summary>
        [DataMember]
		public int OpenCard
        {
			get { return openCard; }
			set { openCard = value; }
		}
        /// <summary>
        /// 公众号是否开通微信摇一摇功能
        /// </summary>
        [DataMember]
		public int OpenShake
        {
			get { return openShake; }
			set { openShake = value; }
		}
        /// <summary>
        /// 公众号二维码
        /// </summary>
        /// <value>The QR code URL.</value>
        [DataMember]
        public string QrCodeUrl
        {
            // Holds only the URL of the QR code; no image data is kept here.
            get { return qrCodeUrl; }
            set { qrCodeUrl = value; }
        }
    }
}
