/*
 * Maps one row of door-group data onto an Acss_GroupSet object that exposes each column as a
 * property. The IDataReader constructor and GetList copy a row into a Hashtable keyed by column
 * name and pass it to ConvertEntity. ConvertEntity converts each column separately and silently
 * skips any that are missing or unparsable.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
namespace ALROREN.AM.Entity
{
    /// <summary>
    /// 门组设置
    /// </summary>
    [Serializable]
    public class Acss_GroupSet
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Acss_GroupSet()
        {
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Acss_GroupSet(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// 从IDataReader到实体
        /// </summary>
        public Acss_GroupSet(IDataReader dr)
        {
            // Reads only the reader's current row. Repeated column names make Hashtable.Add throw
            // ArgumentException, which is not caught.
            Hashtable hashTable = new Hashtable();
            for (int I = 0; I < dr.FieldCount; I++)
            {
                hashTable.Add(dr.GetName(I), dr[I]);
            }
            this.ConvertEntity(hashTable);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        public static IList<Acss_GroupSet> GetList(DataTable dt)
        {
            IList<Acss_GroupSet> listReturn = new List<Acss_GroupSet>();
            // One entity per row, in row order. An empty table yields an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hTable = new Hashtable();
                foreach (DataColumn dataColumn in dt.Columns)
                {
                    hTable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
                }
                listReturn.Add(new Acss_GroupSet(hTable));
            }
            return listReturn;
        }

        /// <summary>
        /// 将dr转化为实体
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // One try per column, so a failure in one column does not affect the next. A missing
            // key or a DBNull value throws inside the try and is swallowed, leaving the field at
            // its prior value.
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                this._groupname = dr["GroupName"].ToString();
            }
            catch { }
            try
            {
                // DoorList is copied as raw text. Nothing in this class splits or checks it.
                this._doorlist = dr["DoorList"].ToString();
            }
            catch { }
            try
            {
                this._remark = dr["Remark"].ToString();
            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }
            catch { }
            try
            {
                // The date is round-tripped through text under the current culture, so formatting
                // and parsing must agree on that culture.
                this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch { }
            try
            {
                this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch { }
            try
            {
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch { }
        }
        #endregion


        #region private Member Variables
        private int _autoid;
        private string _groupname;
        private string _doorlist;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        #endregion
        #region Public Properties

        /// <summary>
        /// Filled with Convert.ToInt32, so a stored value above 2147483647 overflows, is swallowed,
        /// and leaves AutoID at 0 on a new object.
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public virtual string GroupName
        {
            get { return _groupname; }
            set { _groupname = value; }
        }

        /// <summary>
        /// 门列表
        /// </summary>
        public virtual string DoorList
        {
            get { return _doorlist; }
            set { _doorlist = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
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
        #endregion
    }
}
