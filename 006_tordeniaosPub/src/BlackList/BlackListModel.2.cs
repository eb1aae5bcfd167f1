using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.BlackList
{
    /// <summary>
    /// 车辆黑名单模型
    /// </summary>
    [DataContract]
    public class BlackListModel : BlackListBase
    {
        /// <summary>
        /// 自增长ID
        /// </summary>
        [DataMember]
        public long SeqNo { get; set; }
        /// <summary>
        /// 同步版本 上位机每修改一次本值加一
        /// </summary>
        [DataMember]
        public int SyncVersion { get; set; }
        /// <summary>
        /// 下发设备号 取值为：-1下发所有设备 >=0指定设备编号
        /// </summary>
        [DataMember]
        public int DeviceID { get; set; }
        /// <summary>
        /// 发送操作员 ID
        /// </summary>
        [DataMember]
        public int SendOperID { get; set; }
        /// <summary>
        /// 发送时间
        /// </summary>
        [DataMember]
        public DateTime SendDate { get; set; }
    }
}
