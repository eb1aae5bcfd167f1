/*
 * Holds one row of controller data, nine fields from MainCtrlNo to AutoID, and fills them from a
 * Hashtable, the current IDataReader record or each DataTable row. The two non-Hashtable paths
 * first collect name/value pairs and then call ConvertEntity. That method reads each column by
 * name in its own try block, and the block order carries no meaning, since no field depends on
 * another.
 */
using System;
using System.Collections;
using System.Data;

namespace ALROREN.AM.Entity
{
	[Serializable]
	public class Acss_MainCtrl
	{
		private string _mainctrlno;
		private int _deviceid;
		private int _address;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private int _autoid;
		public Acss_MainCtrl()
		{
		}
		public Acss_MainCtrl(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}
		/// <summary>
		/// Reads only the record the reader is currently on, so the caller advances the reader with
		/// Read before building each new object.
		/// </summary>
		public Acss_MainCtrl(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				hashtable.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hashtable);
		}
		public static global::System.Collections.Generic.IList<Acss_MainCtrl> GetList(DataTable dt)
		{
			global::System.Collections.Generic.IList<Acss_MainCtrl> list = new global::System.Collections.Generic.List<Acss_MainCtrl>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hashtable = new Hashtable();
				foreach (DataColumn dataColumn in dt.Columns)
				{
					hashtable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
				}
				list.Add(new Acss_MainCtrl(hashtable));
			}
			return list;
		}
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// Kept as text, so a controller number such as "007" keeps its leading zeros. A
				// database null becomes an empty string rather than null.
				this._mainctrlno = dr["MainCtrlNo"].ToString();
			}
			catch
			{
			}
			try
			{
				// A value outside int range, such as 3000000000, makes Convert.ToInt32 throw
				// OverflowException; it is caught, and DeviceID keeps 0 on a new object.
				this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._address = Convert.ToInt32(dr["Address"].ToString());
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
			// AutoID is read last but independently, so a failure here leaves the eight fields
			// already set in place.
			try
			{
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch
			{
			}
		}
		public virtual string MainCtrlNo
		{
			get
			{
				return this._mainctrlno;
			}
			set
			{
				this._mainctrlno = value;
			}
		}
		public virtual int DeviceID
		{
			get
			{
				return this._deviceid;
			}
			set
			{
				this._deviceid = value;
			}
		}
		public virtual int Address
		{
			get
			{
				return this._address;
			}
			set
			{
				this._address = value;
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
	}
}
