/*
 * Holds a WeChat Open Platform component access token as a serializable result: the app id, the
 * token, its lifetime and the time it was obtained. Nothing in this class checks expiry or
 * refreshes the token. The values are kept only so that the lifetime can be measured from
 * AccessTokenTime.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 微信开放平台ComponentAccessToken
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class WXComponentAccessTokenModel : ResultData
    {
        private string appId;
        private string componentAccessToken;
        private int expiresIn;
		private DateTime accessTokenTime;

		/// <summary>
		/// 微信平台AppId
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public string AppId
		{
			get { return appId; }
			set { appId = value; }
		}

		/// <summary>
		/// 微信平台获取access_token
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public string ComponentAccessToken
		{
			get { return componentAccessToken; }
			set { componentAccessToken = value; }
		}

		/// <summary>
		/// 凭证有效时间，单位：秒。目前是7200秒之内的值。
		/// </summary>
		[System.Runtime.Serialization.DataMember]
		public int ExpiresIn
		{
			// Lifetime in seconds counted from AccessTokenTime, so 7200 means the token lasts two
			// hours after it was obtained.
			get { return expiresIn; }
			set { expiresIn = value; }
		}

		/// <summary>
		/// 获取accesstoken时间,jsonAccessToken.expires_in+3分钟<accessTokenTime时刷新
		/// </summary>
		[System.Runtime.Serialization.DataMember(IsRequired = false, EmitDefaultValue = false)]
		public DateTime AccessTokenTime
		{
			// EmitDefaultValue = false leaves this member out whenever it holds DateTime.MinValue.
			// An unset time is therefore not written, and reading it back leaves MinValue.
			get { return accessTokenTime; }
			set { accessTokenTime = value; }
		}
	}
}
