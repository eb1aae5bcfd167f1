/*
 * Holds one reason record with its text, a remark, and creator and last-modifier IDs and times. It
 * is built from a Hashtable, from an IDataReader's current row, or from each DataTable row. The
 * reader and table paths first copy columns into a Hashtable keyed by column name before
 * ConvertEntity maps them. Each column is converted in its own try block, so one bad column leaves
 * only its own field at the prior value.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    /// <summary>
    ///多出账的原因：Park_OutRemark对象
    /// </summary>
    [Serializable]
    public class Park_OutRemark
    {
        // 注释：字段属性

        private int _outremid;
        private String _outremark;
        private String _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        /// <summary>
        /// Like the other fields, the last-modifier fields stay at their defaults when absent from
        /// the source row.
        /// </summary>
        private DateTime _lmdatetime;

     

        /// <summary>
        ///构造函数
        /// </summary>
        public Park_OutRemark()
        {
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">HashTable的参数</param>
        public Park_OutRemark(Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        ///构造函数（注释:初始化这个对象的属性）
        /// </summary>
        /// <param name="dr">SqlDataReader的参数</param>
        public Park_OutRemark(IDataReader dr)
        {
            // Copies the current row only, so Read() must have returned true. Duplicate column
            // names make Add throw here.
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
        public static IList<Park_OutRemark> GetList(DataTable dt)
        {
            IList<Park_OutRemark> EntyList = new List<Park_OutRemark>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                foreach (DataColumn dr in dt.Columns)
                {
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }

                EntyList.Add(new Park_OutRemark(ht));
            }

            return EntyList;
        }

        ///注释：实体转换函数
        public void ConvertEntity(Hashtable dr)
        {
            // Numeric columns go through ToString and Convert.ToInt32. A missing key (null) or a
            // DBNull ("") throws, and the field keeps its value; "5" becomes 5.
            try
            {
                _outremid =(int)Convert.ToInt32(dr["OutRemID"].ToString());
            }
            catch
            {
            }
            try {
                // A direct cast rather than ToString. A missing key casts null to null. A DBNull
                // throws InvalidCastException and leaves the field null. A non-string value such
                // as a boxed int also throws instead of being converted.
                _outremark = (string)(dr["OutRemark"]);
            }
            catch
            {
            }
            try {
                _remark = (string)(dr["Remark"]);
            }
            catch
            {
            }
            try
            {
                _coperid =(int)Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                // Parsed from the value's string form using the current culture. An empty or NULL
                // value throws and leaves DateTime.MinValue on a new object.
                _cdatetime =Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmoperid =(int)Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime =Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }
        }

        #region Get Set  方法

        public virtual int OutRemID
        {
            get { return _outremid; }
            set { _outremid = value; }
        }

        public virtual String OutRemark
        {
            get { return _outremark; }
            set { _outremark = value; }
        }

        public virtual String Remark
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
