/*
 * Carries one grant group record and builds it from database results. Every path ends in
 * ConvertEntity. The Hashtable constructor passes its table straight in. The IDataReader
 * constructor first copies the reader's current row into a Hashtable keyed by column name, and
 * GetList does the same for each DataTable row. ConvertEntity reads fixed, case-sensitive keys and
 * converts each one on its own, so a bad or missing column affects only that property.
 */
using System;

namespace ALROREN.AM.Entity
{
    [Serializable]
    public class Acss_GrantM
    {
        private int _autoid;


        /// <summary>
        /// 自动编号
        /// </summary>

        [Output()]
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        private string _grantname;
        /// <summary>
        /// 权限组名称
        /// </summary>
        public virtual string GrantName
        {
            get { return _grantname; }
            set { _grantname = value; }
        }
        private bool _isdeleted;
        /// <summary>
        /// 是否删除标识
        /// </summary>
        public virtual bool IsDeleted
        {
            get { return _isdeleted; }
            set { _isdeleted = value; }
        }

        private string _remark;
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }

        private int _coperid;
        /// <summary>
        /// 创建人
        /// </summary>
        public virtual int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }

        private DateTime _cdatetime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        
        private int? _lmoperid;
        /// <summary>
        /// 修改人
        /// </summary>
        
        public virtual Nullable<int> LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }

        private DateTime? _lmdatetime;
        /// <summary>
        /// 修改时间
        /// </summary>
        public virtual Nullable<DateTime> LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
 

        #region Model

        public Acss_GrantM()
        { }
        public Acss_GrantM(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// The reader must already be on a row, because dr[i] reads the current one. If two result
        /// columns share a name, Hashtable.Add throws.
        /// </summary>
        public Acss_GrantM(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }

            ConvertEntity(hashtable);
        }
        /// <summary>
        /// Returns one entity per row, in row order, and an empty list for an empty table.
        /// DataTable column names are unique, so the Add below cannot collide.
        /// </summary>
        public static System.Collections.Generic.IList<Acss_GrantM> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Acss_GrantM> Acss_GrantMList = new System.Collections.Generic.List<Acss_GrantM>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {

                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn datac in dt.Columns)
                {
                    hashtable.Add(datac.ColumnName, dt.Rows[i][datac.ColumnName]);
                }

                Acss_GrantMList.Add(new Acss_GrantM(hashtable));
            }
            return Acss_GrantMList;
        }
        /// <summary>
        /// Each assignment has its own empty catch. A missing key yields null, and null.ToString()
        /// throws. A DBNull column becomes an empty string, which the Convert calls reject. In
        /// either case the field keeps its default or earlier value, and the rest of the row still
        /// loads.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try { this._autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            try { this._grantname = dr["GrantName"].ToString(); }
            catch { }
            // Boolean text parses only as True or False, ignoring case, so a column whose text is
            // 1 or 0 leaves the flag unchanged.
            try { this._isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString()); }
            catch { }
            try { this._remark = dr["Remark"].ToString(); }
            catch { }
            try { this._coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // The date is turned into text and parsed back with the current culture, so it
            // survives only if that culture's format round-trips.
            try { this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            // A DBNull modifier column makes the conversion throw, so these two nullable fields
            // stay null instead of becoming 0 or DateTime.MinValue.
            try { this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }

        }
        #endregion Model
    }
}
