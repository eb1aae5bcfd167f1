/*
 * Maps one kiosk row from query results onto a serializable object with one public property per
 * column. The IDataReader constructor and GetList both copy a row into a Hashtable keyed by exact,
 * case-sensitive column name and hand it to ConvertEntity, which fills the fields. Each field is
 * converted inside its own try/catch that discards the error, so a missing, DBNull or badly typed
 * value affects only that field and never aborts construction.
 */
using System;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Park_Kiosk:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Park_Kiosk
	{
		public Park_Kiosk()
		{}
		#region Model
		private string _kioskno;
		private int _siteid;
		private string _kioskname;
		private string _remark;
		private int _coperid;
		/// <summary>
		/// Stays null when CDateTime is absent, DBNull or not parseable as a date; _lmoperid and
		/// _lmdatetime behave the same way.
		/// </summary>
		private DateTime? _cdatetime;
		private int? _lmoperid;
		private DateTime? _lmdatetime;
        private int _uploadstatus;
		public virtual string KioskNo
		{
			set{ _kioskno=value;}
			get{return _kioskno;}
		}
		public virtual int SiteID
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		public virtual string KioskName
		{
			set{ _kioskname=value;}
			get{return _kioskname;}
		}
		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		public virtual DateTime? CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		public virtual int? LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		public virtual DateTime? LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
        public int UploadStatus
        {
            set { _uploadstatus = value; }
            get { return _uploadstatus; }
        }
		#endregion Model
		#region 自动生成类转换
		 
		/// <summary>
		/// Creates the specified dr.
		/// </summary>
		/// <param name="dr">The dr.</param>
		public Park_Kiosk(Hashtable dr)
		{
			ConvertEntity(dr);
		} 
		 
		/// <summary>
		/// Initializes a new instance of the <see cref="Park_Kiosk"/> class.
		/// </summary>
		/// <param name="dr">The dr.</param>
		public Park_Kiosk(System.Data.IDataReader dr)
		{
			// Copies only the reader's current record, so the caller must already have called
			// Read; two fields with the same name make Hashtable.Add throw out of the constructor.
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			} 
			ConvertEntity(ht);
		} 
		 
		/// <summary>
		/// Gets the list.
		/// </summary>
		/// <param name="dt">The dt.</param>
		/// <returns></returns>
		public static System.Collections.Generic.IList<Park_Kiosk> GetList(DataTable dt)
		{
			System.Collections.Generic.IList<Park_Kiosk> list = new System.Collections.Generic.List<Park_Kiosk>();
			// Builds one entity per row, so an empty table yields an empty list, not null.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();  
				foreach (DataColumn dc in dt.Columns)
				{
					ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				} 
				list.Add(new Park_Kiosk(ht));
			} 
			return list;
		} 
		 
		/// <summary>
		/// Converts the entity.
		/// </summary>
		/// <param name="dr">The dr.</param>
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// A missing key casts null and sets the field to null, but a DBNull value fails
				// the cast and leaves the prior value, which differs when ConvertEntity is called
				// again on a filled instance.
				this._kioskno = (string)dr["KioskNo"]; 
			}
			catch { }
			try
			{
				// DBNull renders as an empty string, so int.Parse throws and SiteID keeps 0.
				this._siteid = int.Parse(dr["SiteID"].ToString()); 
			}
			catch { }
			try
			{
				this._kioskname = (string)dr["KioskName"]; 
			}
			catch { }
			try
			{
				this._remark = (string)dr["Remark"]; 
			}
			catch { }
			try
			{
				this._coperid = int.Parse(dr["COperID"].ToString()); 
			}
			catch { }
			try
			{
                this._cdatetime = new Nullable<DateTime>(Convert.ToDateTime(dr["CDateTime"].ToString())); 
			}
			catch { }
			try
			{
                this._lmoperid = new Nullable<int>(int.Parse(dr["LMOperID"].ToString())); 
			}
			catch { }
			try
			{
                this._lmdatetime = new Nullable<DateTime>(Convert.ToDateTime(dr["LMDateTime"].ToString()));
			}
			catch { }
			try
			{
			    // Convert.ToInt32 returns 0 for a missing key (null) without throwing, while
			    // DBNull throws and keeps the old value.
			    this._uploadstatus = Convert.ToInt32(dr["UploadStatus"]);
			}
			catch { }
		}
		#endregion
	}
	
}
