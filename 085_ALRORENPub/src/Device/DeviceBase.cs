/*
 * Carries one device record in data-contract form and inherits ResultData, so a device can also
 * hold an optional nested "datas" list of results. Every property is a plain serialized member
 * with no checks.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace ALROREN.Pub.Device
{
    [DataContract]
    public class DeviceBase : ResultData
    {
        public DeviceBase()
        {
            // This sets zero explicitly, which equals the int default anyway. Data-contract
            // deserialization does not run this constructor.
            PDeviceID = 0;
        }
        [DataMember]
        public int SyncType { get; set; }
        [DataMember]
        public int SyncVersion { get; set; }

        [DataMember]
        public int DeviceID { get; set; }
        [DataMember]
        public string DeviceName { get; set; }
        [DataMember]
        public int DeviceTypeID { get; set; }
        [DataMember]
        public int PDeviceID { get; set; }
        [DataMember]
        public int ModuleID { get; set; }
        [DataMember]
        public int SiteID { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int RealDeviceID { get; set; } 
    }
}
