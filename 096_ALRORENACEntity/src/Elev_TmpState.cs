/*
 * Holds one row of thirty-eight columns: a start and end date, six numbered groups each made of a
 * start DateTime, an end DateTime and two strings, plus audit, device, address and board values.
 * It is built from a Hashtable, the current row of an IDataReader, or each row of a DataTable
 * through GetList. Every route copies the row into a Hashtable and calls ConvertEntity, which
 * ignores any column it cannot convert. The FullName field is never filled from the row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AC.Entity
{
	[Serializable]	
	public class Elev_TmpState
	{
		/// <summary>
		/// FullName is a public field, not a virtual property, and neither the constructors nor
		/// ConvertEntity set it. It stays "" until the caller assigns it.
		/// </summary>
		public string FullName ="";

		/// <summary>
		/// 无参数的构造函数
		/// </summary>
		public Elev_TmpState(){} 

		/// <summary>
		/// 带HASHTABEL的构造函数
		/// </summary>
		/// <param name="dr"></param>
		public Elev_TmpState(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// 带DataReader的构造函数
		/// </summary>
        /// <param name="dr"></param>
		public Elev_TmpState(IDataReader dr)
		{
            // Only the reader's current row is copied, so Read() must have returned true first.
            // Two columns with the same name make Hashtable.Add throw ArgumentException.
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
        public static IList<Elev_TmpState> GetList(DataTable dt)
        {
            IList<Elev_TmpState> lists = new List<Elev_TmpState>();

            // Produces one entity per row in row order, and an empty table yields an empty list. A
            // column the entity does not map is copied into the Hashtable but then ignored by
            // ConvertEntity.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);

                }
            
                lists.Add(new Elev_TmpState(ht));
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
            // There are thirty-eight independent try blocks, and each failure leaves only its own
            // field unchanged. A row lacking, say, the Start6 column still fills every other
            // field, and the order of the assignments has no effect on the result.
            try{_autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch{}
		    try{_controllerno =(string)dr["ControllerNo"]; } catch{}
		    // Dates go through ToString and back with the current culture, so a value of
		    // 14:05:30.250 comes back without its milliseconds. A DBNull gives "", which fails to
		    // parse and leaves DateTime.MinValue on a new object.
		    try{_startdate = Convert.ToDateTime(dr["StartDate"].ToString()); } catch{}
		    try{_enddate = Convert.ToDateTime(dr["EndDate"].ToString()); } catch{}
		    // If a group's column holds a time-only value whose string is like "08:30:00",
		    // Convert.ToDateTime gives that time on the current date. The date part of Start1 to
		    // End6 then depends on when the row was loaded.
		    try{_start1 = Convert.ToDateTime(dr["Start1"].ToString()); } catch{}
		    try{_end1 = Convert.ToDateTime(dr["End1"].ToString()); } catch{}
		    // The two strings of each group are cast directly, so a DBNull column leaves them null
		    // rather than "". Callers comparing these states should allow for null.
		    try{_state21 =(string)dr["State21"]; } catch{}
		    try{_state1 =(string)dr["State1"]; } catch{}
		    try{_start2 = Convert.ToDateTime(dr["Start2"].ToString()); } catch{}
		    try{_end2 = Convert.ToDateTime(dr["End2"].ToString()); } catch{}
		    try{_state2 =(string)dr["State2"]; } catch{}
		    try{_state22 =(string)dr["State22"]; } catch{}
		    try{_start3 = Convert.ToDateTime(dr["Start3"].ToString()); } catch{}
		    try{_end3 = Convert.ToDateTime(dr["End3"].ToString()); } catch{}
		    try{_state3 =(string)dr["State3"]; } catch{}
		    try{_state23 =(string)dr["State23"]; } catch{}
		    try{_start4 = Convert.ToDateTime(dr["Start4"].ToString()); } catch{}
		    try{_end4 = Convert.ToDateTime(dr["End4"].ToString()); } catch{}
		    try{_state4 =(string)dr["State4"]; } catch{}
		    try{_state24 =(string)dr["State24"]; } catch{}
		    try{_start5 = Convert.ToDateTime(dr["Start5"].ToString()); } catch{}
		    try{_end5 = Convert.ToDateTime(dr["End5"].ToString()); } catch{}
		    try{_state5 =(string)dr["State5"]; } catch{}
		    try{_state25 =(string)dr["State25"]; } catch{}
		    try{_start6 = Convert.ToDateTime(dr["Start6"].ToString()); } catch{}
		    try{_end6 = Convert.ToDateTime(dr["End6"].ToString()); } catch{}
		    try{_state6 =(string)dr["State6"]; } catch{}
		    try{_state26 =(string)dr["State26"]; } catch{}
		    try{_remark =(string)dr["Remark"]; } catch{}
		    try{_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); } catch{}
		    try{_coperid = Convert.ToInt32(dr["COperID"].ToString()); } catch{}
		    try{_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); } catch{}
		    try{_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); } catch{}
		    try{_workstationno =(string)dr["WorkStationNo"]; } catch{}
		    // DeviceID, Address and CellID accept any value whose string is an integer, such as a
		    // byte 3 or a string "3". The ranges in their summaries are not checked here or in the
		    // setters.
		    try{_deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); } catch{}
		    try{_address = Convert.ToInt32(dr["Address"].ToString()); } catch{}
		    try{_cellid = Convert.ToInt32(dr["CellID"].ToString()); } catch{}
		    try{_mainctrlno =(string)dr["MainCtrlNo"]; } catch{}
		    #endregion
		}
		
		#region Property Model
		/// <summary>
		/// Fields mirror the mapped columns one to one. Nothing here keeps StartDate before EndDate
		/// or each Start before its End, so that ordering is up to whoever writes the values.
		/// </summary>
		private  int _autoid;
		private  string _controllerno;
		private  DateTime _startdate;
		private  DateTime _enddate;
		private  DateTime _start1;
		private  DateTime _end1;
		private  string _state21;
		private  string _state1;
		private  DateTime _start2;
		private  DateTime _end2;
		private  string _state2;
		private  string _state22;
		private  DateTime _start3;
		private  DateTime _end3;
		private  string _state3;
		private  string _state23;
		private  DateTime _start4;
		private  DateTime _end4;
		private  string _state4;
		private  string _state24;
		private  DateTime _start5;
		private  DateTime _end5;
		private  string _state5;
		private  string _state25;
		private  DateTime _start6;
		private  DateTime _end6;
		private  string _state6;
		private  string _state26;
		private  string _remark;
		private  DateTime _cdatetime;
		private  int _coperid;
		private  int _lmoperid;
		private  DateTime _lmdatetime;
		private  string _workstationno;
		private  int _deviceid;
		private  int _address;
		private  int _cellid;
		private  string _mainctrlno;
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
        /// 启动时间
        /// </summary>		
		public virtual DateTime StartDate
		{
			// StartDate and EndDate are separate from the six group times but are converted the
			// same way, so they share the same culture and sub-second behaviour.
			get{ return _startdate; }
			set{ _startdate = value; }
		}  
        /// <summary>
        /// 结束时间
        /// </summary>		
		public virtual DateTime EndDate
		{
			get{ return _enddate; }
			set{ _enddate = value; }
		}  
        /// <summary>
        /// 第1时段起始
        /// </summary>		
		public virtual DateTime Start1
		{
			// Start1 and End1, with State1 and State21, form the first of six parallel groups. The
			// other five follow the same pattern with suffixes 2 to 6 and 22 to 26.
			get{ return _start1; }
			set{ _start1 = value; }
		}  
        /// <summary>
        /// 第1时段结束
        /// </summary>		
		public virtual DateTime End1
		{
			get{ return _end1; }
			set{ _end1 = value; }
		}  
        /// <summary>
        /// #1状态
        /// </summary>		
		public virtual string State21
		{
			get{ return _state21; }
			set{ _state21 = value; }
		}  
        /// <summary>
        /// #1状态
        /// </summary>		
		public virtual string State1
		{
			get{ return _state1; }
			set{ _state1 = value; }
		}  
        /// <summary>
        /// 第2时段起始
        /// </summary>		
		public virtual DateTime Start2
		{
			get{ return _start2; }
			set{ _start2 = value; }
		}  
        /// <summary>
        /// 第2时段结束
        /// </summary>		
		public virtual DateTime End2
		{
			get{ return _end2; }
			set{ _end2 = value; }
		}  
        /// <summary>
        /// #2状态
        /// </summary>		
		public virtual string State2
		{
			get{ return _state2; }
			set{ _state2 = value; }
		}  
        /// <summary>
        /// #2状态
        /// </summary>		
		public virtual string State22
		{
			get{ return _state22; }
			set{ _state22 = value; }
		}  
        /// <summary>
        /// 第3时段起始
        /// </summary>		
		public virtual DateTime Start3
		{
			get{ return _start3; }
			set{ _start3 = value; }
		}  
        /// <summary>
        /// 第3时段结束
        /// </summary>		
		public virtual DateTime End3
		{
			get{ return _end3; }
			set{ _end3 = value; }
		}  
        /// <summary>
        /// #3状态
        /// </summary>		
		public virtual string State3
		{
			get{ return _state3; }
			set{ _state3 = value; }
		}  
        /// <summary>
        /// #3状态
        /// </summary>		
		public virtual string State23
		{
			get{ return _state23; }
			set{ _state23 = value; }
		}  
        /// <summary>
        /// 第4时段起始
        /// </summary>		
		public virtual DateTime Start4
		{
			get{ return _start4; }
			set{ _start4 = value; }
		}  
        /// <summary>
        /// 第4时段结束
        /// </summary>		
		public virtual DateTime End4
		{
			get{ return _end4; }
			set{ _end4 = value; }
		}  
        /// <summary>
        /// #4状态
        /// </summary>		
		public virtual string State4
		{
			get{ return _state4; }
			set{ _state4 = value; }
		}  
        /// <summary>
        /// #4状态
        /// </summary>		
		public virtual string State24
		{
			get{ return _state24; }
			set{ _state24 = value; }
		}  
        /// <summary>
        /// 第5时段起始
        /// </summary>		
		public virtual DateTime Start5
		{
			get{ return _start5; }
			set{ _start5 = value; }
		}  
        /// <summary>
        /// 第5时段结束
        /// </summary>		
		public virtual DateTime End5
		{
			get{ return _end5; }
			set{ _end5 = value; }
		}  
        /// <summary>
        /// #5状态
        /// </summary>		
		public virtual string State5
		{
			get{ return _state5; }
			set{ _state5 = value; }
		}  
        /// <summary>
        /// #5状态
        /// </summary>		
		public virtual string State25
		{
			get{ return _state25; }
			set{ _state25 = value; }
		}  
        /// <summary>
        /// 第6时段起始
        /// </summary>		
		public virtual DateTime Start6
		{
			get{ return _start6; }
			set{ _start6 = value; }
		}  
        /// <summary>
        /// 第6时段结束
        /// </summary>		
		public virtual DateTime End6
		{
			get{ return _end6; }
			set{ _end6 = value; }
		}  
        /// <summary>
        /// #6状态
        /// </summary>		
		public virtual string State6
		{
			get{ return _state6; }
			set{ _state6 = value; }
		}  
        /// <summary>
        /// #6状态
        /// </summary>		
		public virtual string State26
		{
			get{ return _state26; }
			set{ _state26 = value; }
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
        /// 创建时间
        /// </summary>		
		public virtual DateTime CDateTime
		{
			get{ return _cdatetime; }
			set{ _cdatetime = value; }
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
			// COperID, CDateTime, LMOperID and LMDateTime are only carried through. Nothing in
			// this class updates them when other properties change.
			get{ return _lmdatetime; }
			set{ _lmdatetime = value; }
		}  
        /// <summary>
        /// PID编号
        /// </summary>		
		public virtual string WorkStationNo
		{
			get{ return _workstationno; }
			set{ _workstationno = value; }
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
			// Stores any int; the 0-99 range in the summary is not enforced.
			get{ return _address; }
			set{ _address = value; }
		}  
        /// <summary>
        /// 显示板号(0-15)
        /// </summary>		
		public virtual int CellID
		{
			// Any int is kept, including values outside the summary's board range.
			get{ return _cellid; }
			set{ _cellid = value; }
		}  
        /// <summary>
        /// MainCtrlNo
        /// </summary>		
		public virtual string MainCtrlNo
		{
			// Filled only when the MainCtrlNo column already holds a string; otherwise it stays
			// null.
			get{ return _mainctrlno; }
			set{ _mainctrlno = value; }
		}
        #endregion
	}
}
