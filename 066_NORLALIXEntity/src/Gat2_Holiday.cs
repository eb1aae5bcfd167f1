/*
 * Turns the rows of a DataTable into holiday records. From copies each row into a Hashtable keyed
 * by column name and passes it to the Hashtable constructor, which calls ConvertEntity.
 * ConvertEntity reads each known key into its property inside its own try/catch, so a missing,
 * null or unparseable value leaves that property as it was while the other fields still load. The
 * properties are plain get/set pairs with no checks on month, day or time values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace NORLALIX.Entity
{
    /// <summary>
    /// 假期实体类
    /// </summary>
    public class Gat2_Holiday
    {
        private int _autoid;
        private string _holidayname;
        private int _level;
        private int _stmonth;
        private int _stday;
        private int _sttime;
        private int _endmonth;
        private int _endday;
        private int _endtime;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        /// <summary>
        /// 静态方法，将Datatable转为实体类
        /// </summary>
        /// <param name="dt">数据结构</param>
        public static IList<Gat2_Holiday> From(DataTable dt)
        {
            // One entry per row, in row order; an empty table gives an empty list, not null.
            IList<Gat2_Holiday> list = new List<Gat2_Holiday>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh Hashtable per row; column names are unique within a DataTable, so Add
                // never meets a duplicate key.
                Hashtable data = new Hashtable();
                foreach (DataColumn col in dt.Columns)
                {
                    data.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                list.Add(new Gat2_Holiday(data));
            }
            return list;
        }

        /// <summary>
        /// 无参数的构造方法
        /// </summary>
        public Gat2_Holiday()
        { }

        /// <summary>
        /// 带有参数的构造方法
        /// </summary>
        public Gat2_Holiday(Hashtable dr)
        {
            // Any field that ConvertEntity cannot read keeps its default value, because
            // ConvertEntity swallows every failure.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 自动转换为Model
        /// </summary>
        /// <param name="dr">数据结构</param>
        public void ConvertEntity(Hashtable dr)
        {
            // A missing key yields null, and calling ToString on it throws; a DBNull value yields
            // empty text, which Convert.ToInt32 rejects. Both are swallowed, so a DBNull Level,
            // for example, leaves Level at 0.
            try { AutoID = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }

            // The cast throws InvalidCastException for DBNull or a non-string value, leaving
            // HolidayName unchanged, but a missing key gives null and sets HolidayName to null.
            try { HolidayName = (string)dr["HolidayName"]; }
            catch { }

            try { Level = Convert.ToInt32(dr["Level"].ToString()); }
            catch { }

            try { StMonth = Convert.ToInt32(dr["StMonth"].ToString()); }
            catch { }

            try { StDay = Convert.ToInt32(dr["StDay"].ToString()); }
            catch { }

            try { StTime = Convert.ToInt32(dr["StTime"].ToString()); }
            catch { }

            try { EndMonth = Convert.ToInt32(dr["EndMonth"].ToString()); }
            catch { }

            try { EndDay = Convert.ToInt32(dr["EndDay"].ToString()); }
            catch { }

            try { EndTime = Convert.ToInt32(dr["EndTime"].ToString()); }
            catch { }

            try { Remark = (string)dr["Remark"]; }
            catch { }

            try { COperID = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }

            // Convert.ToDateTime parses the formatted text with the current culture; empty text
            // from DBNull throws and is ignored, leaving DateTime.MinValue on a new instance.
            try { CDateTime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }

            try { LMOperID = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }

            try { LMDateTime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
        }

        public int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        public string HolidayName
        {
            get { return _holidayname; }
            set { _holidayname = value; }
        }
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }
        public int StMonth
        {
            get { return _stmonth; }
            set { _stmonth = value; }
        }
        public int StDay
        {
            get { return _stday; }
            set { _stday = value; }
        }
        public int StTime
        {
            get { return _sttime; }
            set { _sttime = value; }
        }
        public int EndMonth
        {
            get { return _endmonth; }
            set { _endmonth = value; }
        }
        public int EndDay
        {
            get { return _endday; }
            set { _endday = value; }
        }
        public int EndTime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        public int COperID
        {
            get { return _coperid; }
            set { _coperid = value; }
        }
        public DateTime CDateTime
        {
            get { return _cdatetime; }
            set { _cdatetime = value; }
        }
        public int LMOperID
        {
            get { return _lmoperid; }
            set { _lmoperid = value; }
        }
        public DateTime LMDateTime
        {
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
        }
    }
}
