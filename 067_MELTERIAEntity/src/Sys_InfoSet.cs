/*
 * Holds one setting row (AutoID, SysType, ItemName, ItemValue), filled from a Hashtable, from the
 * current row of an IDataReader, or from each row of a DataTable through GetList. All three paths
 * route through ConvertEntity. There, a field whose key is missing or whose boxed value has the
 * wrong runtime type keeps its default, and the remaining fields are still converted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 定义 Sys_InfoSet 数据记录实体类。
    /// </summary>
    [Serializable]
    public class Sys_InfoSet
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
		public Sys_InfoSet(){}

	    /// <summary>
	    /// 构造函数
	    /// </summary>
		/// <param name="dr">构造时填充的 Hashtable 对象。</param>
        public Sys_InfoSet(Hashtable dr)
	    {
	        ConvertEntity(dr);
	    }

	    /// <summary>
	    /// 构造函数
	    /// </summary>
	    /// <param name="dr">构造时填充的 IDataReader 对象。</param>
        public Sys_InfoSet(IDataReader dr)
	    {
	        // Copies the current row by column name, so Read must be called first; duplicate
	        // column names make Add throw.
	        Hashtable table=new Hashtable();
	        for(int i=0;i<dr.FieldCount;i++)
	        {
	            table.Add(dr.GetName(i),dr[i]);
	        }
	        ConvertEntity(table);
	    }
        #endregion

        #region 公用方法
        public static IList<Sys_InfoSet> GetList(DataTable dt)
        {
            IList<Sys_InfoSet> lists = new List<Sys_InfoSet>();
            // DataTable column names are unique, so Add here never meets a duplicate key; one
            // entity is made per row, in order.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hashtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hashtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lists.Add(new Sys_InfoSet(hashtable));
            }
            return lists;
        }

        public void ConvertEntity(Hashtable dr)
        {
            // Each field has its own guard, so one bad column does not stop the others. This cast
            // is an unbox and needs a boxed Int64 exactly: an Int32 column or a missing key
            // throws, and AutoID stays 0.
            try
            {
                _autoid = (long)dr["AutoID"];
            }
            catch
            {
            }
            try
            {
                // A DBNull value fails this cast and leaves the field null, while a missing key
                // reads as null and simply assigns null.
                _systype = (string)dr["SysType"];
            }
            catch
            {
            }
            try
            {
                _itemname = (string)dr["ItemName"];
            }
            catch
            {
            }
            try
            {
                _itemvalue = (string)dr["ItemValue"];
            }
            catch
            {
            }
        }
        #endregion
		#region 私有字段
		/// <summary>
		/// Defaults (0 and null) remain whenever the matching column is absent or fails its cast.
		/// </summary>
		private long _autoid;
		private string _systype;
		private string _itemname;
		private string _itemvalue;
		#endregion

		#region 公共属性

        /// <summary>
        /// 自增
        /// </summary>
        public virtual long AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 信息分类
        /// </summary>
        public virtual string SysType
        {
            get { return _systype; }
            set { _systype = value; }
        }

        /// <summary>
        /// 项目名称
        /// </summary>
        public virtual string ItemName
        {
            get { return _itemname; }
            set { _itemname = value; }
        }

        /// <summary>
        /// 项目值
        /// </summary>
        public virtual string ItemValue
        {
            get { return _itemvalue; }
            set { _itemvalue = value; }
        }

        #endregion
    }
}
