/*
 * Adds to WXAuthorizationCode the authorizer's access token, its expires_in value, a refresh token
 * and a local-time timestamp. The three token members carry snake_case wire names and are
 * serialized even when null or 0. The timestamp is dropped while it holds its default value.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.ThirdParty
{
	[Serializable]
	[DataContract]
	public class WXAuthorizerAccessToken : WXAuthorizationCode
	{
		private string _authorizerAccessToken;

		private int _expiresIn;

		private string _authorizerRefreshToken;

		private DateTime _authorizerAccessTokenTime;

		[DataMember(Name = "authorizer_access_token", IsRequired = false)]
		public string AuthorizerAccessToken
		{
			get
			{
				return _authorizerAccessToken;
			}
			set
			{
				_authorizerAccessToken = value;
			}
		}

		[DataMember(Name = "expires_in", IsRequired = false)]
		public int ExpiresIn
		{
			get
			{
				return _expiresIn;
			}
			set
			{
				_expiresIn = value;
			}
		}

		[DataMember(Name = "authorizer_refresh_token", IsRequired = false)]
		public string AuthorizerRefreshToken
		{
			get
			{
				return _authorizerRefreshToken;
			}
			set
			{
				_authorizerRefreshToken = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public DateTime AuthorizerAccessTokenTime
		{
			get
			{
				return _authorizerAccessTokenTime;
			}
			set
			{
				_authorizerAccessTokenTime = value;
			}
		}

		public WXAuthorizerAccessToken()
		{
			// The base constructor has already stamped AuthorizationCodeCTime, so a new instance
			// starts with both timestamps set at about the same moment.
			AuthorizerAccessTokenTime = DateTime.Now;
		}
	}
}
