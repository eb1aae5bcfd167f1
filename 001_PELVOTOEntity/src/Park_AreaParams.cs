/*
 * Maps one database row of per-area parking settings onto a serializable object with one property
 * per column. Three input paths feed the same conversion: a Hashtable keyed by column name, the
 * current row of an IDataReader, or every row of a DataTable through GetList. All of them end in
 * ConvertEntity, which copies values into the backing fields. Most columns are read inside their
 * own try/catch, so a missing, NULL or unconvertible value leaves that field unchanged. The four
 * berth columns at the end are handled by explicit key and null checks instead. After construction
 * the object only stores values.
 */
using System;
using System.Collections.Generic;	
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 停车场分区参数设置
	/// </summary>
	[Serializable]
	public class Park_AreaParams
	{   
		public Park_AreaParams()
		{}

		/// <summary>
		/// Delegates entirely to ConvertEntity. That method calls dr.ContainsKey outside any try
		/// block, so passing a null table throws instead of producing an object with default
		/// values.
		/// </summary>
		public Park_AreaParams(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		
		/// <summary>
		/// Reads only the row the reader is already positioned on, so the caller must have called
		/// Read and got true first. The reader is neither advanced nor closed here.
		/// </summary>
		public Park_AreaParams(IDataReader dr)
		{
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws ArgumentException if two result columns share a name, so a
				// joined query must alias duplicates. Keys compare case-sensitively, so a column
				// returned as "AREANO" would not match the "AreaNo" lookup in ConvertEntity and
				// would be ignored.
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht);
		}

		/// <summary>
		/// Backing fields for the four berth settings. The nullable booleans let an absent or NULL
		/// column read as null rather than as an explicit false.
		/// </summary>
		private bool? _canbookberth;
		private int _canbookberthcount;
		private bool? _setmonthlycardberth;
		private int _monthlycardberthcount;
		
		/// <summary>
		/// Builds one entity per DataRow in table order, copying every column by name into a fresh
		/// Hashtable. An empty table yields an empty list, never null.
		/// </summary>
		public static IList<Park_AreaParams> GetList(DataTable dt)
		{
			IList<Park_AreaParams> list = new List<Park_AreaParams>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dc in dt.Columns) { ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]); }
				list.Add(new Park_AreaParams(ht));
			}
			return list;
		}

		/// <summary>
		/// Convert Entity
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		public void ConvertEntity(Hashtable dr)
		{
			// For a missing key the indexer returns null and ToString throws. For DBNull the value
			// becomes an empty string; on string fields like this one that empty string is stored,
			// while numeric and date conversions reject it and throw. Either exception is
			// swallowed and the field keeps whatever value it already had, which matters if
			// ConvertEntity is called again on an existing object.
			try { _pareano = dr["PAreaNO"].ToString(); } catch { }
			try { _areano = dr["AreaNo"].ToString(); } catch { }
			try { _siteid = Convert.ToInt32(dr["SiteID"].ToString()); } catch { }
			try { _areatype = Convert.ToInt32(dr["AreaType"].ToString()); } catch { }
			try { _total = Convert.ToInt32(dr["Total"].ToString()); } catch { }
			try { _used = Convert.ToInt32(dr["Used"].ToString()); } catch { }
			try { _available = Convert.ToInt32(dr["Available"].ToString()); } catch { }
			try { _reserve = Convert.ToInt32(dr["Reserve"].ToString()); } catch { }
			try { _paymenttype = Convert.ToInt32(dr["PaymentType"].ToString()); } catch { }
			try { _tariffid = Convert.ToInt32(dr["TariffID"].ToString()); } catch { }
			try { _remark = dr["Remark"].ToString(); } catch { }
			try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); } catch { }
			// Dates round-trip through ToString in the current culture with the default format,
			// which omits fractional seconds: a stored time with 750 milliseconds loads with 0
			// milliseconds.
			try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); } catch { }
			// LMOperID and LMDateTime are nullable, so a missing or NULL column leaves them null
			// instead of 0 or DateTime.MinValue.
			try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); } catch { }
			try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); } catch { }
			try { _areaid = Convert.ToInt32(dr["AreaID"].ToString()); } catch { }
			try { _areatime = Convert.ToInt32(dr["AreaTime"].ToString()); } catch { }
			// Convert.ToBoolean on a string accepts only "True" or "False", in any case. A bit
			// column read as bool gives "True" and converts, but an integer column holding 1 gives
			// "1", throws, and the field stays false.
			try { _isbasement = Convert.ToBoolean(dr["IsBasement"].ToString()); } catch { }
			try { _chargeseparate = Convert.ToBoolean(dr["ChargeSeparate"].ToString()); } catch { }
			try { _revisenumber = Convert.ToInt32(dr["ReviseNumber"].ToString()); } catch { }
			try { _freeallcharge = Convert.ToBoolean(dr["FreeAllCharge"].ToString()); } catch { }
			try { _freearea = Convert.ToBoolean(dr["FreeArea"].ToString()); } catch { }
			try { _customercode = dr["CustomerCode"].ToString(); } catch { }
			try { _park_indata = dr["Park_InData"].ToString(); } catch { }
			try { _park_inoutdata = dr["Park_InOutData"].ToString(); } catch { }
			try { _freeminutes = Convert.ToInt32(dr["FreeMinutes"].ToString()); } catch { }
			try { _useParklotSys = Convert.ToBoolean(dr["UseParklotSys"].ToString()); } catch { }
			try { _noStatistics = Convert.ToBoolean(dr["NoStatistics"].ToString()); } catch { }
			// Unlike the lines above, this conversion is not wrapped in try/catch. An absent key,
			// null or DBNull gives null, but a present value that Convert.ToBoolean rejects, such
			// as "1", throws out of ConvertEntity and out of any constructor that called it.
			_canbookberth = dr.ContainsKey("CanBookBerth") ? ((dr["CanBookBerth"] == null || dr["CanBookBerth"] == DBNull.Value) ? (bool?)null : Convert.ToBoolean(dr["CanBookBerth"].ToString())) : (bool?)null;
			// An absent column gives 0. A present column holding null or DBNull also gives 0.
			_canbookberthcount = dr.ContainsKey("CanBookBerthCount") ? ((dr["CanBookBerthCount"] == null || dr["CanBookBerthCount"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["CanBookBerthCount"].ToString())) : 0;
			// Same rule as CanBookBerth: absent or NULL gives null, and a value that does not
			// convert throws out of this method.
			_setmonthlycardberth = dr.ContainsKey("SetMonthlyCardBerth") ? ((dr["SetMonthlyCardBerth"] == null || dr["SetMonthlyCardBerth"] == DBNull.Value) ? (bool?)null : Convert.ToBoolean(dr["SetMonthlyCardBerth"].ToString())) : (bool?)null;
			// Same rule as CanBookBerthCount: an absent column gives 0, and a DBNull value gives
			// 0 as well.
			_monthlycardberthcount = dr.ContainsKey("MonthlyCardBerthCount") ? ((dr["MonthlyCardBerthCount"] == null || dr["MonthlyCardBerthCount"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["MonthlyCardBerthCount"].ToString())) : 0;
		}
		#region Public Properties
		/// <summary>
		/// PAreaNO
		///</summary> 
		public virtual string PAreaNO
		{
			get{return _pareano;}
			set{ _pareano=value;}
		}
		private string _pareano; 
		/// <summary>
		/// AreaNo
		///</summary> 
		public virtual string AreaNo
		{
			get{return _areano;}
			set{ _areano=value;}
		}
		private string _areano; 
		
		public virtual int SiteID
		{
			get{return _siteid;}
			set{ _siteid=value;}
		}
		private int _siteid; 
		/// <summary>
		/// AreaType
		///</summary> 
		public virtual int AreaType
		{
			get{return _areatype;}
			set{ _areatype=value;}
		}
		private int _areatype; 
		/// <summary>
		/// Total
		///</summary> 
		public virtual int Total
		{
			get{return _total;}
			set{ _total=value;}
		}
		private int _total; 
		/// <summary>
		/// Used
		///</summary> 
		public virtual int Used
		{
			get{return _used;}
			set{ _used=value;}
		}
		private int _used; 
		/// <summary>
		/// Available
		///</summary> 
		public virtual int Available
		{
			get{return _available;}
			set{ _available=value;}
		}
		private int _available; 
		/// <summary>
		/// Reserve
		///</summary> 
		public virtual int Reserve
		{
			get{return _reserve;}
			set{ _reserve=value;}
		}
		private int _reserve; 
		/// <summary>
		/// PaymentType
		///</summary> 
		public virtual int PaymentType
		{
			get{return _paymenttype;}
			set{ _paymenttype=value;}
		}
		private int _paymenttype; 
		/// <summary>
		/// TariffID
		///</summary> 
		public virtual int TariffID
		{
			get{return _tariffid;}
			set{ _tariffid=value;}
		}
		private int _tariffid; 
		/// <summary>
		/// Remark
		///</summary> 
		public virtual string Remark
		{
			get{return _remark;}
			set{ _remark=value;}
		}
		private string _remark; 
		/// <summary>
		/// COperID
		///</summary> 
		public virtual int COperID
		{
			get{return _coperid;}
			set{ _coperid=value;}
		}
		private int _coperid; 
		/// <summary>
		/// CDateTime
		///</summary> 
		public virtual DateTime CDateTime
		{
			get{return _cdatetime;}
			set{ _cdatetime=value;}
		}
		private DateTime _cdatetime; 
		/// <summary>
		/// LMOperID
		///</summary> 
		public virtual int? LMOperID
		{
			get{return _lmoperid;}
			set{ _lmoperid=value;}
		}
		private int? _lmoperid; 
		/// <summary>
		/// LMDateTime
		///</summary> 
		public virtual DateTime? LMDateTime
		{
			get{return _lmdatetime;}
			set{ _lmdatetime=value;}
		}
		private DateTime? _lmdatetime; 
		/// <summary>
		/// AreaID
		///</summary> 
		public virtual int AreaID
		{
			get{return _areaid;}
			set{ _areaid=value;}
		}
		private int _areaid; 
		/// <summary>
		/// 区域停放时长
		///</summary> 
		public virtual int AreaTime
		{
			get{return _areatime;}
			set{ _areatime=value;}
		}
		private int _areatime; 
		/// <summary>
		/// 是否是地下层
		///</summary> 
		public virtual bool IsBasement
		{
			get{return _isbasement;}
			set{ _isbasement=value;}
		}
		private bool _isbasement; 
		/// <summary>
		/// 楼层分别收费
		///</summary> 
		public virtual bool ChargeSeparate
		{
			get{return _chargeseparate;}
			set{ _chargeseparate=value;}
		}
		private bool _chargeseparate; 
		/// <summary>
		/// 修订次数
		///</summary> 
		public virtual int ReviseNumber
		{
			get{return _revisenumber;}
			set{ _revisenumber=value;}
		}
		private int _revisenumber; 
		/// <summary>
		/// 全车免费
		///</summary> 
		public virtual bool FreeAllCharge
		{
			get{return _freeallcharge;}
			set{ _freeallcharge=value;}
		}
		private bool _freeallcharge; 
		/// <summary>
		/// 区域免费
		///</summary> 
		public virtual bool FreeArea
		{
			get{return _freearea;}
			set{ _freearea=value;}
		}
		private bool _freearea; 
		/// <summary>
		/// 客户编号
		///</summary> 
		public virtual string CustomerCode
		{
			get{return _customercode;}
			set{ _customercode=value;}
		}
		private string _customercode; 
		/// <summary>
		/// 入场指令处理
		///</summary> 
		public virtual string Park_InData
		{
			get{return _park_indata;}
			set{ _park_indata=value;}
		}
		private string _park_indata; 
		/// <summary>
		/// 出场指令处理
		///</summary> 
		public virtual string Park_InOutData
		{
			get{return _park_inoutdata;}
			set{ _park_inoutdata=value;}
		}
		private string _park_inoutdata; 
		/// <summary>
		/// 在有效时间内出场
		///</summary> 
		public virtual int FreeMinutes
		{
			get{return _freeminutes;}
			set{ _freeminutes=value;}
		}
		private int _freeminutes; 
		/// <summary>
		/// 使用专用停车场收费
		///</summary> 
		public virtual bool UseParklotSys
		{
			get{return _useParklotSys;}
			set{ _useParklotSys=value;}
		}
		private bool _useParklotSys; 
		/// <summary>
		/// 此区域不算车位数
		///</summary> 
		public virtual bool NoStatistics
		{
			get{return _noStatistics;}
			set{ _noStatistics=value;}
		}
		private bool _noStatistics; 
		/// <summary>
		/// CanBookBerth
		///</summary> 
		public bool? CanBookBerth
		{
			// Unlike the properties above, the four berth properties are not virtual, so
			// subclasses cannot override them.
			get => this._canbookberth;
			set => this._canbookberth = value;
		}
		/// <summary>
		/// CanBookBerthCount
		///</summary> 
		public int CanBookBerthCount
		{
			get => this._canbookberthcount;
			set => this._canbookberthcount = value;
		}
		/// <summary>
		/// SetMonthlyCardBerth
		///</summary> 
		public bool? SetMonthlyCardBerth
		{
			get => this._setmonthlycardberth;
			set => this._setmonthlycardberth = value;
		}
		/// <summary>
		/// MonthlyCardBerthCount
		///</summary> 
		public int MonthlyCardBerthCount
		{
			get => this._monthlycardberthcount;
			set => this._monthlycardberthcount = value;
		}
		#endregion
		
	
	}
}
