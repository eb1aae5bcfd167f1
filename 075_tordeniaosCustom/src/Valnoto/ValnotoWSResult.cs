/*
 * Web-service result that adds a Data string to ClientSyncCommunicatorResponse. ToResResult maps
 * status 200 to code 0 and any other status, for example 500 or 404, to code 1, and keeps Msg.
 */
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Custom.Valnoto
{
	[DataContract]
	public class ValnotoWSResult
		: ClientSyncCommunicatorResponse
	{
		public const int STATUS_SUCCESS = 200;

		public const int STATUS_FAILED = 500;

		public ValnotoWSResult()
		{
		}

		public ValnotoWSResult(int status, string msg)
		{
			Code = status;
			Msg = msg;
		}

		[DataMember(Name = "data")]
		public virtual string Data { get; set; }

		public ResResult ToResResult()
		{
			return new ResResult(Code == STATUS_SUCCESS ? 0 : 1, Msg);
		}
	}
	
}
