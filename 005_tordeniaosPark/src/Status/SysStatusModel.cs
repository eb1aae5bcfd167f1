using System.Runtime.Serialization;

namespace tordenia.os.Park.Status
{
    /// <summary>
    /// Status report for one device. Statuses holds one value per check point, and PhotoSize and
    /// PhotoMD5 describe the file at PhotoFile so a receiver can check it.
    /// </summary>
    [DataContract]
    public class SysStatusModel
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        [DataMember]
        public long SeqNo { get; set; }
        /// <summary>
        /// 设备编号
        /// </summary>
        [DataMember]
        public string DeviceID { get; set; }
        /// <summary>
        /// 各个检查点是否正常的状态值。
        /// </summary>
        [DataMember]
        public string Statuses { get; set; }
        /// <summary>
        /// 图片文件URL
        /// </summary>
        [DataMember]
        public string PhotoFile { get; set; }
        /// <summary>
        /// 图片文件大小
        /// </summary>
        [DataMember]
        public int PhotoSize { get; set; }
        /// <summary>
        /// 图片文件内容的MD5码
        /// </summary>
        [DataMember]
        public string PhotoMD5 { get; set; } 
    }
}
