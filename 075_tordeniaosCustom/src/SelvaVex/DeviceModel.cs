/*
 * Plain property bag for one device record; every member is a get/set wrapper over a private field
 * with no validation. DeviceBusiness.ProcessResultSet fills eleven of them from a
 * PLS_TalratoDevice row, and the creation, modification, status, nickname and reconnect members
 * keep their defaults on that path.
 */
namespace tordenia.os.Custom.SelvaVex
{
    /// <summary>
    /// 阿里云设备信息
    /// </summary>
    public class DeviceModel
    {
        /// <summary>
        /// IotId, ProductKey and DeviceName come from same-named columns; a DBNull column arrives
        /// as an empty string, not null.
        /// </summary>
        private string m_IotId;
        /// <summary>
        /// Creation and modification times are kept as strings, so no date parsing or time-zone
        /// conversion happens here.
        /// </summary>
        private string m_GmtCreate;
        private string m_UtcCreate;
        private string m_DeviceId;
        private string m_DeviceSecret;
        private string m_GmtModified;
        /// <summary>
        /// DeviceStatus is a free string; no set of allowed values is enforced here.
        /// </summary>
        private string m_DeviceStatus;
        private string m_UtcModified;
        private string m_ProductKey;
        private string m_ProductName;
        private string m_DeviceName;
        private string m_Nickname;
        /// <summary>
        /// DeviceBusiness fills this by casting the integer DeviceType column, so a number with no
        /// matching EnumDeviceType member is still stored.
        /// </summary>
        private EnumDeviceType m_DeviceType;
        private string m_DeviceKey;
        private string m_DeviceNo;
        /// <summary>
        /// Stored as a raw int; the documented codes are 1 to 3, but nothing here rejects other
        /// values, and DeviceBusiness fills it with Convert.ToInt32 of the Direction column.
        /// </summary>
        private int m_Direction;
        private string m_DeviceFullName;
        /// <summary>
        /// An int rather than a bool, so callers compare against numbers; it starts at 0 and
        /// DeviceBusiness does not set it.
        /// </summary>
        private int m_ReConnect;

        public string IotId
        {
            get { return m_IotId; }
            set { m_IotId = value; }
        }

        public string GmtCreate
        {
            get { return m_GmtCreate; }
            set { m_GmtCreate = value; }
        }

        public string UtcCreate
        {
            get { return m_UtcCreate; }
            set { m_UtcCreate = value; }
        }

        public string DeviceId
        {
            get { return m_DeviceId; }
            set { m_DeviceId = value; }
        }

        public string DeviceSecret
        {
            get { return m_DeviceSecret; }
            set { m_DeviceSecret = value; }
        }

        public string GmtModified
        {
            get { return m_GmtModified; }
            set { m_GmtModified = value; }
        }

        public string DeviceStatus
        {
            get { return m_DeviceStatus; }
            set { m_DeviceStatus = value; }
        }

        public string UtcModified
        {
            get { return m_UtcModified; }
            set { m_UtcModified = value; }
        }

        public string ProductKey
        {
            get { return m_ProductKey; }
            set { m_ProductKey = value; }
        }

        public string ProductName
        {
            get { return m_ProductName; }
            set { m_ProductName = value; }
        }

        public string DeviceName
        {
            get { return m_DeviceName; }
            set { m_DeviceName = value; }
        }

        public string Nickname
        {
            get { return m_Nickname; }
            set { m_Nickname = value; }
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public EnumDeviceType DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string DeviceKey
        {
            get { return m_DeviceKey; }
            set { m_DeviceKey = value; }
        }

        /// <summary>
        /// 逻辑ID
        /// </summary>
        public string DeviceNo
        {
            get { return m_DeviceNo; }
            set { m_DeviceNo = value; }
        }

        /// <summary>
        /// 1:车辆正在驶入
        /// 2:车辆正在驶出
        /// 3:车已离去
        /// </summary>
        public int Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        /// <summary>
        /// 设备名称全称 用于同步数据库
        /// </summary>
        public string DeviceFullName
        {
            get { return m_DeviceFullName; }
            set { m_DeviceFullName = value; }
        }

        /// <summary>
        /// 是否重连
        /// </summary>
        public int ReConnect
        {
            get { return m_ReConnect; }
            set { m_ReConnect = value; }
        }
    }
}
