using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 第三方平台授权的公众号信息
    /// </summary>
    [DataContract]
    public class WxAuthorizerInfoModel:ResultData
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public int AutoID { get; set; }

        /// <summary>
        /// 第三方平台AppId
        /// </summary>
        [DataMember]
        public string AppId { get; set; }

        /// <summary>
        /// 预授权码
        /// </summary>
        [DataMember]
        public string PreAuthCode { get; set; }

		/// <summary>
		/// 授权状态(0：授权失败 / 1：授权中 / 2：授权成功)
		/// </summary>
		[DataMember]
		public int AuthStatus { get; set; }

        /// <summary>
        /// 授权的时间戳
        /// </summary>
        [DataMember]
		public long AuthCreateTimetamp { get; set; }

		/// <summary>
		/// 授权的时间
		/// </summary>
		[DataMember]
		public DateTime? AuthCreateTime { get; set; }

        #region 微信授权的公众号账号的信息
        /// <summary>
        /// 授权的的AppId
        /// </summary>
		[DataMember]
		public string AuthorizerAppId { get; set; }

		/// <summary>
		/// 授权码
		/// </summary>
		[DataMember]
		public string AuthorizationCode { get; set; }

		/// <summary>
		/// 授权码过期时间
		/// </summary>
        [DataMember]
        public int AuthorizationCodeExpiresIn { get; set; }

        /// <summary>
        /// 授权编码创建时间
        /// </summary>
        [DataMember]
        public DateTime? AuthorizationCodeCTime { get; set; }

		/// <summary>
		/// 授权的公众号的AccessToken
		/// </summary>
		[DataMember]
		public string AuthorizerAccessToken { get; set; }

		/// <summary>
		/// AuthorizerAccessToken的过期时间
		/// </summary>
        [DataMember]
        public int AuthorizerAccessTokenExpiresIn { get; set; }

		/// <summary>
		/// 刷新token
		/// </summary>
        [DataMember]
        public string AuthorizerRefreshToken { get; set; }

        /// <summary>
        /// AuthorizerAccessToken获取时间
        /// </summary>
        [DataMember]
        public DateTime? AuthorizerAccessTokenTime { get; set; }
        #endregion
    }
}
