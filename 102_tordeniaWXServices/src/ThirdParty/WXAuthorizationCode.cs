/*
 * Carries an authorization code with the two app ids it relates to, a lifetime value and a
 * creation timestamp, as a serializable data contract built on WXResponseBase and extended by
 * WXAuthorizerAccessToken. Only AuthorizerAppId has a wire name of its own. The other members
 * serialize under their property names and are left out while they hold their default value.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.WXServices.ThirdParty
{
	[Serializable]
	[DataContract]
	public class WXAuthorizationCode : WXResponseBase
	{
		private string _appId;

		private string _authorizerAppId;

		private string _authorizationCode;

		private int _authorizationCodeExpiresIn;

		private DateTime _authorizationCodeCTime;

		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string AppId
		{
			get
			{
				return _appId;
			}
			set
			{
				_appId = value;
			}
		}

		/// <summary>
		/// Unlike the members around it, this one has no EmitDefaultValue = false, so it is written
		/// even when null.
		/// </summary>
		[DataMember(Name = "authorizer_appid", IsRequired = false)]
		public string AuthorizerAppId
		{
			get
			{
				return _authorizerAppId;
			}
			set
			{
				_authorizerAppId = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string AuthorizationCode
		{
			get
			{
				return _authorizationCode;
			}
			set
			{
				_authorizationCode = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public int AuthorizationCodeExpiresIn
		{
			get
			{
				return _authorizationCodeExpiresIn;
			}
			set
			{
				_authorizationCodeExpiresIn = value;
			}
		}

		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public DateTime AuthorizationCodeCTime
		{
			get
			{
				return _authorizationCodeCTime;
			}
			set
			{
				_authorizationCodeCTime = value;
			}
		}

		public WXAuthorizationCode()
		{
			// The timestamp is taken with DateTime.Now, so it is local time rather than UTC.
			AuthorizationCodeCTime = DateTime.Now;
		}
	}
}
