/*
 * Holds one WeekNo row of a controller's time plan, made up of six numbered slots plus creation
 * and change stamps. Each slot has a start, an end, a state text, a numeric status and a second
 * state text. Rows come from an IDataReader or a DataTable, are copied into a Hashtable keyed by
 * column name, and ConvertEntity pulls each column by its exact name in a separate try block. A
 * failed conversion is swallowed and leaves only that field at its default, so a row lacking, say,
 * Start4 still loads the other slots. Values are kept as read, with no check of slot order or
 * WeekNo range.
 */
using System;
using System.Collections ;
using System.Data ;
using System.Xml.Serialization ;
using System.Collections.Generic ;
namespace ALROREN.AC.Entity
{
 
	/// <summary>
	/// 电梯组时间方案及节假日
	/// </summary>
	[Serializable]
	public class Elev_TimeSectState
	{
        public Elev_TimeSectState()
		{}
        public Elev_TimeSectState(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies the reader's current row only, so Read must already have returned true; duplicate
        /// column names make Hashtable.Add throw ArgumentException out of the constructor.
        /// </summary>
        public Elev_TimeSectState(IDataReader dr)
        {
            Hashtable htb = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                htb.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(htb);
        }
		#region Model
		private int _autoid ;
		private string _controllerno ;
		private int _weekno ;
		/// <summary>
		/// Slot fields form parallel groups numbered 1 to 6: slot n is Start n, End n, State n,
		/// Status n and State2n. Changing the slot count therefore means editing every group,
		/// ConvertEntity and the properties together.
		/// </summary>
		private DateTime _start1 ;
		private DateTime _end1 ;
		private string _state1 ;
		private DateTime _start2 ;
		private DateTime _end2 ;
		private string _state2 ;
		private DateTime _start3 ;
		private DateTime _end3 ;
		private string _state3 ;
		private DateTime _start4 ;
		private DateTime _end4 ;
		private string _state4 ;
		private DateTime _start5 ;
		private DateTime _end5 ;
		private string _state5 ;
		private DateTime _start6 ;
		private DateTime _end6 ;
		private string _state6 ;
		private int _coperid ;
		private DateTime _cdatetime ;
		private int _lmoperid ;
		private DateTime _lmdatetime ;
		/// <summary>
		/// Status1 to Status6 belong to the same slots as Start1 to Start6 and are tied to them
		/// only by their number.
		/// </summary>
		private int _status1;
        private int _status2;
        private int _status3;
        private int _status4;
        private int _status5;
        private int _status6;

        /// <summary>
        /// State21 to State26 are filled like State1 to State6, by a string cast from the columns
        /// of the same names.
        /// </summary>
        private string _state21;
        private string _state22;
        private string _state23;
        private string _state24;
        private string _state25;
        private string _state26;
        /// <summary>
        /// Builds one entity per table row, in row order; an empty table returns an empty list.
        /// DataTable column names are unique, so the Add below never meets a duplicate key.
        /// </summary>
        public static IList<Elev_TimeSectState> GetList(DataTable dt)
        {
            IList<Elev_TimeSectState> lst = new List<Elev_TimeSectState>();
            int i = 0;
            while (i < dt.Rows.Count)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lst.Add(new Elev_TimeSectState(dr));
                i++;
            }
            return lst;
        }
        /// <summary>
        /// Each step is independent, so the order of the blocks does not matter, and a failure in
        /// one slot cannot stop later slots loading. String fields get null for a missing key and
        /// keep their old value for DBNull. Int and DateTime fields go through ToString, so both a
        /// missing key and DBNull fail and keep the old value, which is 0 or DateTime.MinValue on a
        /// new instance.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());

            }
            catch { }
            try
            {
                this._controllerno = (string)dr["ControllerNo"];

            }
            catch { }
            try
            {
                this._weekno = Convert.ToInt32(dr["WeekNo"].ToString());

            }
            catch { }
            try
            {
                // The value is converted to text and parsed back with the current culture, so
                // fractional seconds are lost. A time-only value such as 08:30:00, whether text or
                // a TimeSpan, parses to the current date at 08:30, so the date part then depends
                // on when the row was read.
                this._start1 = Convert.ToDateTime(dr["Start1"].ToString());

            }
            catch { }
            try
            {
                this._end1 = Convert.ToDateTime(dr["End1"].ToString());

            }
            catch { }
            try
            {
                // A NULL State1 makes the cast throw, so the field stays null rather than becoming
                // an empty string.
                this._state1 = (string)dr["State1"];

            }
            catch { }
            try
            {
                this._start2 = Convert.ToDateTime(dr["Start2"].ToString());

            }
            catch { }
            try
            {
                this._end2 = Convert.ToDateTime(dr["End2"].ToString());

            }
            catch { }
            try
            {
                this._state2 = (string)dr["State2"];

            }
            catch { }
            try
            {
                this._start3 = Convert.ToDateTime(dr["Start3"].ToString());

            }
            catch { }
            try
            {
                this._end3 = Convert.ToDateTime(dr["End3"].ToString());

            }
            catch { }
            try
            {
                this._state3 = (string)dr["State3"];

            }
            catch { }
            try
            {
                this._start4 = Convert.ToDateTime(dr["Start4"].ToString());

            }
            catch { }
            try
            {
                this._end4 = Convert.ToDateTime(dr["End4"].ToString());

            }
            catch { }
            try
            {
                this._state4 = (string)dr["State4"];

            }
            catch { }
            try
            {
                this._start5 = Convert.ToDateTime(dr["Start5"].ToString());

            }
            catch { }
            try
            {
                this._end5 = Convert.ToDateTime(dr["End5"].ToString());

            }
            catch { }
            try
            {
                this._state5 = (string)dr["State5"];

            }
            catch { }
            try
            {
                this._start6 = Convert.ToDateTime(dr["Start6"].ToString());

            }
            catch { }
            try
            {
                this._end6 = Convert.ToDateTime(dr["End6"].ToString());

            }
            catch { }
            try
            {
                this._state6 = (string)dr["State6"];

            }
            catch { }
            try
            {
                this._coperid = Convert.ToInt32(dr["COperID"].ToString());

            }
            catch { }
            try
            {
                this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());

            }
            catch { }
            try
            {
                this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());

            }
            catch { }
            try
            {
                this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());

            }
            catch { }
            try
            {
                // Status columns hold an integer code; a NULL or non-numeric value leaves 0, so 0
                // here cannot be told apart from a missing status.
                this._status1 = Convert.ToInt32(dr["Status1"].ToString());

            }
            catch { }
            try
            {
                this._status2 = Convert.ToInt32(dr["Status2"].ToString());

            }
            catch { }
            try
            {
                this._status3 = Convert.ToInt32(dr["Status3"].ToString());

            }
            catch { }
            try
            {
                this._status4 = Convert.ToInt32(dr["Status4"].ToString());

            }
            catch { }
            try
            {
                this._status5 = Convert.ToInt32(dr["Status5"].ToString());

            }
            catch { }
            try
            {
                this._status6 = Convert.ToInt32(dr["Status6"].ToString());

            }
            catch { }

            try
            {
                // Same cast rule as State1: a missing key gives null, and a NULL value keeps
                // whatever the field already held.
                this._state21 = (string)dr["State21"];

            }
            catch { }
            try
            {
                this._state22 = (string)dr["State22"];

            }
            catch { }
            try
            {
                this._state23 = (string)dr["State23"];

            }
            catch { }
            try
            {
                this._state24 = (string)dr["State24"];

            }
            catch { }
            try
            {
                this._state25 = (string)dr["State25"];

            }
            catch { }
            try
            {
                this._state26 = (string)dr["State26"];

            }
            catch { }
        }
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 控制器编号 
		/// </summary>
		public virtual string ControllerNo
		{
			set{ _controllerno=value;}
			get{return _controllerno;}
		}
		/// <summary>
		/// 星期对应的号 
		/// </summary>
		public virtual int WeekNo
		{
			set{ _weekno=value;}
			get{return _weekno;}
		}
		/// <summary>
		/// 时间方案1的开始时间 
		/// </summary>
		public virtual DateTime Start1
		{
			// Stored exactly as given; nothing here compares Start1 with End1.
			set{ _start1=value;}
			get{return _start1;}
		}
		/// <summary>
		/// 时间方案1的结束时间 
		/// </summary>
		public virtual DateTime End1
		{
			set{ _end1=value;}
			get{return _end1;}
		}
		/// <summary>
		/// 时间方案1的允许楼层编号 该项只为节假日使用 普通星期的数据完整，所以该项为空
		/// </summary>
		public virtual string State1
		{
			set{ _state1=value;}
			get{return _state1;}
		}
		/// <summary>
		/// 时间方案2的开始时间 
		/// </summary>
		public virtual DateTime Start2
		{
			set{ _start2=value;}
			get{return _start2;}
		}
		/// <summary>
		/// 时间方案2的结束时间 
		/// </summary>
		public virtual DateTime End2
		{
			set{ _end2=value;}
			get{return _end2;}
		}
		/// <summary>
		/// 时间方案2的允许楼层编号 该项只为节假日使用 普通星期的数据完整，所以该项为空
		/// </summary>
		public virtual string State2
		{
			set{ _state2=value;}
			get{return _state2;}
		}
		/// <summary>
		/// 时间方案3的开始时间 
		/// </summary>
		public virtual DateTime Start3
		{
			set{ _start3=value;}
			get{return _start3;}
		}
		/// <summary>
		/// 时间方案3的结束时间 
		/// </summary>
		public virtual DateTime End3
		{
			set{ _end3=value;}
			get{return _end3;}
		}
		/// <summary>
		/// 时间方案3的允许楼层编号 该项只为节假日使用 普通星期的数据完整，所以该项为空
		/// </summary>
		public virtual string State3
		{
			set{ _state3=value;}
			get{return _state3;}
		}
		/// <summary>
		/// 时间方案4的开始时间 
		/// </summary>
		public virtual DateTime Start4
		{
			set{ _start4=value;}
			get{return _start4;}
		}
		/// <summary>
		/// 时间方案4的结束时间 
		/// </summary>
		public virtual DateTime End4
		{
			set{ _end4=value;}
			get{return _end4;}
		}
		/// <summary>
		/// 时间方案4的允许楼层编号 该项只为节假日使用 普通星期的数据完整，所以该项为空
		/// </summary>
		public virtual string State4
		{
			set{ _state4=value;}
			get{return _state4;}
		}
		/// <summary>
		/// 时间方案5的开始时间 
		/// </summary>
		public virtual DateTime Start5
		{
			set{ _start5=value;}
			get{return _start5;}
		}
		/// <summary>
		/// 时间方案5的结束时间 
		/// </summary>
		public virtual DateTime End5
		{
			set{ _end5=value;}
			get{return _end5;}
		}
		/// <summary>
		/// 时间方案5的允许楼层编号 该项只为节假日使用 普通星期的数据完整，所以该项为空
		/// </summary>
		public virtual string State5
		{
			set{ _state5=value;}
			get{return _state5;}
		}
		/// <summary>
		/// 时间方案6的开始时间 
		/// </summary>
		public virtual DateTime Start6
		{
			set{ _start6=value;}
			get{return _start6;}
		}
		/// <summary>
		/// 时间方案6的结束时间 
		/// </summary>
		public virtual DateTime End6
		{
			set{ _end6=value;}
			get{return _end6;}
		}
		/// <summary>
		/// 时间方案6的允许楼层编号 该项只为节假日使用 普通星期的数据完整，所以该项为空
		/// </summary>
		public virtual string State6
		{
			set{ _state6=value;}
			get{return _state6;}
		}
		/// <summary>
		/// 创建操作员 
		/// </summary>
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		/// <summary>
		/// 创建时间 
		/// </summary>
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		/// <summary>
		/// 修改操作员 
		/// </summary>
		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		/// <summary>
		/// 修改时间 
		/// </summary>
		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		/// <summary>
		/// 时间方案1的状态 见Elev_Enum.EnumRecState枚举
		/// </summary>
        public virtual int Status1
        {
            // Any int is accepted and kept as is; this class does no mapping to the enum named
            // above.
            set { _status1 = value; }
            get { return _status1; }
        }
        /// <summary>
        /// 时间方案2的状态 见Elev_Enum.EnumRecState枚举
        /// </summary>
        public virtual int Status2
        {
            set { _status2 = value; }
            get { return _status2; }
        }
        /// <summary>
        /// 时间方案3的状态 见Elev_Enum.EnumRecState枚举
        /// </summary>
        public virtual int Status3
        {
            set { _status3 = value; }
            get { return _status3; }
        }
        /// <summary>
        /// 时间方案4的状态 见Elev_Enum.EnumRecState枚举
        /// </summary>
        public virtual int Status4
        {
            set { _status4 = value; }
            get { return _status4; }
        }
        /// <summary>
        /// 时间方案5的状态 见Elev_Enum.EnumRecState枚举
        /// </summary>
        public virtual int Status5
        {
            set { _status5 = value; }
            get { return _status5; }
        }
        /// <summary>
        /// 时间方案6的状态 见Elev_Enum.EnumRecState枚举
        /// </summary>
        public virtual int Status6
        {
            set { _status6 = value; }
            get { return _status6; }
        }

        /// <summary>
        /// Each of State21 to State26 only exposes its field, filled by ConvertEntity from the
        /// column with the same name.
        /// </summary>
        public virtual string State21
        {
            set { _state21 = value; }
            get { return _state21; }
        }
        public virtual string State22
        {
            set { _state22 = value; }
            get { return _state22; }
        }
        public virtual string State23
        {
            set { _state23 = value; }
            get { return _state23; }
        }
        public virtual string State24
        {
            set { _state24 = value; }
            get { return _state24; }
        }
        public virtual string State25
        {
            set { _state25 = value; }
            get { return _state25; }
        }
        public virtual string State26
        {
            set { _state26 = value; }
            get { return _state26; }
        }
		#endregion Model

	}
}
