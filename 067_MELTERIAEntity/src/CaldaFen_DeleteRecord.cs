/*
 * Holds a plate string and an integer type taken from one data row. The Hashtable constructor, the
 * IDataReader constructor and GetList all gather column-name/value pairs into a Hashtable and pass
 * it to ConvertEntity, which is the only place these fields are read from row data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;


namespace MELTERIA.Entity
{
	/// <summary>
	/// 定义 CaldaFen_DeleteRecord 数据记录实体类。
	/// </summary>
	[Serializable]
    public class CaldaFen_DeleteRecord
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public CaldaFen_DeleteRecord(){}

	    /// <summary>
	    /// 构造函数
	    /// </summary>
		/// <param name="dr">构造时填充的 Hashtable 对象。</param>
	    public CaldaFen_DeleteRecord(Hashtable dr)
	    {
	        ConvertEntity(dr);
	    }

	    /// <summary>
	    /// 构造函数
	    /// </summary>
	    /// <param name="dr">构造时填充的 IDataReader 对象。</param>
	    public CaldaFen_DeleteRecord(IDataReader dr)
	    {
	        // Copies only the reader's current row, so Read must already have moved it onto a row;
	        // two columns with the same name make Add throw here, outside ConvertEntity's guard.
	        Hashtable table=new Hashtable();
	        for(int i=0;i<dr.FieldCount;i++)
	        {
	            table.Add(dr.GetName(i),dr[i]);
	        }
	        ConvertEntity(table);
	    }
        #endregion


        #region 公用方法
        public static IList<CaldaFen_DeleteRecord> GetList(DataTable dt)
        {
            IList<CaldaFen_DeleteRecord> lists = new List<CaldaFen_DeleteRecord>();
            // Builds one entity per row, in table order; an empty table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hashtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hashtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lists.Add(new CaldaFen_DeleteRecord(hashtable));
            }
            return lists;
        }

        public void ConvertEntity(Hashtable dr)
        {
            // One guard covers both fields, so a missing Plate key skips Type too, while a DBNull
            // Type keeps Plate: {Plate: "A1", Type: DBNull} gives Plate "A1", Type 0.
            try
            {
                Plate = dr["Plate"].ToString();
                Type = Convert.ToInt32(dr["Type"]);
            }
            catch
            {}
        }
		#endregion
		#region 私有字段
        private string _plate;
        private int _type;
		#endregion

		#region 公共属性

        public string Plate //车辆牌照    
        {   
            get { return _plate; } 
            set { _plate = value; }
        }

        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
		#endregion
		
	}
}
