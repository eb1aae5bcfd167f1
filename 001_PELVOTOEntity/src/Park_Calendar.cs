/*
 * Holds one row of a calendar table as five integers and builds it three ways: from a Hashtable,
 * from the current row of an IDataReader, or, through GetList, from every row of a DataTable. The
 * reader and table paths first copy each column into a Hashtable keyed by column name and then
 * hand it to ConvertEntity, so all three paths share one conversion. A column that is missing or
 * cannot be parsed leaves its field at the value it already had, which is 0 on a fresh object.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
    ///日历表：Park_Calendar对象
    /// </summary>
    [Serializable]
    public class Park_Calendar
    {
        // 注释：字段属性

        private int _autoid;
        private int _year;
        private int _month;
        private int _day;
        private int _daytype;

     

        /// <summary>
        ///构造函数
        /// </summary>
        public Park_Calendar()
        {
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">HashTable的参数</param>
        public Park_Calendar(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">SqlDataReader的参数</param>
        public Park_Calendar(IDataReader dr)
        {
            // Only the reader's current row is copied, so Read() must have returned true first.
            // Hashtable keys compare case-sensitively, so column names must match the keys
            // ConvertEntity looks up. A result with two columns of the same name makes Add throw
            // here, outside any catch.
            Hashtable ht = new Hashtable();

            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }

            this.ConvertEntity(ht);
        }

        /// <summary>
        /// 注释:根据DataTable初始化对象列表
        /// </summary>
        /// <param name="dt">DataTable的参数</param>
        public static IList<Park_Calendar> GetList(DataTable dt)
        {
            IList<Park_Calendar> EntyList = new List<Park_Calendar>();

            // An empty table yields an empty list, not null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                foreach (DataColumn dr in dt.Columns)
                {
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }

                EntyList.Add(new Park_Calendar(ht));
            }

            return EntyList;
        }

        ///注释：实体转换函数
        public void ConvertEntity(Hashtable dr)
        {
            // Each field has its own try block. A missing key gives null and ToString throws; a
            // DBNull gives "" and Convert.ToInt32 throws. Either way only that field is skipped:
            // Month "12" becomes 12 while a NULL Day stays 0.
            try
            {
                _autoid =(int)Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _year =(int)Convert.ToInt32(dr["Year"].ToString());
            }
            catch
            {
            }
            try
            {
                _month =(int)Convert.ToInt32(dr["Month"].ToString());
            }
            catch
            {
            }
            try
            {
                _day =(int)Convert.ToInt32(dr["Day"].ToString());
            }
            catch
            {
            }
            try
            {
                _daytype =(int)Convert.ToInt32(dr["DayType"].ToString());
            }
            catch
            {
            }
        }

        #region Get Set  方法

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        public virtual int Year
        {
            get { return _year; }
            set { _year = value; }
        }

        public virtual int Month
        {
            get { return _month; }
            set { _month = value; }
        }

        public virtual int Day
        {
            get { return _day; }
            set { _day = value; }
        }

        public virtual int DayType
        {
            get { return _daytype; }
            set { _daytype = value; }
        }

        #endregion
    }
}
