/*
 * Maps one database row onto a record that links an allow group to a controller, a time and a
 * holiday, with creator and modifier stamps. The IDataReader constructor and GetList copy each row
 * into a Hashtable keyed by column name, keeping DBNull as it is, and ConvertEntity then reads it.
 * ConvertEntity reads every value through ToString and swallows any exception. A missing, null or
 * unparsable column therefore silently leaves its field at its current value, which on a new
 * object is 0, null or DateTime.MinValue.
 */
namespace ALROREN.AM.Entity
{
	using System;	
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;
	
	[Serializable]
	public class Acss_FaceAllowGroupTime 
	{
		public Acss_FaceAllowGroupTime(){}

		public Acss_FaceAllowGroupTime(Hashtable dr){
			ConvertEntity(dr);
		}
		public Acss_FaceAllowGroupTime(IDataReader dr){
			Hashtable drNew = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++){
				// DBNull values are kept here. Their ToString gives an empty string, which string
				// fields store as is and which makes number and date parsing fail into the empty
				// catch.
				drNew.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(drNew);
		}
		public static IList<Acss_FaceAllowGroupTime> GetList(DataTable dt){
			IList<Acss_FaceAllowGroupTime> list = new List<Acss_FaceAllowGroupTime>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					// Same copy as the reader constructor. An empty table gives an empty list, and
					// a repeated column name makes Add throw.
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_FaceAllowGroupTime(dr));
			}
			return list;
		}

		/// <summary>
		/// Each field has its own try block.
		/// </summary>
		public void ConvertEntity(Hashtable dr){
			try{
				// A missing key gives null, so ToString throws NullReferenceException and the
				// catch leaves _autoid unchanged. For example, "12" sets 12, while "abc" or ""
				// leaves 0 on a new object.
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}catch{}
			try{
				this._allowid = Convert.ToInt32(dr["AllowID"].ToString());
			}catch{}
			try{
				// A DBNull AllowName is stored as an empty string, while a missing column leaves
				// the field null.
				this._allowname = dr["AllowName"].ToString();
			}catch{}
			try{
				this._controllerNo = dr["ControllerNo"].ToString();
			}catch{}
			try{
				this._remark = dr["Remark"].ToString();
			}catch{}
			try{
				// Holiday ID, holiday name, controller name and time name are read in their own
				// blocks, so a row with a null COperID still sets those four fields.
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
            }catch{}
            try{
                // HolidayID is kept as text, unlike the numeric ids, so any value is accepted,
                // including an empty one.
                this._holidayid = dr["HolidayID"].ToString();
            }catch{}
            try{
                this._holidayName = dr["HolidayName"].ToString();
            }catch{}
            try{
                this._controllerName = dr["ControllerName"].ToString();
            }catch{}
            try{
                this._timeName = dr["TimeName"].ToString();
            }catch{}
			try{
				// The date is turned into text and parsed back with the current culture. A value
				// whose text does not parse leaves _cdatetime unchanged.
				this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
            }catch{}
			try{
				this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
            }catch{}
            try{
                this._timeid = Convert.ToInt32(dr["TimeID"].ToString());
			}catch{}
			try{
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}catch{}
		}

		/// <summary>
		/// AutoID
		/// </summary>
		[Output]
		public virtual int AutoID { get { return _autoid; } set { _autoid = value; } }
        private int _autoid;


        /// <summary>
        /// HolidayID
        /// </summary>
        public virtual string HolidayID { get { return _holidayid; } set { _holidayid = value; } }
        private string _holidayid;

        /// <summary>
        /// HolidayName
        /// </summary>
        public virtual string HolidayName { get { return _holidayName; } set { _holidayName = value; } }
	    private string _holidayName;

        /// <summary>
        /// ControllerName
        /// </summary>
        public virtual string ControllerName { get { return _controllerName; } set { _controllerName = value; } }
        private string _controllerName;

        /// <summary>
        /// TimeName
        /// </summary>
        public virtual string TimeName { get { return _timeName; } set { _timeName = value; } }
        private string _timeName;

        /// <summary>
        /// TimeID
        /// </summary>
        public virtual int TimeID { get { return _timeid; } set { _timeid = value; } }
        private int _timeid;



        /// <summary>
        /// AllowID
        /// </summary>
        public virtual int AllowID { get { return _allowid; } set { _allowid = value; } }
        private int _allowid;

		/// <summary>
		/// AllowName
		/// </summary>
		public virtual string AllowName { get { return _allowname; } set { _allowname = value; } }
        private string _allowname;

        /// <summary>
        /// ControllerNo
        /// </summary>
        public virtual string ControllerNo { get { return _controllerNo; } set { _controllerNo = value; } }
        private string _controllerNo;

		/// <summary>
		/// COperID
		/// </summary>
		public virtual int COperID { get { return _coperid; } set { _coperid = value; } }
		private int _coperid;

		/// <summary>
		/// Remark
		/// </summary>
		public virtual string Remark { get { return _remark; } set { _remark = value; } }
		private string _remark;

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

	}
}
