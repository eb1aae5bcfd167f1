using System;
using System.Runtime.Serialization;
using tordenia.os.Util;
using System.Xml.Serialization;

namespace tordenia.os.CATone.WxPlatform {
	/// <summary>
	/// 预授权码实体
	/// </summary>
	[Serializable]
	[DataContract]
	public class WXComponentPreAuthCodeModel : ResultData {
		private string _appId;
		private string _preAuthCode;
		private int _expiresIn;
		private DateTime _preAuthCodeTime;


		[DataMember]
		public string AppId {
			get {
				return this._appId;
			}
			set {
				this._appId = value;
			}
		}

		/// <summary>
		/// 预授权码
		/// </summary>
		[DataMember]
		public string PreAuthCode {
			get {
				return this._preAuthCode;
			}
			set {
				this._preAuthCode = value;
			}
		}

		[DataMember]
		public int ExpiresIn {
			get {
				return this._expiresIn;
			}
			set {
				this._expiresIn = value;
			}
		}

		/// <summary>
		/// 预授权码获取时间
		/// </summary>
		[DataMember(IsRequired = true, EmitDefaultValue = false)]
		public DateTime PreAuthCodeTime {
			get {
				return this._preAuthCodeTime;
			}
			set {
				this._preAuthCodeTime = value;
			}
		}
	}
}
