/*
 * Turns one database row into an object whose eight private fields sit behind virtual get/set
 * properties. The row can arrive as a Hashtable, as the current record of an IDataReader, or as
 * each row of a DataTable. The reader constructor and GetList both copy column name/value pairs
 * into a Hashtable and pass it to ConvertEntity, which alone knows the column names and
 * conversions. Each column is read in its own try block, so a bad or missing column does not stop
 * the rest from loading.
 */
using System;
using System.Collections;
using System.Data;

namespace ALROREN.AM.Entity
{
	[Serializable]
	public class Acss_FaceTimeSectM
	{
		private int _autoid;
		private int _groupid;
		private string _groupname;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		public Acss_FaceTimeSectM()
		{
		}
		public Acss_FaceTimeSectM(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}
		public Acss_FaceTimeSectM(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			// Hashtable.Add throws ArgumentException if the reader returns two columns with one
			// name, such as two AutoID columns from a join, so the constructor then fails before
			// any field is set.
			for (int i = 0; i < dr.FieldCount; i++)
			{
				hashtable.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hashtable);
		}
		public static global::System.Collections.Generic.IList<Acss_FaceTimeSectM> GetList(DataTable dt)
		{
			global::System.Collections.Generic.IList<Acss_FaceTimeSectM> list = new global::System.Collections.Generic.List<Acss_FaceTimeSectM>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hashtable = new Hashtable();
				foreach (DataColumn dataColumn in dt.Columns)
				{
					hashtable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
				}
				list.Add(new Acss_FaceTimeSectM(hashtable));
			}
			return list;
		}
		/// <summary>
		/// Keys match case-sensitively. A missing key gives null and ToString throws; a database
		/// null gives an empty string that Convert.ToInt32 rejects. Both exceptions are swallowed,
		/// so the field keeps its prior value, which is 0, null or DateTime.MinValue on a new
		/// object. A repeat call on an existing instance therefore overwrites only the columns that
		/// are present and convertible.
		/// </summary>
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
				this._groupid = Convert.ToInt32(dr["GroupID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._groupname = dr["GroupName"].ToString();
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
		[Output]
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
		public virtual int GroupID
		{
			get
			{
				return this._groupid;
			}
			set
			{
				this._groupid = value;
			}
		}
		public virtual string GroupName
		{
			get
			{
				return this._groupname;
			}
			set
			{
				this._groupname = value;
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
