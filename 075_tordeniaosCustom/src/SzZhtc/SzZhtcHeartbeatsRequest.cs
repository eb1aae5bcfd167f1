/*
 * Holds the heartbeat payload, whose only content is the request time stamped when the object is
 * built.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.SzZhtc
{
	/// <summary>
	/// 设备心跳上送接口-请求对象
	/// </summary>
	[DataContract]
	public class SzZhtcHeartBeatsRequest
	{
		private string _requestTime;
		/// <summary>
		/// 请求时间
		/// </summary>
		[DataMember(Name = "requestTime")]
		public string RequestTime
		{
			get { return _requestTime; }
			set { _requestTime = value; }
		}

        public SzZhtcHeartBeatsRequest()
        {
            // This is local time taken at construction, so the object should be created just
            // before it is sent.
            RequestTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
