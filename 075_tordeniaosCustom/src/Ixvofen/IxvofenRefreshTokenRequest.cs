/*
 * Request body that carries an app id and a token under the keys "appId" and "token", added to
 * whatever IxvofenRequest supplies.
 */
using System;

namespace tordenia.os.Custom.Ixvofen
{
	[Serializable, System.Runtime.Serialization.DataContract()]
	public class IxvofenRefreshTokenRequest : IxvofenRequest
	{
		/// <summary>
		/// Both values are plain pass-through fields with no checks, so null is allowed and is
		/// serialized as the serializer decides.
		/// </summary>
		private string _AppId;
		private string _token;
       
		[System.Runtime.Serialization.DataMember(Name = "appId")]
		public string AppId
		{
			get
			{
				return _AppId;
			}
			set
			{
				_AppId = value;
			}
		}

		[System.Runtime.Serialization.DataMember(Name = "token")]
		public string Token
		{
			get
			{
				return _token;
			}
			set
			{
				_token = value;
			}
		}
	}
}
