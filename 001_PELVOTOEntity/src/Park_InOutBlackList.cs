/*
 * Holds one blacklist entry for a plate number, with its type, validity window, hint ID, remark,
 * delete flag and the operator and time stamps for creation, change and deletion. The Hashtable
 * constructor, the IDataReader constructor and GetList build a Hashtable keyed by column name for
 * each row and pass it to ConvertEntity. ConvertEntity converts each column inside its own
 * try/catch and writes straight to the backing fields. A missing or unreadable column leaves only
 * that field at its current value while the rest load.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
  	/// Park_InOutBlackList
  	/// </summary>
    [Serializable]
    public class Park_InOutBlackList
    {
        /// <summary>
        /// On a new object these start at 0, null, false or DateTime.MinValue, and they stay so for
        /// any column ConvertEntity cannot convert.
        /// </summary>
        private long _autoID;
        private string _plateNo;
        private int _blackType;
        private DateTime _startDateTime;
        private DateTime _endDateTime;
        private int _blackHintID;
        private string _remark;
        private bool _isDelete;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private int _delOperID;
        private DateTime _delDateTime;
        #region Model
        public Park_InOutBlackList()
        {
        }
        public Park_InOutBlackList(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public Park_InOutBlackList(System.Data.IDataReader dr)
        {
            // Reads the reader's current row, so Read must have been called first; duplicate
            // column names make Hashtable.Add throw ArgumentException out of the constructor.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(ht);

        }

        /// <summary>
        /// 将DataTable转成IList
        /// </summary>
        public static IList<Park_InOutBlackList> GetList(DataTable dt)
        {
            // An empty table gives an empty list; each row is converted through its own Hashtable.
            IList<Park_InOutBlackList> li = new List<Park_InOutBlackList>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                li.Add(new Park_InOutBlackList(ht));
            }
            return li;
        }

        /// <summary>
        /// ConvertEntity
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {


            try
            {
                // Passing through text and Convert.ToInt64 loads both int and long values. DBNull
                // gives an empty string that fails, and a missing key throws on null; either way
                // AutoID stays unchanged.
                _autoID = Convert.ToInt64(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // A direct cast: a missing key sets null, while DBNull throws InvalidCastException
                // and leaves the plate unchanged.
                _plateNo = (string)dr["PlateNo"];
            }
            catch { }
            try
            {
                _blackType = Convert.ToInt32(dr["BlackType"].ToString());
            }
            catch { }
            try
            {
                // Parsed from text with the current culture, so sub-second digits are dropped.
                // Nothing checks that StartDateTime comes before EndDateTime.
                _startDateTime = Convert.ToDateTime(dr["StartDateTime"].ToString());
            }
            catch { }
            try
            {
                _endDateTime = Convert.ToDateTime(dr["EndDateTime"].ToString());
            }
            catch { }
            try
            {
                _blackHintID = Convert.ToInt32(dr["BlackHintID"].ToString());
            }
            catch { }
            try
            {
                // Same cast rule as PlateNo: DBNull keeps the previous remark, and a missing key
                // sets null.
                _remark = (string)dr["Remark"];
            }
            catch { }
            try
            {
                // Convert.ToBoolean on text accepts only "True" or "False", ignoring case and
                // surrounding spaces. A boxed bool loads, but a numeric 1 becomes "1", throws, and
                // leaves IsDelete false.
                _isDelete = Convert.ToBoolean(dr["IsDelete"].ToString());
            }
            catch { }
            try
            {
                _coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
            try
            {
                // When DelOperID or DelDateTime is DBNull, the field keeps 0 or DateTime.MinValue.
                _delOperID = Convert.ToInt32(dr["DelOperID"].ToString());
            }
            catch { }
            try
            {
                _delDateTime = Convert.ToDateTime(dr["DelDateTime"].ToString());
            }
            catch { }

        }

        /// <summary>
        /// ConvertEntity writes the fields directly, so an override of these virtual properties
        /// does not run during loading.
        /// </summary>
        public virtual long AutoID
        {
            set { _autoID = value; }
            get { return _autoID; }
        }
        public virtual string PlateNo
        {
            set { _plateNo = value; }
            get { return _plateNo; }
        }
        public virtual int BlackType
        {
            set { _blackType = value; }
            get { return _blackType; }
        }
        public virtual DateTime StartDateTime
        {
            set { _startDateTime = value; }
            get { return _startDateTime; }
        }
        public virtual DateTime EndDateTime
        {
            set { _endDateTime = value; }
            get { return _endDateTime; }
        }
        public virtual int BlackHintID
        {
            set { _blackHintID = value; }
            get { return _blackHintID; }
        }
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public virtual bool IsDelete
        {
            set { _isDelete = value; }
            get { return _isDelete; }
        }
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        public virtual int DelOperID
        {
            set { _delOperID = value; }
            get { return _delOperID; }
        }
        public virtual DateTime DelDateTime
        {
            set { _delDateTime = value; }
            get { return _delDateTime; }
        }
        #endregion Model

    }
}
