/*
 * Data contract for a parking-lot heartbeat upload, written with the names parkingCode, uploadTime
 * and remark; ZenrerioUploadHeartbeat carries it in its data member.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 上传心跳
    /// </summary>
    [DataContract]
    public class UploadHeartbeatModel
    {
        private string m_parkingCode;
        /// <summary>
        /// The upload time is a string, so its format is whatever the caller writes; nothing here
        /// checks or converts it.
        /// </summary>
        private string m_uploadTime;
        private string m_remark;

        /// <summary>
        /// 车场标识
        /// </summary>
        [DataMember(Name = "parkingCode")]
        public string ParkingCode
        {
            get { return m_parkingCode; }
            set { m_parkingCode = value; }
        }

        /// <summary>
        /// 上送时间
        /// </summary>
        [DataMember(Name = "uploadTime")]
        public string UploadTime
        {
            get { return m_uploadTime; }
            set { m_uploadTime = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark
        {
            get { return m_remark; }
            set { m_remark = value; }
        }
    }
}
