/*
 * Holds one main-controller row of eight columns, built from a Hashtable, from an IDataReader's
 * current row, or from each row of a DataTable via GetList. All three routes meet in
 * ConvertEntity, which copies the columns it recognises into the private fields behind the virtual
 * properties and skips any value that fails to convert.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AC.Entity
{
	[Serializable]	
	public class Elev_MainCtrl
	{
		/// <summary>
		/// 无参数的构造函数
		/// </summary>
		public Elev_MainCtrl(){} 

		/// <summary>
		/// 带HASHTABEL的构造函数
		/// </summary>
		/// <param name="dr"></param>
		public Elev_MainCtrl(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// 带DataReader的构造函数
		/// </summary>
        /// <param name="dr"></param>
		public Elev_MainCtrl(IDataReader dr)
		{
            // The reader must already be on a row. A repeated column name makes Hashtable.Add
            // throw ArgumentException.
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
        public static IList<Elev_MainCtrl> GetList(DataTable dt)
        {
            IList<Elev_MainCtrl> lists = new List<Elev_MainCtrl>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                // Keys are the DataTable column names. The Hashtable is case-sensitive, so they
                // must match the names used in ConvertEntity exactly.
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);

                }
            
                lists.Add(new Elev_MainCtrl(ht));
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
            // MainCtrlNo is cast, not converted, so a numeric or DBNull column value leaves it
            // null. Each try swallows its own failure and leaves the field as it was.
            try{_mainctrlno =(string)dr["MainCtrlNo"]; } catch{}
		    try{_deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); } catch{}
		    // Address goes through ToString and Convert.ToInt32, so an int 7 and a string "7" both
		    // give 7. An empty string from DBNull, or "7.5", throws and is ignored, leaving the
		    // field unchanged.
		    try{_address = Convert.ToInt32(dr["Address"].ToString()); } catch{}
		    try{_remark =(string)dr["Remark"]; } catch{}
		    try{_coperid = Convert.ToInt32(dr["COperID"].ToString()); } catch{}
		    try{_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); } catch{}
		    try{_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); } catch{}
		    try{_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); } catch{}
		    #endregion
		}
		
		#region Property Model
		private  string _mainctrlno;
		private  int _deviceid;
		private  int _address;
		private  string _remark;
		private  int _coperid;
		private  DateTime _cdatetime;
		private  int _lmoperid;
		private  DateTime _lmdatetime;
		public virtual string MainCtrlNo
		{
			get{ return _mainctrlno; }
			set{ _mainctrlno = value; }
		}  
        /// <summary>
        /// 设备ID
        /// </summary>		
		public virtual int DeviceID
		{
			get{ return _deviceid; }
			set{ _deviceid = value; }
		}  
        /// <summary>
        /// RS485地址(0-99)
        /// </summary>		
		public virtual int Address
		{
			// Any int is stored; the range in the summary is not applied by this setter.
			get{ return _address; }
			set{ _address = value; }
		}  
        /// <summary>
        /// 备注
        /// </summary>		
		public virtual string Remark
		{
			get{ return _remark; }
			set{ _remark = value; }
		}  
        /// <summary>
        /// 创建者
        /// </summary>		
		public virtual int COperID
		{
			get{ return _coperid; }
			set{ _coperid = value; }
		}  
        /// <summary>
        /// 创建时间
        /// </summary>		
		public virtual DateTime CDateTime
		{
			get{ return _cdatetime; }
			set{ _cdatetime = value; }
		}  
        /// <summary>
        /// 修改者
        /// </summary>		
		public virtual int LMOperID
		{
			get{ return _lmoperid; }
			set{ _lmoperid = value; }
		}  
        /// <summary>
        /// 修改时间
        /// </summary>		
		public virtual DateTime LMDateTime
		{
			get{ return _lmdatetime; }
			set{ _lmdatetime = value; }
		}
        #endregion
	}
}
