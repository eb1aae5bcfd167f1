/*
 * Holds one toll device row as a serializable object and builds it from database data. The
 * Hashtable, IDataReader and DataTable paths all end in ConvertEntity, which copies known columns
 * into the private fields behind the virtual properties. On a new object, a missing column, a null
 * value or a value that fails conversion leaves its field at the default. A caller therefore
 * cannot tell an unread value from a real 0 or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
    /// <summary>
    /// Park_TollDevice
    /// </summary>
    [Serializable]
    public class Park_TollDevice
    {
        /// <summary>
        /// Any column ConvertEntity cannot read leaves its default here: 0 for the ints, null for
        /// the strings and DateTime.MinValue for the two timestamps.
        /// </summary>
        private int _tolldevid;
        private int _deviceid;
        private string _devicename;
        private string _workstationno;
        private int _commtype;
        private string _channel;
        private int _address;
        private int _businessid;
        private int _siteid;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        public Park_TollDevice()
        {
        }

        /// <summary>
        /// The keys must match the column names exactly, including case, because a default
        /// Hashtable compares keys case-sensitively. A key of "TollDevId" would leave TollDevID at
        /// 0.
        /// </summary>
        public Park_TollDevice(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the row the reader is on, so Read must already have returned true. Two
        /// columns with the same name make Hashtable.Add throw ArgumentException before any field
        /// is set.
        /// </summary>
        public Park_TollDevice(IDataReader dr)
        {
            Hashtable dr2 = new Hashtable();
            for (int n = 0; n < dr.FieldCount; n++)
            {
                dr2.Add(dr.GetName(n), dr[n]);
            }
            ConvertEntity(dr2);
        }
        /// <summary>
        /// Builds one object per row, in row order, and a table with no rows gives an empty list.
        /// Each row gets its own Hashtable, so no state is shared between the objects.
        /// </summary>
        public static IList<Park_TollDevice> GetList(DataTable dt)
        {
            IList<Park_TollDevice> md = new List<Park_TollDevice>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                md.Add(new Park_TollDevice(dr));
            }
            return md;
        }
        /// <summary>
        /// Each column is read in its own try block with an empty catch, so one bad value does not
        /// stop the rest. For integers, DBNull becomes "" and a decimal 12.5 becomes "12.5".
        /// Convert.ToInt32 throws FormatException on both, and the field stays unchanged.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { _tolldevid = Convert.ToInt32(dr["TollDevID"].ToString()); }
            catch { }
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            // A direct cast, unlike the integer reads. A missing key yields null and overwrites
            // the field with null, while DBNull throws InvalidCastException and keeps the old
            // value.
            try { _devicename = (String)dr["DeviceName"]; }
            catch { }
            try { _workstationno = (String)dr["WorkStationNo"]; }
            catch { }
            try { _commtype = Convert.ToInt32(dr["CommType"].ToString()); }
            catch { }
            try { _channel = (String)dr["Channel"]; }
            catch { }
            try { _address = Convert.ToInt32(dr["Address"].ToString()); }
            catch { }
            try { _businessid = Convert.ToInt32(dr["BusinessID"].ToString()); }
            catch { }
            try { _siteid = Convert.ToInt32(dr["SiteID"].ToString()); }
            catch { }
            try { _remark = (String)dr["Remark"]; }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // The timestamp is formatted and parsed back in the current culture, and the default
            // format has no fractional seconds, so 10:15:30.250 comes back as 10:15:30.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
        }
        public virtual int TollDevID
        {
            get { return _tolldevid; }
            set { _tolldevid = value; }
        }
        public virtual int DeviceID
        {
            get { return _deviceid; }
            set { _deviceid = value; }
        }
        public virtual string DeviceName
        {
            get { return _devicename; }
            set { _devicename = value; }
        }
        public virtual string WorkStationNo
        {
            get { return _workstationno; }
            set { _workstationno = value; }
        }
        public virtual int CommType
        {
            get { return _commtype; }
            set { _commtype = value; }
        }
        public virtual string Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        public virtual int Address
        {
            get { return _address; }
            set { _address = value; }
        }
        public virtual int BusinessID
        {
            get { return _businessid; }
            set { _businessid = value; }
        }
        public virtual int SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        public virtual int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        public virtual DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
    }

}
