/*
 * Holds a three-field reply to an Mpng pay notification; DataContract serialization maps each
 * string property to a snake_case wire name such as biz_state.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM {
	[Serializable]
	[DataContract]
	public class BcmMpngPayNotifyResponse {
		private string bizState;
		[DataMember(Name = "biz_state")]
		public string BizState { get { return this.bizState; } set { this.bizState = value; } }

		private string rspCode;
		[DataMember(Name = "rsp_code")]
		public string RspCode { get { return this.rspCode; } set { this.rspCode = value; } }

		private string rspMsg;
		[DataMember(Name = "rsp_msg")]
		public string RspMsg { get { return this.rspMsg; } set { this.rspMsg = value; } }
	}
}
