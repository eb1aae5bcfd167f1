/*
 * Carries a map record (its ID, number, name, remark and a photo held as a byte array), filled
 * from a Hashtable, the current IDataReader record or each DataTable row. All three paths go
 * through ConvertEntity, which reads every column separately and skips any that fails to convert.
 */
using System;
using System.Collections;
using System.Data;

namespace ALROREN.AM.Entity
{
	[Serializable]
	public class Acss_MapSetM
	{
		private int _mapid;
		private string _mapno;
		private string _mapname;
		private byte[] _photo;
		private string _remark;
		public Acss_MapSetM()
		{
		}
		public Acss_MapSetM(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}
		public Acss_MapSetM(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				hashtable.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hashtable);
		}
		public static global::System.Collections.Generic.IList<Acss_MapSetM> GetList(DataTable dt)
		{
			global::System.Collections.Generic.IList<Acss_MapSetM> list = new global::System.Collections.Generic.List<Acss_MapSetM>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hashtable = new Hashtable();
				foreach (DataColumn dataColumn in dt.Columns)
				{
					hashtable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
				}
				list.Add(new Acss_MapSetM(hashtable));
			}
			return list;
		}
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				this._mapid = Convert.ToInt32(dr["MapID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._mapno = dr["MapNo"].ToString();
			}
			catch
			{
			}
			try
			{
				this._mapname = dr["MapName"].ToString();
			}
			catch
			{
			}
			try
			{
				// The value is cast rather than converted, so the field refers to the array object
				// taken from the row without copying it. A database null fails the cast and is
				// skipped. A missing key, however, gives null, which the cast accepts, and this
				// clears any earlier photo instead of keeping it.
				this._photo = (byte[])dr["Photo".ToString()];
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
		}
		public virtual int MapID
		{
			get
			{
				return this._mapid;
			}
			set
			{
				this._mapid = value;
			}
		}
		public virtual string MapNo
		{
			get
			{
				return this._mapno;
			}
			set
			{
				this._mapno = value;
			}
		}
		public virtual string MapName
		{
			get
			{
				return this._mapname;
			}
			set
			{
				this._mapname = value;
			}
		}
		public virtual byte[] Photo
		{
			get
			{
				return this._photo;
			}
			set
			{
				this._photo = value;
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
	}
}
