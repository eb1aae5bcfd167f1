/*
 * Builds line records with eight fields from a Hashtable, an IDataReader's current record or every
 * row of a DataTable, all routed through ConvertEntity. That method reads each named column by
 * itself and ignores any that is missing or fails to convert. The properties only store and return
 * the fields, so values set after loading are not checked either.
 */
using System;
using System.Collections;
using System.Data;

namespace ALROREN.AM.Entity
{
	[Serializable]
	public class Acss_LineSetM
	{
		private int _autoid;
		private string _linename;
		private int _linetype;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		public Acss_LineSetM()
		{
		}
		/// <summary>
		/// A null table does not throw: each lookup fails inside its own try block, and every field
		/// keeps its default.
		/// </summary>
		public Acss_LineSetM(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}
		public Acss_LineSetM(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				hashtable.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hashtable);
		}
		public static global::System.Collections.Generic.IList<Acss_LineSetM> GetList(DataTable dt)
		{
			global::System.Collections.Generic.IList<Acss_LineSetM> list = new global::System.Collections.Generic.List<Acss_LineSetM>();
			// An empty table gives an empty list rather than null. DataTable column names are
			// unique, so the Add below never meets a duplicate key.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hashtable = new Hashtable();
				foreach (DataColumn dataColumn in dt.Columns)
				{
					hashtable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
				}
				list.Add(new Acss_LineSetM(hashtable));
			}
			return list;
		}
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._linename = dr["LineName"].ToString();
			}
			catch
			{
			}
			try
			{
				// Convert.ToInt32 of the text accepts only whole numbers in int range: "2" gives
				// 2, while "2.0" or "3000000000" throws, and LineType keeps its previous value.
				this._linetype = Convert.ToInt32(dr["LineType"].ToString());
			}
			catch
			{
			}
			try
			{
				this._remark = dr["Remark"].ToString();
			}
			catch
			{
			}
			try
			{
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
			}
			catch
			{
			}
			try
			{
				// The date is parsed from its text under the current culture, so a day/month
				// string can be read differently, or rejected, on a machine with other settings.
				this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			}
			catch
			{
			}
			try
			{
				this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}
			catch
			{
			}
		}
		public virtual int AutoID
		{
			get
			{
				return this._autoid;
			}
			set
			{
				this._autoid = value;
			}
		}
		public virtual string LineName
		{
			get
			{
				return this._linename;
			}
			set
			{
				this._linename = value;
			}
		}
		public virtual int LineType
		{
			get
			{
				return this._linetype;
			}
			set
			{
				this._linetype = value;
			}
		}
		public virtual string Remark
		{
			get
			{
				return this._remark;
			}
			set
			{
				this._remark = value;
			}
		}
		public virtual int COperID
		{
			get
			{
				return this._coperid;
			}
			set
			{
				this._coperid = value;
			}
		}
		public virtual DateTime CDateTime
		{
			get
			{
				return this._cdatetime;
			}
			set
			{
				this._cdatetime = value;
			}
		}
		public virtual int LMOperID
		{
			get
			{
				return this._lmoperid;
			}
			set
			{
				this._lmoperid = value;
			}
		}
		public virtual DateTime LMDateTime
		{
			get
			{
				return this._lmdatetime;
			}
			set
			{
				this._lmdatetime = value;
			}
		}
	}
}
