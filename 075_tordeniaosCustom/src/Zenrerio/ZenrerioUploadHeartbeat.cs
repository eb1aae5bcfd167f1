using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 上传停车场心跳
    /// </summary>
    [DataContract]
    public class ZenrerioUploadHeartbeat : ZenrerioRequest
    {
        /// <summary>
        /// 参与编码
        /// </summary>
        [DataMember(Name = "data")]
        public UploadHeartbeatModel Data;
    }
}
