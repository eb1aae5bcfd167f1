/*
 * Builds a charge-period detail record from a Hashtable, from the current IDataReader record, or
 * from each row of a DataTable, all through ConvertEntity. The reader and table paths first copy
 * the columns into a Hashtable keyed by name. ConvertEntity then parses each value from its text
 * form and silently skips any value that is missing or invalid, leaving that field at its default.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 收费时段明细表
	/// </summary>
	[Serializable]
	public class Park_ChargePeriodD
	{
		#region Model
		private int _autoid;
		private int _chargeperiodid;
		private DateTime _sttime;
		private DateTime _endtime;
		private int _secttime;
		private int _sectcharge;
		#endregion Model

		#region 构造函数和转换
		public Park_ChargePeriodD()
		{
		}
		public Park_ChargePeriodD(Hashtable dr)
		{
		 	ConvertEntity(dr);
		}
        /// <summary>
        /// Needs a record that has already been read. Two columns with the same name make
        /// Hashtable.Add throw ArgumentException.
        /// </summary>
        public Park_ChargePeriodD(IDataReader dr)
		{
		 	Hashtable ht=new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht); 
		}
		/// <summary>
		/// 将datatable转换为List
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static IList<Park_ChargePeriodD> GetList(DataTable dt)
		{
			IList<Park_ChargePeriodD> lst = new List<Park_ChargePeriodD>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dr in dt.Columns)
				{
					ht.Add(dr.ColumnName,dt.Rows[i][dr.ColumnName]);
				}
				lst.Add(new Park_ChargePeriodD(ht));
			}
		    return lst;
		}
		#endregion 构造函数

		#region 从hashtable中转换
		public void ConvertEntity(Hashtable dr)
		{
			try{_autoid=Convert.ToInt32(dr["AutoID"].ToString());}catch{}
			try{_chargeperiodid=Convert.ToInt32(dr["ChargePeriodID"].ToString());}catch{}
			// StTime and EndTime go through ToString and Convert.ToDateTime, both of which use the
			// current culture. A DBNull fails to parse and leaves DateTime.MinValue.
			try{_sttime=Convert.ToDateTime(dr["StTime"].ToString());}catch{}
			try{_endtime=Convert.ToDateTime(dr["EndTime"].ToString());}catch{}
			// A SectTime or SectCharge value such as 30 parses to 30. A decimal text such as 2.5
			// makes Convert.ToInt32 throw FormatException, so the value is skipped and the field
			// stays 0.
			try{_secttime=Convert.ToInt32(dr["SectTime"].ToString());}catch{}
			try{_sectcharge=Convert.ToInt32(dr["SectCharge"].ToString());}catch{}
		}
		#endregion 从hashtable中转换

		#region Public Properties
		///<summary>
		///自动编号
		///</summary>
		public virtual int AutoID
		{
			get{ return _autoid; }
			set{ _autoid = value; }
		}
		/// <summary>
		/// 编号
		/// </summary>
		public virtual int ChargePeriodID
		{
			get{ return _chargeperiodid; }
			set{ _chargeperiodid = value; }
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public virtual DateTime StTime
		{
			get{ return _sttime; }
			set{ _sttime = value; }
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public virtual DateTime EndTime
		{
			get{ return _endtime; }
			set{ _endtime = value; }
		}
		/// <summary>
		/// 免费时间
		/// </summary>
		public virtual int SectTime
		{
			get{ return _secttime; }
			set{ _secttime = value; }
		}
		/// <summary>
		/// 金额
		/// </summary>
		public virtual int SectCharge
		{
			get{ return _sectcharge; }
			set{ _sectcharge = value; }
		}
		
		#endregion Public Properties


	}
}
