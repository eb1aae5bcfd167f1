using System.Runtime.Serialization;

namespace tordenia.os.Custom.Dorretra {
	/// <summary>
	/// The serialized field names differ from the property names; the DataMember names define the
	/// wire format and must stay as they are.
	/// </summary>
	[DataContract]
	public class DorretraLoginReq {
		/// <summary>
		/// 客户端编号
		/// </summary>
		[DataMember(Name = "ClientID")]
		public string LoginClientID { get; set; }
		/// <summary>
		/// 用户名
		/// </summary>
		[DataMember(Name = "SYPTuserName")]
		public string LoginSYPTuserName { get; set; }
		/// <summary>
		/// 密钥
		/// </summary>
		[DataMember(Name = "ClientSecretKey")]
		public string LoginClientSecretKey { get; set; }
		/// <summary>
		/// 密码
		/// </summary>
		[DataMember(Name = "SYPTpassWord")]
		public string LoginSYPTpassWord { get; set; }
	}
}
