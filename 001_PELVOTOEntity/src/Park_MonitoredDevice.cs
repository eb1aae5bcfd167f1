/*
 * Represents one monitored device built from a DataRow of device data. Its status starts as
 * unknown, and its time is set to the moment the object is built. Status, StatusMsg and OccurTime
 * are plain settable properties, so other code can replace these starting values.
 */
using System;
using System.Data;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 被监控设备对象
    /// </summary>
    [Serializable]
    public class Park_MonitoredDevice
    {
        /// <summary>
        /// Unlike the DataRow constructor, leaves the strings null, Status at 0 and OccurTime at
        /// DateTime.MinValue.
        /// </summary>
        public Park_MonitoredDevice()
        {

        }

        public Park_MonitoredDevice(DataRow dr)
        {
            // Nullable text columns map DBNull to an empty string rather than null. The same check
            // is repeated for FullName, WorkStationNo and WorkStationName.
            this.ControllerNo = dr["ControllerNo"] is System.DBNull ? "" : Convert.ToString(dr["ControllerNo"]);
            // Convert.ToInt32 on an object accepts any numeric type, so a boxed short 7 or long 7
            // both give 7. A long above Int32.MaxValue throws OverflowException, and DBNull throws
            // InvalidCastException. Neither exception is caught.
            this.DeviceID = Convert.ToInt32(dr["DeviceID"]);
            this.DeviceType = Convert.ToInt32(dr["DeviceType"]);
            this.FullName = dr["FullName"] is System.DBNull ? "" : Convert.ToString(dr["FullName"]);
            this.WorkStationNo = dr["WorkStationNo"] is System.DBNull ? "" : Convert.ToString(dr["WorkStationNo"]);
            this.WorkStationName = dr["WorkStationName"] is System.DBNull ? "" : Convert.ToString(dr["WorkStationName"]);
            // -1 with StatusMsg "未知" is the starting state before any real status is known.
            this.Status = -1;
            this.StatusMsg = "未知";
            // DateTime.Now is the local time at construction, not a time read from the row.
            this.OccurTime = DateTime.Now;
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        private int _deviceType;
        /// <summary>
        /// 设备类型
        /// </summary>
        public int DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        /// <summary>
        /// 设备ID
        /// </summary>
        private int _deviceID;
        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeviceID
        {
            get { return _deviceID; }
            set { _deviceID = value; }
        }

        /// <summary>
        /// 网络控制器标识
        /// </summary>
        private string _controllerNo;
        /// <summary>
        /// 网络控制器标识
        /// </summary>
        public string ControllerNo
        {
            get { return _controllerNo; }
            set { _controllerNo = value; }
        }

        /// <summary>
        /// 全称
        /// </summary>
        private string _fullName;
        /// <summary>
        /// 全称
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        /// <summary>
        /// 工作站机位标识
        /// </summary>
        private string _workStationNo;
        /// <summary>
        /// 工作站机位标识
        /// </summary>
        public string WorkStationNo
        {
            get { return _workStationNo; }
            set { _workStationNo = value; }
        }

        /// <summary>
        /// 工作站名称
        /// </summary>
        private string _workStationName;
        /// <summary>
        /// 工作站名称
        /// </summary>
        public string WorkStationName
        {
            get { return _workStationName; }
            set { _workStationName = value; }
        }

        /// <summary>
        /// 状态：-1 未知
        /// </summary>
        private int _status;
        /// <summary>
        /// 状态：-1 未知
        /// </summary>
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 状态描述信息
        /// </summary>
        private string _statusMsg;
        /// <summary>
        /// 状态描述信息
        /// </summary>
        public string StatusMsg
        {
            get { return _statusMsg; }
            set { _statusMsg = value; }
        }

        /// <summary>
        /// 发生时间
        /// </summary>
        private DateTime _occurTime;
        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime OccurTime
        {
            get { return _occurTime; }
            set { _occurTime = value; }
        }
    }
}
