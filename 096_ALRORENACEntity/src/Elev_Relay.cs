/*
 * Holds one relay-to-floor row of five columns, built from a Hashtable, from an IDataReader's
 * current row, or from each DataTable row via GetList, all of which feed ConvertEntity. Unlike the
 * other entities shown, it carries no creator or modifier columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AC.Entity
{
	[Serializable]	
	public class Elev_Relay
	{
		/// <summary>
		/// 无参数的构造函数
		/// </summary>
		public Elev_Relay(){} 

		/// <summary>
		/// 带HASHTABEL的构造函数
		/// </summary>
		/// <param name="dr"></param>
		public Elev_Relay(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// 带DataReader的构造函数
		/// </summary>
        /// <param name="dr"></param>
		public Elev_Relay(IDataReader dr)
		{
            // The reader must already be on a row; a duplicate column name makes Hashtable.Add
            // throw.
            Hashtable ht = new Hashtable();

            for (int i = 0; i < dr.FieldCount;i++ )
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
		}

        /// <summary>
        /// 将datatable转成IList集合
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Elev_Relay> GetList(DataTable dt)
        {
            IList<Elev_Relay> lists = new List<Elev_Relay>();

            // Returns one entity per row in table order, and an empty list for an empty table.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);

                }
            
                lists.Add(new Elev_Relay(ht));
            }
            return lists;
        }

		//根据dr实例化实体
        /// <summary>
        /// 根据dr实例化实体
        /// </summary>
        /// <param name="dr"></param>
		public void ConvertEntity(Hashtable dr)
		{

		    #region Model		
            // Each column is parsed in isolation. On a missing key, DBNull or bad text the
            // exception is swallowed and the field keeps its current value; for example, a FloorNo
            // of DBNull leaves 0 on a new object.
            try{_autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch{}
		    // ControllerNo must already be a string; any other type fails the cast and leaves the
		    // field null.
		    try{_controllerno =(string)dr["ControllerNo"]; } catch{}
		    try{_relayno = Convert.ToInt32(dr["RelayNo"].ToString()); } catch{}
		    try{_floorno = Convert.ToInt32(dr["FloorNo"].ToString()); } catch{}
		    try{_remark =(string)dr["Remark"]; } catch{}
		    #endregion
		}
		
		#region Property Model
		private  int _autoid;
		private  string _controllerno;
		private  int _relayno;
		private  int _floorno;
		private  string _remark;
        /// <summary>
		/// Auto
        /// </summary>		
		public virtual int AutoID
		{
			get{ return _autoid; }
			set{ _autoid = value; }
		}  
        /// <summary>
        /// 主机编号
        /// </summary>		
		public virtual string ControllerNo
		{
			get{ return _controllerno; }
			set{ _controllerno = value; }
		}  
        /// <summary>
        /// 中间继电器
        /// </summary>		
		public virtual int RelayNo
		{
			get{ return _relayno; }
			set{ _relayno = value; }
		}  
        /// <summary>
        /// 楼层号
        /// </summary>		
		public virtual int FloorNo
		{
			get{ return _floorno; }
			set{ _floorno = value; }
		}  
        /// <summary>
        /// 备注
        /// </summary>		
		public virtual string Remark
		{
			get{ return _remark; }
			set{ _remark = value; }
		}
        #endregion
	}
}
