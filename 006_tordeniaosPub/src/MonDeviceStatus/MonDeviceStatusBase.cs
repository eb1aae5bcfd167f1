/*
 * Serializable data contract describing a monitored device's status entry: a sequence number,
 * device number and numeric type, name, description, reason, operator ID and remark, each exposed
 * as a DataMember under its own property name.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Pub.MonDeviceStatus
{
    [DataContract]
    public class MonDeviceStatusBase
    {
        [DataMember]
        public long SeqNo { get; set; }
        [DataMember]
        public string DevNo { get; set; }
        [DataMember]
        public int DevType { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public int OperID { get; set; }
        [DataMember]
        public string Remark { get; set; }
    }
}
