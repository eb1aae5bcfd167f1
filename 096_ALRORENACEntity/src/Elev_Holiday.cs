/*
 * Holds one holiday row of fourteen columns, built from a Hashtable, from the current row of an
 * IDataReader, or from every row of a DataTable through GetList. The reader and table routes copy
 * each row into a Hashtable keyed by column name. All routes therefore end in ConvertEntity, which
 * fills the private fields behind the virtual properties and leaves any field whose value will not
 * convert unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ALROREN.AC.Entity
{
	[Serializable]	
	public class Elev_Holiday
	{
		/// <summary>
		/// 无参数的构造函数
		/// </summary>
		public Elev_Holiday(){} 

		/// <summary>
		/// 带HASHTABEL的构造函数
		/// </summary>
		/// <param name="dr"></param>
		public Elev_Holiday(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		
		/// <summary>
		/// 带DataReader的构造函数
		/// </summary>
        /// <param name="dr"></param>
		public Elev_Holiday(IDataReader dr)
		{
            // Only the current row is copied, so Read() must already have returned true. A
            // repeated column name makes Hashtable.Add throw ArgumentException.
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
        public static IList<Elev_Holiday> GetList(DataTable dt)
        {
            IList<Elev_Holiday> lists = new List<Elev_Holiday>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();

                // Keys keep the column names as written, and the Hashtable matches them
                // case-sensitively, so a column named "autoid" would not fill AutoID.
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);

                }
            
                lists.Add(new Elev_Holiday(ht));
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
            // Each column has its own try, so one bad value does not stop the rest, and a failure
            // leaves the field as it was (the type default on a new object). For example, an int 5
            // becomes "5" and then 5. A missing key gives null and NullReferenceException, DBNull
            // gives "" and FormatException, and "3000000000" overflows; each of these leaves
            // _autoid at 0.
            try{_autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch{}
		    try{_levelno = Convert.ToInt32(dr["LevelNo"].ToString()); } catch{}
		    // Strings are cast, not converted, so a DBNull or non-string value fails the cast and
		    // leaves the field null.
		    try{_holidayname =(string)dr["HolidayName"]; } catch{}
		    try{_stmonth = Convert.ToInt32(dr["StMonth"].ToString()); } catch{}
		    try{_stday = Convert.ToInt32(dr["StDay"].ToString()); } catch{}
		    // DateTime values round-trip through their current-culture string, which drops
		    // fractional seconds. A time-only string such as "08:30:00" parses to that time on the
		    // current date.
		    try{_sttime = Convert.ToDateTime(dr["StTime"].ToString()); } catch{}
		    try{_endmonth = Convert.ToInt32(dr["EndMonth"].ToString()); } catch{}
		    try{_endday = Convert.ToInt32(dr["EndDay"].ToString()); } catch{}
		    try{_endtime = Convert.ToDateTime(dr["EndTime"].ToString()); } catch{}
		    try{_remark =(string)dr["Remark"]; } catch{}
		    try{_coperid = Convert.ToInt32(dr["COperID"].ToString()); } catch{}
		    try{_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); } catch{}
		    try{_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); } catch{}
		    try{_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); } catch{}
		    #endregion
		}
		
		#region Property Model
		private  int _autoid;
		private  int _levelno;
		private  string _holidayname;
		private  int _stmonth;
		private  int _stday;
		private  DateTime _sttime;
		private  int _endmonth;
		private  int _endday;
		private  DateTime _endtime;
		private  string _remark;
		private  int _coperid;
		private  DateTime _cdatetime;
		private  int _lmoperid;
		private  DateTime _lmdatetime;
        /// <summary>
		/// Auto
        /// </summary>		
		public virtual int AutoID
		{
			get{ return _autoid; }
			set{ _autoid = value; }
		}  
        /// <summary>
        /// 楼层号
        /// </summary>		
		public virtual int LevelNo
		{
			get{ return _levelno; }
			set{ _levelno = value; }
		}  
        /// <summary>
        /// 描述
        /// </summary>		
		public virtual string HolidayName
		{
			get{ return _holidayname; }
			set{ _holidayname = value; }
		}  
        /// <summary>
        /// 开始月
        /// </summary>		
		public virtual int StMonth
		{
			// The setter stores any int, so month and day are not range-checked here. An
			// unconverted column leaves 0.
			get{ return _stmonth; }
			set{ _stmonth = value; }
		}  
        /// <summary>
        /// 开始日
        /// </summary>		
		public virtual int StDay
		{
			get{ return _stday; }
			set{ _stday = value; }
		}  
        /// <summary>
        /// 起始时间
        /// </summary>		
		public virtual DateTime StTime
		{
			get{ return _sttime; }
			set{ _sttime = value; }
		}  
        /// <summary>
        /// 结束月
        /// </summary>		
		public virtual int EndMonth
		{
			get{ return _endmonth; }
			set{ _endmonth = value; }
		}  
        /// <summary>
        /// 结束日
        /// </summary>		
		public virtual int EndDay
		{
			get{ return _endday; }
			set{ _endday = value; }
		}  
        /// <summary>
        /// 截至时间
        /// </summary>		
		public virtual DateTime EndTime
		{
			get{ return _endtime; }
			set{ _endtime = value; }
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
