/*
 * Turns one data row, from a DataReader, a DataTable or a column-name Hashtable, into a
 * serializable grant record. Every route builds a Hashtable keyed by column name and passes it to
 * ConvertEntity, which converts each column separately. GetList repeats this for every table row.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Acss_GrantM
    {
        #region 构造函数
        public Acss_GrantM()
        {
        }

        public Acss_GrantM(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row, so Read must already have been called, and the
        /// reader is not advanced or closed. A repeated column name makes Hashtable.Add throw, and
        /// that exception is not caught.
        /// </summary>
        public Acss_GrantM(IDataReader dr)
        {
            Hashtable hashtable = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hashtable);
        }

        /// <summary>
        /// An empty table yields an empty list, never null, and list order follows row order.
        /// </summary>
        public static IList<Acss_GrantM> GetList(DataTable dt)
        {
            IList<Acss_GrantM> enList = new List<Acss_GrantM>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                enList.Add(new Acss_GrantM(dr));
            }
            return enList;
        }

        /// <summary>
        /// Each column converts in its own try, so a failure leaves just that field unchanged. A
        /// missing key gives null and ToString throws, while DBNull gives an empty string that the
        /// number, bool and date parses reject. On a reused instance, only the columns that convert
        /// are overwritten. Keys match case-sensitively.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            // Here strings go through ToString rather than a cast, so DBNull becomes an empty
            // string, while a missing key throws and keeps the old value.
            try { _grantname = dr["GrantName"].ToString(); }
            catch { }
            try { _isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString()); }
            catch { }
            try { _remark = dr["Remark"].ToString(); }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
        }
        #endregion

        private int _autoid;
        [OutputAttribute]
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private string _grantname;
        public virtual string GrantName
        {
            get { return _grantname; }
            set { _grantname = value; }
        }

        private bool _isdeleted;
        public virtual bool IsDeleted
        {
            get { return _isdeleted; }
            set { _isdeleted = value; }
        }

        private string _remark;
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        private int _coperid;
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        private DateTime _cdatetime;
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }

        /// <summary>
        /// Nullable, so on a new instance it stays null when LMOperID is missing or DBNull.
        /// </summary>
        private int? _lmoperid;
        public virtual int? LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        private DateTime? _lmdatetime;
        public virtual DateTime? LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
    }
}
