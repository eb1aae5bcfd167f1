/*
 * Data contract for the heartbeat reply, adding a server time string, serialized as srvTime, to
 * ZenrerioWSResult.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 上传心跳WSReuslt
    /// </summary>
    [DataContract]
    public class ZenrerioUploadHeartbeatWSResult : ZenrerioWSResult
    {
        public const string STATUS_SUCCESS = "success";
        public const string STATUS_FAILED = "fail";

        private string _srvTime;

        [DataMember(Name = "srvTime")]
        public virtual string SrvTime
        {
            get { return _srvTime; }
            set { _srvTime = value; }
        }

        public ZenrerioUploadHeartbeatWSResult()
            : base()
        {

        }

        /// <summary>
        /// Sets Status and ErrorCode through their properties after the base parameterless
        /// constructor runs implicitly.
        /// </summary>
        public ZenrerioUploadHeartbeatWSResult(string status, string errorCode)
        {
            this.Status = status;
            this.ErrorCode = errorCode;
        }

    }
}
