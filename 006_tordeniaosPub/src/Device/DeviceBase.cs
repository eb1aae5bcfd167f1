/*
 * Serializable data-contract record for one device, holding its own id, name, type, parent device,
 * module, site, description and a second, separate device id, plus two sync fields a caller fills
 * in. Each property only wraps a private backing field with no checks, so any value, including
 * negative ids or null strings, passes through unchanged. Because the class extends ResultData, an
 * instance can go wherever a ResultData is expected.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;
namespace tordenia.os.Pub.Device
{
    /// <summary>
    /// 设备基本信息
    /// </summary>
    [DataContract]
    public class DeviceBase : ResultData
    {
        public DeviceBase()
        {
            // The parent id starts at -1 rather than the int default 0, so an instance whose
            // parent was never set can be told apart from one that points at id 0.
            PDeviceID = -1;
        }


        private int synctype;

        /// <summary>
        /// 同步类型  0：无表示查全部 1：最新更改
        /// </summary>
        [DataMember]
        public int SyncType
        {
            get { return synctype; }
            set { synctype = value; }
        }

        private int syncversion;
        /// <summary>
        /// 版本
        /// </summary>
        [DataMember]
        public int SyncVersion
        {
            get { return syncversion; }
            set { syncversion = value; }
        }
        private int deviceid;
        /// <summary>
        /// 设备ID
        /// </summary>
        [DataMember]
        public int DeviceID
        {
            get { return deviceid; }
            set { deviceid = value; }
        }

        private string devicename;
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember]
        public string DeviceName
        {
            get { return devicename; }
            set { devicename = value; }
        }

        private int devicetypeid;
        /// <summary>
        /// 设备类型ID
        /// </summary>
        [DataMember]
        public int DeviceTypeID
        {
            get { return devicetypeid; }
            set { devicetypeid = value; }
        }

        private int pdeviceid;
        /// <summary>
        /// 父设备ID
        /// </summary>
        [DataMember]
        public int PDeviceID
        {
            get { return pdeviceid; }
            set { pdeviceid = value; }
        }


        private int moduleid;
        /// <summary>
        /// 模块ID
        /// </summary>
        [DataMember]
        public int ModuleID
        {
            get { return moduleid; }
            set { moduleid = value; }
        }

        private int siteid;
        /// <summary>
        /// 站点ID
        /// </summary>
        [DataMember]
        public int SiteID
        {
            get { return siteid; }
            set { siteid = value; }
        }

        private string description;
        /// <summary>
        ///  描述
        /// </summary>
        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Kept apart from DeviceID; nothing in this class links the two values or keeps them in
        /// step.
        /// </summary>
        private int realdeviceid;
        /// <summary>
        /// 实体设备ID
        /// </summary>
        [DataMember]
        public int RealDeviceID
        {
            get { return realdeviceid; }
            set { realdeviceid = value; }
        }
    }
}
