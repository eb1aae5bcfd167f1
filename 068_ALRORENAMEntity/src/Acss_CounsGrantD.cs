/*
 * Maps one database row onto an access-grant record: controller, door and time-group ids, eight
 * enable flags and optional start and expiry times. The IDataReader constructor and GetList first
 * copy a row into a Hashtable keyed by column name, turning DBNull into null. They then pass it to
 * ConvertEntity, the one place that reads columns. A Hashtable returns null for a key it lacks, so
 * a missing column and a null column are treated alike and both get the default chosen in
 * ConvertEntity.
 */
namespace ALROREN.AM.Entity
{
	using System;	
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;
	
	[Serializable]
	public class Acss_CounsGrantD 
	{
		/// <summary>
		/// ConvertEntity never fills this field, so it keeps its empty-string start value unless a
		/// caller sets it.
		/// </summary>
		public string RoomIDStr = "";

		public Acss_CounsGrantD(){}

		/// <summary>
		/// ConvertEntity checks only for null, so the values must already be null rather than
		/// DBNull. A DBNull in a numeric, boolean or date column would reach Convert and throw
		/// InvalidCastException.
		/// </summary>
		public Acss_CounsGrantD(Hashtable dr){
			ConvertEntity(dr);
		}
		public Acss_CounsGrantD(IDataReader dr){
			Hashtable drNew = new Hashtable();
			// Reads only the record the reader is on. Two columns with the same name make
			// Hashtable.Add throw ArgumentException, which is not caught here.
			for(int i=0;i<dr.FieldCount;i++){
				drNew.Add(dr.GetName(i),dr[i] == DBNull.Value?null:dr[i]);
			}
			ConvertEntity(drNew);
		}
		/// <summary>
		/// Builds one entity per row, in row order. An empty table gives an empty list, not null.
		/// </summary>
		public static IList<Acss_CounsGrantD> GetList(DataTable dt){
			IList<Acss_CounsGrantD> list = new List<Acss_CounsGrantD>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					// DBNull becomes null here so that the null checks in ConvertEntity catch it.
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName] == DBNull.Value ? null : dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_CounsGrantD(dr));
			}
			return list;
		}

		/// <summary>
		/// Nothing here is wrapped in try, so a present value that Convert cannot parse throws out
		/// of the method. Fields assigned before the failing column keep their new values.
		/// </summary>
		public void ConvertEntity(Hashtable dr){
			this._autoid = dr["AutoID"] == null ? 0 : Convert.ToInt32(dr["AutoID"]);
			this._grantid = dr["GrantID"] == null ? 0 : Convert.ToInt32(dr["GrantID"]);
			this._ctrlgroupid = dr["CtrlGroupID"] == null ? 0 : Convert.ToInt32(dr["CtrlGroupID"]);
			this._controllerno = dr["ControllerNo"] == null ? string.Empty : dr["ControllerNo"].ToString();
			this._doorno = dr["DoorNo"] == null ? 0 : Convert.ToInt32(dr["DoorNo"]);
			this._timegroupid = dr["TimeGroupID"] == null ? 0 : Convert.ToInt32(dr["TimeGroupID"]);
			this._isdeleted = dr["IsDeleted"] == null ? false : Convert.ToBoolean(dr["IsDeleted"]);
			this._coperid = dr["COperID"] == null ? 0 : Convert.ToInt32(dr["COperID"]);
			// A null or missing CDateTime, like LMDateTime below, becomes the current local time
			// rather than DateTime.MinValue. Loading the same row twice can therefore give
			// different times.
			this._cdatetime = dr["CDateTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["CDateTime"]);
			this._lmoperid = dr["LMOperID"] == null ? 0 : Convert.ToInt32(dr["LMOperID"].ToString());
			this._lmdatetime = dr["LMDateTime"] == null ? DateTime.Now : Convert.ToDateTime(dr["LMDateTime"]);
			this.EnableTime1 = dr["EnableTime1"] == null ? false : Convert.ToBoolean(dr["EnableTime1"]);
			this.EnableTime2 = dr["EnableTime2"] == null ? false : Convert.ToBoolean(dr["EnableTime2"]);
			this.EnableTime3 = dr["EnableTime3"] == null ? false : Convert.ToBoolean(dr["EnableTime3"]);
			this.EnableTime4 = dr["EnableTime4"] == null ? false : Convert.ToBoolean(dr["EnableTime4"]);
			this.EnableTime5 = dr["EnableTime5"] == null ? false : Convert.ToBoolean(dr["EnableTime5"]);
			this.EnableTime6 = dr["EnableTime6"] == null ? false : Convert.ToBoolean(dr["EnableTime6"]);
			this.EnableTime7 = dr["EnableTime7"] == null ? false : Convert.ToBoolean(dr["EnableTime7"]);
			this.EnableTime8 = dr["EnableTime8"] == null ? false : Convert.ToBoolean(dr["EnableTime8"]);
			// StartTime and ExpireTime are assigned only when present, so on a new object they
			// stay null. On an object loaded before, a null column leaves the earlier value in
			// place.
			if (dr["StartTime"] != null)
			{
				this.StartTime = Convert.ToDateTime(dr["StartTime"]);
			}
			if (dr["ExpireTime"] != null)
			{
				this.ExpireTime = Convert.ToDateTime(dr["ExpireTime"]);
			}
		}

		/// <summary>
		/// AutoID
		/// </summary>
		[Output]
		public virtual int AutoID { get { return _autoid; } set { _autoid = value; } }
		private int _autoid;

		/// <summary>
		/// GrantID
		/// </summary>
		public virtual int GrantID { get { return _grantid; } set { _grantid = value; } }
		private int _grantid;

		/// <summary>
		/// CtrlGroupID
		/// </summary>
		public virtual int CtrlGroupID { get { return _ctrlgroupid; } set { _ctrlgroupid = value; } }
		private int _ctrlgroupid;

		/// <summary>
		/// ControllerNo
		/// </summary>
		public virtual string ControllerNo { get { return _controllerno; } set { _controllerno = value; } }
		private string _controllerno;

		/// <summary>
		/// DoorNo
		/// </summary>
		public virtual int DoorNo { get { return _doorno; } set { _doorno = value; } }
		private int _doorno;

		/// <summary>
		/// TimeGroupID
		/// </summary>
		public virtual int TimeGroupID { get { return _timegroupid; } set { _timegroupid = value; } }
		private int _timegroupid;

		/// <summary>
		/// IsDeleted
		/// </summary>
		public virtual bool IsDeleted { get { return _isdeleted; } set { _isdeleted = value; } }
		private bool _isdeleted;

		/// <summary>
		/// COperID
		/// </summary>
		public virtual int COperID { get { return _coperid; } set { _coperid = value; } }
		private int _coperid;

		/// <summary>
		/// CDateTime
		/// </summary>
		public virtual DateTime CDateTime { get { return _cdatetime; } set { _cdatetime = value; } }
		private DateTime _cdatetime;

		/// <summary>
		/// LMOperID
		/// </summary>
		public virtual int LMOperID { get { return _lmoperid; } set { _lmoperid = value; } }
		private int _lmoperid;

		/// <summary>
		/// LMDateTime
		/// </summary>
		public virtual DateTime LMDateTime { get { return _lmdatetime; } set { _lmdatetime = value; } }
		private DateTime _lmdatetime;

		/// <summary>
		/// EnableTime1
		/// </summary>
		public virtual bool EnableTime1 { get { return _enableTime1; } set { _enableTime1 = value; } }
		private bool _enableTime1;

		/// <summary>
		/// EnableTime2
		/// </summary>
		public virtual bool EnableTime2 { get { return _enableTime2; } set { _enableTime2 = value; } }
		private bool _enableTime2;

		/// <summary>
		/// EnableTime3
		/// </summary>
		public virtual bool EnableTime3 { get { return _enableTime3; } set { _enableTime3 = value; } }
		private bool _enableTime3;

		/// <summary>
		/// EnableTime4
		/// </summary>
		public virtual bool EnableTime4 { get { return _enableTime4; } set { _enableTime4 = value; } }
		private bool _enableTime4;

		/// <summary>
		/// EnableTime5
		/// </summary>
		public virtual bool EnableTime5 { get { return _enableTime5; } set { _enableTime5 = value; } }
		private bool _enableTime5;

		/// <summary>
		/// EnableTime6
		/// </summary>
		public virtual bool EnableTime6 { get { return _enableTime6; } set { _enableTime6 = value; } }
		private bool _enableTime6;

		/// <summary>
		/// EnableTime7
		/// </summary>
		public virtual bool EnableTime7 { get { return _enableTime7; } set { _enableTime7 = value; } }
		private bool _enableTime7;

		/// <summary>
		/// EnableTime8
		/// </summary>
		public virtual bool EnableTime8 { get { return _enableTime8; } set { _enableTime8 = value; } }
		private bool _enableTime8;

		/// <summary>
		/// StartTime
		/// </summary>
		public virtual DateTime? StartTime { get { return _startTime; } set { _startTime = value; } }
		private DateTime? _startTime;

		/// <summary>
		/// ExpireTime
		/// </summary>
		public virtual DateTime? ExpireTime { get { return _expireTime; } set { _expireTime = value; } }
		private DateTime? _expireTime;

	}
}
