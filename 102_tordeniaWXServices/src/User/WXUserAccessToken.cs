/*
 * Maps a user access token response. The access_token, expires_in, refresh_token and openid
 * members are always written, while scope and unionid are omitted when null. There is no
 * constructor, so every member starts null or 0 until it is set or deserialized.
 */
using System.Runtime.Serialization;

namespace tordenia.WXServices.User
{
	[DataContract]
	public class WXUserAccessToken : WXResponseBase
	{
		private string _accessToken;

		private int _expiresIn;

		private string _refreshToken;

		private string _openID;

		private string _scope;

		private string _unionID;

		[DataMember(Name = "access_token")]
		public string AccessToken
		{
			get
			{
				return _accessToken;
			}
			set
			{
				_accessToken = value;
			}
		}

		[DataMember(Name = "expires_in")]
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

		[DataMember(Name = "refresh_token")]
		public string RefreshToken
		{
			get
			{
				return _refreshToken;
			}
			set
			{
				_refreshToken = value;
			}
		}

		[DataMember(Name = "openid")]
		public string OpenID
		{
			get
			{
				return _openID;
			}
			set
			{
				_openID = value;
			}
		}

		/// <summary>
		/// EmitDefaultValue = false on this member and on UnionID means a null value produces no
		/// key at all, rather than a null entry.
		/// </summary>
		[DataMember(Name = "scope", EmitDefaultValue = false)]
		public string Scope
		{
			get
			{
				return _scope;
			}
			set
			{
				_scope = value;
			}
		}

		[DataMember(Name = "unionid", EmitDefaultValue = false)]
		public string UnionID
		{
			get
			{
				return _unionID;
			}
			set
			{
				_unionID = value;
			}
		}
	}
}
