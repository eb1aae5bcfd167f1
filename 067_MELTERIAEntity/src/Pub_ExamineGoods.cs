/*
 * Maps one database row onto a goods-check record: a key, an audio number, a name, a warning count
 * and a remark. A row comes in as a Hashtable, as the current row of an IDataReader, or as every
 * row of a DataTable. The last two copy columns into a Hashtable keyed by exact column name, and
 * all three end in ConvertEntity. ConvertEntity sets each field in its own try block and leaves a
 * field at its current value when the column is missing or won't convert.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;

#endregion

namespace MELTERIA.Entity
{
    [Serializable]
    public class Pub_ExamineGoods
    {
        #region Constructor

        public Pub_ExamineGoods() { }

        public Pub_ExamineGoods(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the reader's current row. A duplicated column name makes Hashtable.Add throw,
        /// and the exception is not caught.
        /// </summary>
        public Pub_ExamineGoods(IDataReader dr)
        {
            var dictionary = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                dictionary.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(dictionary);
        }

        /// <summary>
        /// An empty table yields an empty list, not null.
        /// </summary>
        public static IList<Pub_ExamineGoods> GetList(DataTable dt)
        {
            IList<Pub_ExamineGoods> list = new List<Pub_ExamineGoods>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var dictionary = new System.Collections.Hashtable();
                foreach (DataColumn colum in dt.Columns)
                {
                    dictionary.Add(colum.ColumnName, dt.Rows[i][colum.ColumnName]);
                }
                list.Add(new Pub_ExamineGoods(dictionary));
            }
            return list;
        }

        public void ConvertEntity(System.Collections.Hashtable dr)
        {

            // A NULL AutoID becomes an empty string through DBNull.ToString, fails Convert.ToInt32
            // and leaves the field at 0.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }

            // Text fields go through ToString, so a NULL column stores an empty string while a
            // missing key leaves the field null.
            try { _audiono = dr["AudioNo"].ToString(); }
            catch { }

            try { _fullname = dr["FullName"].ToString(); }
            catch { }

            // Convert.ToInt32 on text rejects decimals: a numeric column holding 5.0 gives "5.0",
            // fails, and leaves the count at 0.
            try { _goodsnumber = Convert.ToInt32(dr["GoodsNumber"].ToString()); }
            catch { }

            try { _remark = dr["Remark"].ToString(); }
            catch { }

        }

        #endregion Constructor

        #region Private variables and properties

        private Int32 _autoid;  //主键
        private String _audiono;  //语音编号
        private String _fullname;  //名称
        private Int32 _goodsnumber;  //预警数量
        private String _remark;  //备注
        public virtual Int32 AutoID { get { return _autoid; } set { _autoid = value; } }
        public virtual String AudioNo { get { return _audiono; } set { _audiono = value; } }
        public virtual String FullName { get { return _fullname; } set { _fullname = value; } }
        public virtual Int32 GoodsNumber { get { return _goodsnumber; } set { _goodsnumber = value; } }
        public virtual String Remark { get { return _remark; } set { _remark = value; } }

        #endregion Private variables and properties
    }
}
