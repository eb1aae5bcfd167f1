/*
 * Represents one recorded device fault together with the state of its e-mail and SMS notices, and
 * can fill itself from a database row. Two constructors, one taking a DataRow and one taking an
 * IDataReader positioned on a row, read the same fourteen columns by name with identical rules.
 * Required columns go straight through Convert and throw on DBNull. Optional text columns turn
 * DBNull into an empty string, and optional status and time columns turn DBNull into null. The
 * parameterless constructor leaves every field at its default, so its text properties start as
 * null rather than empty.
 */
using System;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// Module:服务端  Park_AbnormalDeviceNotice
    /// </summary>
    [Serializable]
    public class Park_AbnormalDeviceNotice
    {

        #region  Common
        /// <summary>
        /// Leaves strings and nullable fields null, OccurTime at DateTime.MinValue and the numbers
        /// at 0, for callers that set properties one by one.
        /// </summary>
        public Park_AbnormalDeviceNotice()
        { }
        /// <summary>
        /// 从DataRow装配
        /// </summary>
        public Park_AbnormalDeviceNotice(DataRow dr)
        {
            // AutoID, DeviceID, DeviceStatus, DeviceType and OccurTime have no DBNull check, so a
            // null in any of them makes Convert throw InvalidCastException. Every named column
            // must also exist in the row's table, or the indexer throws.
            AutoID = Convert.ToInt64(dr["AutoID"]);
            DeviceID = Convert.ToInt32(dr["DeviceID"]);
            DeviceName = dr["DeviceName"] is DBNull ? "" : Convert.ToString((dr["DeviceName"]));
            DeviceStatus = Convert.ToInt32(dr["DeviceStatus"]);
            DeviceStatusMsg = dr["DeviceStatusMsg"] is DBNull ? "" : Convert.ToString((dr["DeviceStatusMsg"]));
            // Convert.ToUInt16 throws OverflowException for values outside 0 to 65535, so a stored
            // -1 fails here. The listed values 2 and 3 convert unchanged.
            DeviceType = Convert.ToUInt16(dr["DeviceType"]);
            // The cast to int? gives both branches of the conditional a common type. A DBNull
            // column yields null, and a stored 1 yields 1.
            EmailStatus = dr["EmailStatus"] is DBNull ? null : (int?)(Convert.ToInt32(dr["EmailStatus"]));
            EmailStatusMsg = dr["EmailStatusMsg"] is DBNull ? "" : Convert.ToString((dr["EmailStatusMsg"]));
            // Convert.ToDateTime takes a DateTime value as is and parses a string using the
            // current culture.
            EmailTime = dr["EmailTime"] is DBNull ? null : (DateTime?)(Convert.ToDateTime(dr["EmailTime"]));
            NoticeMessage = dr["NoticeMessage"] is DBNull ? "" : Convert.ToString((dr["NoticeMessage"]));
            OccurTime = Convert.ToDateTime(dr["OccurTime"]);
            SMSStatus = dr["SMSStatus"] is DBNull ? null : (int?)(Convert.ToInt32(dr["SMSStatus"]));
            SMSStatusMsg = dr["SMSStatusMsg"] is DBNull ? "" : Convert.ToString((dr["SMSStatusMsg"]));
            SMSTime = dr["SMSTime"] is DBNull ? null : (DateTime?)(Convert.ToDateTime(dr["SMSTime"]));

        }
        /// <summary>
        ///从 IDataReader装配
        /// </summary>
        public Park_AbnormalDeviceNotice(IDataReader dr)
        {
            // Mirrors the DataRow constructor column for column, so a change to either mapping has
            // to be made in both, or objects loaded by the two paths will differ. The reader must
            // already be on a row, because this constructor does not advance it.
            AutoID = Convert.ToInt64(dr["AutoID"]);
            DeviceID = Convert.ToInt32(dr["DeviceID"]);
            DeviceName = dr["DeviceName"] is DBNull ? "" : Convert.ToString((dr["DeviceName"]));
            DeviceStatus = Convert.ToInt32(dr["DeviceStatus"]);
            DeviceStatusMsg = dr["DeviceStatusMsg"] is DBNull ? "" : Convert.ToString((dr["DeviceStatusMsg"]));
            DeviceType = Convert.ToUInt16(dr["DeviceType"]);
            EmailStatus = dr["EmailStatus"] is DBNull ? null : (int?)(Convert.ToInt32(dr["EmailStatus"]));
            EmailStatusMsg = dr["EmailStatusMsg"] is DBNull ? "" : Convert.ToString((dr["EmailStatusMsg"]));
            EmailTime = dr["EmailTime"] is DBNull ? null : (DateTime?)(Convert.ToDateTime(dr["EmailTime"]));
            NoticeMessage = dr["NoticeMessage"] is DBNull ? "" : Convert.ToString((dr["NoticeMessage"]));
            OccurTime = Convert.ToDateTime(dr["OccurTime"]);
            SMSStatus = dr["SMSStatus"] is DBNull ? null : (int?)(Convert.ToInt32(dr["SMSStatus"]));
            SMSStatusMsg = dr["SMSStatusMsg"] is DBNull ? "" : Convert.ToString((dr["SMSStatusMsg"]));
            SMSTime = dr["SMSTime"] is DBNull ? null : (DateTime?)(Convert.ToDateTime(dr["SMSTime"]));

        }
        #endregion

        #region  BasicMethod

        #region  Model

        /// <summary>
        /// Backing fields for the properties below. The nullable ones let a missing database value
        /// stay null instead of collapsing to 0 or DateTime.MinValue.
        /// </summary>
        private long _AutoID;
        private ushort _DeviceType;
        private int _DeviceID;
        private string _DeviceName;
        private int _DeviceStatus;
        private string _DeviceStatusMsg;
        private DateTime _OccurTime;
        private string _NoticeMessage;
        private int? _EmailStatus;
        private DateTime? _EmailTime;
        private string _EmailStatusMsg;
        private int? _SMSStatus;
        private DateTime? _SMSTime;
        private string _SMSStatusMsg;
        public long AutoID
        {
            set { _AutoID = value; }
            get { return _AutoID; }
        }
        /// <summary>
        /// 设备类型（门禁控制器：2，视频服务器：3）
        /// </summary>
        public ushort DeviceType
        {
            set { _DeviceType = value; }
            get { return _DeviceType; }
        }
        /// <summary>
        /// 设备主键ID
        /// </summary>
        public int DeviceID
        {
            set { _DeviceID = value; }
            get { return _DeviceID; }
        }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName
        {
            set { _DeviceName = value; }
            get { return _DeviceName; }
        }
        /// <summary>
        /// 设备状态
        /// </summary>
        public int DeviceStatus
        {
            set { _DeviceStatus = value; }
            get { return _DeviceStatus; }
        }
        /// <summary>
        /// 设备状态描述
        /// </summary>
        public string DeviceStatusMsg
        {
            set { _DeviceStatusMsg = value; }
            get { return _DeviceStatusMsg; }
        }
        /// <summary>
        /// 设备异常发生时间
        /// </summary>
        public DateTime OccurTime
        {
            set { _OccurTime = value; }
            get { return _OccurTime; }
        }
        /// <summary>
        /// 异常提醒消息
        /// </summary>
        public string NoticeMessage
        {
            set { _NoticeMessage = value; }
            get { return _NoticeMessage; }
        }
        /// <summary>
        /// Email提醒状态
        /// </summary>
        public int? EmailStatus
        {
            set { _EmailStatus = value; }
            get { return _EmailStatus; }
        }
        /// <summary>
        /// 邮件提醒时间
        /// </summary>
        public DateTime? EmailTime
        {
            set { _EmailTime = value; }
            get { return _EmailTime; }
        }
        /// <summary>
        /// 邮件提醒状态描述
        /// </summary>
        public string EmailStatusMsg
        {
            set { _EmailStatusMsg = value; }
            get { return _EmailStatusMsg; }
        }
        /// <summary>
        /// 短信提醒状态
        /// </summary>
        public int? SMSStatus
        {
            set { _SMSStatus = value; }
            get { return _SMSStatus; }
        }
        /// <summary>
        /// 短信提醒时间
        /// </summary>
        public DateTime? SMSTime
        {
            set { _SMSTime = value; }
            get { return _SMSTime; }
        }
        /// <summary>
        /// 短信提醒状态描述
        /// </summary>
        public string SMSStatusMsg
        {
            set { _SMSStatusMsg = value; }
            get { return _SMSStatusMsg; }
        }
        #endregion

        #endregion
    }
}
