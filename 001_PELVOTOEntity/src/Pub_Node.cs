/*
 * Holds one record of six integers, two DateTimes and two strings, built from a Hashtable, from
 * the current row of an IDataReader, or as a list from every row of a DataTable. All three routes
 * copy column values into a name-keyed Hashtable and hand it to ConvertEntity. ConvertEntity
 * parses each value from text and keeps the field's prior value on any failure. The properties
 * read and write the fields directly.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
    /// 根据数据库表结构生成实体类。
    /// </summary>
    [Serializable]
    public class Pub_Node
    {
        private int _deviceid;
        private int _address;
        /// <summary>
        /// On a parameterless or failed construction, the two string fields start as null. The
        /// value-type fields start at 0 or DateTime.MinValue instead.
        /// </summary>
        private string _nodeno;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private int _moduleid;
        private int _autoid;

        public Pub_Node() { }

        /// <summary>
        /// 构造实体类
        /// </summary>
        /// <param name="dr">SQLHashTable数据</param>
        public Pub_Node(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造实体类
        /// </summary>
        /// <param name="dr">SQLReader数据</param>
        public Pub_Node(IDataReader dr)
        {
            Hashtable stHash = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // A repeated column name in the reader makes Hashtable.Add throw, so the
                // constructor fails before ConvertEntity runs.
                stHash.Add(dr.GetName(i), dr[i]);
            };

            ConvertEntity(stHash);
        }

        /// <summary>
        /// 转换DataTable到实体类列表
        /// </summary>
        /// <param name="dt">DataTable类型的数据</param>
        /// <returns>实体类列表</returns>
        public static IList<Pub_Node> GetList(DataTable dt)
        {
            IList<Pub_Node> stList = new List<Pub_Node>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable stHash = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    stHash.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                };
                // Every row yields one entity, so the list length equals dt.Rows.Count, and an
                // empty table gives an empty list.
                stList.Add(new Pub_Node(stHash));
            }

            return stList;
        }


        /// <summary>
        /// 转换实体类方法
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each field has its own try/catch. A missing key, or text that is not a whole number,
            // leaves only that field unchanged, and the remaining lines still run.
            try { this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            try { this._address = Convert.ToInt32(dr["Address"].ToString()); }
            catch { }
            // Strings take the value's text without parsing, so a SQL NULL, which arrives as
            // DBNull.Value, becomes an empty string rather than null. Only a missing key leaves
            // NodeNo at its previous value, which is null on a new instance. A numeric column
            // would become its digits, so 12 gives "12".
            try { this._nodeno = dr["NodeNo"].ToString(); }
            catch { }
            try { this._remark = dr["Remark"].ToString(); }
            catch { }
            try { this._coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // Creation and last-modified times pass through current-culture text, so fractional
            // seconds are lost. A text value in another date format fails to parse and is ignored.
            try { this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            try { this._moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); }
            catch { }
            try { this._autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
        }



        #region Public Properties

        /// <summary>
        /// DeviceID
        /// </summary>
        public virtual int DeviceID
        {
            set { _deviceid = value; }
            get { return _deviceid; }
        }

        /// <summary>
        /// Address
        /// </summary>
        public virtual int Address
        {
            set { _address = value; }
            get { return _address; }
        }

        /// <summary>
        /// NodeNo
        /// </summary>
        public virtual string NodeNo
        {
            // The setter accepts null. Null is also the value after ConvertEntity when NodeNo was
            // missing, whereas a NULL column yields an empty string, so a blank node number can
            // appear in either form.
            set { _nodeno = value; }
            get { return _nodeno; }
        }

        /// <summary>
        /// Remark
        /// </summary>
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        /// <summary>
        /// COperID
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }

        /// <summary>
        /// CDateTime
        /// </summary>
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }

        /// <summary>
        /// LMOperID
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }

        /// <summary>
        /// LMDateTime
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }

        /// <summary>
        /// ModuleID
        /// </summary>
        public virtual int ModuleID
        {
            set { _moduleid = value; }
            get { return _moduleid; }
        }

        /// <summary>
        /// AutoID
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        #endregion
    }
}
