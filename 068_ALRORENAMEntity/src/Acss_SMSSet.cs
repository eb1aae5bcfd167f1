/*
 * Carries one outgoing message record: a device number, a staff number, the message text, a send
 * time, a sent flag and a workstation number. It fills that record from database rows. The two
 * data constructors and GetList each reduce their input to a column-name Hashtable and pass it to
 * ConvertEntity, which copies each known column into its field. Nothing here sends anything;
 * SendTime and SendFlag are only stored as read.
 */
using System;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_SMSSet
    {
        private long _autoid;
        /// <summary>
        /// 自动ID
        /// </summary>
        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private int _controlid;
        /// <summary>
        /// 所属设备
        /// </summary>
        public virtual int ControlID
        {
            get { return _controlid; }
            set { _controlid = value; }
        }

        private string _userno;
        /// <summary>
        /// 人员工号
        /// </summary>
        public virtual string UserNo
        {
            get { return _userno; }
            set { _userno = value; }
        }

        private string _message;
        /// <summary>
        /// 发送信息
        /// </summary>
        public virtual string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        private DateTime _sendtime;
        /// <summary>
        /// 发送时间
        /// </summary>
        public virtual DateTime SendTime
        {
            get { return _sendtime; }
            set { _sendtime = value; }
        }

        private bool _sendflag;
        /// <summary>
        /// 发送标识
        /// </summary>
        public virtual bool SendFlag
        {
            get { return _sendflag; }
            set { _sendflag = value; }
        }

        private string _workstationno;
        /// <summary>
        /// 发卡工作站
        /// </summary>
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }
        #region Model

        public Acss_SMSSet()
        { }
        public Acss_SMSSet(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// The reader must be positioned on a row before this runs, and duplicate column names make
        /// Hashtable.Add throw.
        /// </summary>
        public Acss_SMSSet(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(hashtable);
        }
        /// <summary>
        /// Builds one entity per DataTable row in order. An empty table gives an empty list.
        /// </summary>
        public static System.Collections.Generic.IList<Acss_SMSSet> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Acss_SMSSet> Acss_SMSSetList = new System.Collections.Generic.List<Acss_SMSSet>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn datac in dt.Columns)
                {
                    hashtable.Add(datac.ColumnName, dt.Rows[i][datac.ColumnName]);
                }

                Acss_SMSSetList.Add(new Acss_SMSSet(hashtable));
            }
            return Acss_SMSSetList;
        }
        /// <summary>
        /// Every column is converted in its own try block, so a missing or malformed column is
        /// skipped silently and its field keeps the value it held before the call. Calling this on
        /// an existing instance therefore overwrites only the columns that convert.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            // AutoID is a long, so it goes through Int64; an ID beyond the Int32 range still
            // loads.
            try { this._autoid = Convert.ToInt64(dr["AutoID"].ToString()); }
            catch { }
            try { this._controlid = Convert.ToInt32(dr["ControlID"].ToString()); }
            catch { }
            // A string column holding DBNull comes back as an empty string, not null, because
            // DBNull.ToString returns an empty string.
            try { this._userno = dr["UserNo"].ToString(); }
            catch { }
            try { this._message = dr["Message"].ToString(); }
            catch { }
            try { this._sendtime = Convert.ToDateTime(dr["SendTime"].ToString()); }
            catch { }
            try { this._sendflag = Convert.ToBoolean(dr["SendFlag"].ToString()); }
            catch { }
            try { this._workstationno = dr["WorkStationNo"].ToString(); }
            catch { }
        }
        #endregion Model
    }
}
