/*
 * Holds one saved report filter: operator ID, report name, filter name and filter text. It is
 * loaded from a Hashtable, from the current IDataReader row, or from every DataTable row via
 * GetList. The reader and table paths copy columns into a Hashtable keyed by name and pass it to
 * ConvertEntity, which fills each field in a separate try/catch.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_ReportFilter。
    /// </summary>
    [Serializable]
    public class Pub_ReportFilter
    {
        private int _autoid;

        private int _operid;

        private string _reportname;

        private string _filtername;

        private string _filter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_ReportFilter()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_ReportFilter(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_ReportFilter(IDataReader dr)
        {
            // The reader must already be on a row. Duplicate column names make Hashtable.Add
            // throw.
            Hashtable drht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                drht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(drht);
        }

        /// <summary>
        /// 转换列表
        /// </summary>
        public static IList<Pub_ReportFilter> GetList(DataTable dt)
        {
            // One entity per row, in table order. A table with no rows gives an empty list.
            IList<Pub_ReportFilter> lt = new List<Pub_ReportFilter>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lt.Add(new Pub_ReportFilter(dr));
            }
            return lt;
        }

        /// <summary>
        /// 转换对象
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // Example: an AutoID of 7 becomes "7" and then 7. A missing key throws on ToString,
            // and _autoid stays 0.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }

            try { _operid = Convert.ToInt32(dr["OperID"].ToString()); }
            catch { }

            try { _reportname = (string)dr["ReportName"]; }
            catch { }

            try { _filtername = (string)dr["FilterName"]; }
            catch { }

            // String casts fail on DBNull, so a NULL filter text leaves _filter null on a new
            // object rather than empty.
            try { _filter = (string)dr["Filter"]; }
            catch { }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        public virtual int OperID
        {
            // 0 when OperID was missing or its text was not an integer.
            get { return _operid; }
            set { _operid = value; }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        public virtual string ReportName
        {
            get { return _reportname; }
            set { _reportname = value; }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        public virtual string FilterName
        {
            get { return _filtername; }
            set { _filtername = value; }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        public virtual string Filter
        {
            // May be null when the Filter column was NULL or missing.
            get { return _filter; }
            set { _filter = value; }
        }

    }

}
