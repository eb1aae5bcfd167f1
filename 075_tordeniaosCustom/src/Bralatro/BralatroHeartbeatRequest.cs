/*
 * Heartbeat payload serialized as a data contract with the keys parkCode, uploadTime and remark.
 * The constructor puts one entry into the park-code list, taken from BralatroConfig.ParkCode, so a
 * new instance already carries that code before a caller sets anything else.
 */
using System.Collections.Generic;

namespace tordenia.os.Custom.Bralatro
{
    /// <summary>
    /// 心跳包
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class BralatroHeartbeatRequest :BralatroResquest
    {
        private List<string> _parkcode;
        /// <summary>
        /// 停车场编码
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "parkCode")]
        public new List<string> ParkCode
        {
            get { return _parkcode; }
            set { _parkcode = value; }
        }

        private string _uploadtime;
        /// <summary>
        /// 上传时间
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "uploadTime")]
        public string UploadTime
        {
            get { return _uploadtime; }
            set { _uploadtime = value; }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "remark")]
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        public BralatroHeartbeatRequest()
        {
            // The list starts with exactly one element. Assigning ParkCode afterwards replaces the
            // whole list instead of adding to it.
            ParkCode = new List<string>()
            {
                BralatroConfig.ParkCode
            };
        }
    }
}
