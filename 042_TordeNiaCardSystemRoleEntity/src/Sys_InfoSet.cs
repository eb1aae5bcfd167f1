/*
 * Stores one system setting as a SysType, ItemName and ItemValue triple with a long AutoID, and
 * builds it from a Hashtable, an IDataReader record or each DataTable row through ConvertEntity.
 */
using System;
namespace TordeNia.CardSystem.Role.Entity
{
	/// <summary>
	/// Sys_InfoSet:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Sys_InfoSet
	{
		public Sys_InfoSet()
		{}
		#region Model
		private long _autoid;
		private string _systype;
		private string _itemname;
		private string _itemvalue;
		/// <summary>
		/// 自增列标识
		/// </summary>
		public virtual long AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 系统信息参数类型
		/// </summary>
		public virtual string SysType
		{
			set{ _systype=value;}
			get{return _systype;}
		}
		/// <summary>
		/// 信息参数键名
		/// </summary>
		public virtual string ItemName
		{
			set{ _itemname=value;}
			get{return _itemname;}
		}
		/// <summary>
		/// 信息参数值(Json格式)
		/// </summary>
		public virtual string ItemValue
		{
			set{ _itemvalue=value;}
			get{return _itemvalue;}
		}
		#endregion Model

        #region Common method
        public Sys_InfoSet(System.Collections.Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        public Sys_InfoSet(System.Data.IDataReader dr)
        {
            // Only the current record is copied; duplicate column names make Hashtable.Add throw.
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        public static System.Collections.Generic.IList<Sys_InfoSet> GetList(System.Data.DataTable dt)
        {
            // One entry per row in row order; an empty table gives an empty list.
            System.Collections.Generic.IList<Sys_InfoSet> result = new System.Collections.Generic.List<Sys_InfoSet>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                result.Add(new Sys_InfoSet(ht));
            }

            return result;
        }

        /// <summary>
        /// Each field is cast in its own swallowed try block, so a failure only skips that field.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                // The cast needs a boxed long, as a bigint column gives; an int column boxes as
                // Int32, the unboxing throws, and AutoID stays 0.
                _autoid = (long)dr["AutoID"];
            }
            catch { }
            try
            {
                // A missing key casts to null without error, while DBNull throws and leaves the
                // field unchanged.
                _systype = (string)dr["SysType"];
            }
            catch { }
            try
            {
                _itemname = (string)dr["ItemName"];
            }
            catch { }
            try
            {
                _itemvalue = (string)dr["ItemValue"];
            }
            catch { }
        }
        #endregion Common method
    }
}
