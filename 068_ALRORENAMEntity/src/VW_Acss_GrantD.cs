/*
 * Holds one row of grant data: group and door names, controller number, door number, time group, a
 * deleted flag, and creation and last-change values. It loads from a Hashtable, the current
 * IDataReader record or each DataTable row through ConvertEntity. Unlike the creation fields, the
 * last-change operator and time are nullable, so a row with no change recorded can be told apart
 * from one with a real value. Every column is converted in its own try block, which leaves a field
 * untouched when its value is missing or does not convert.
 */
using System;
using System.Collections;
using System.Data;

namespace ALROREN.AM.Entity
{
	[Serializable]
	public class VW_Acss_GrantD
	{
		private string _groupname;
		private string _doorname;
		private int _autoid;
		private int _grantid;
		private int _ctrlgroupid;
		private string _controllerno;
		private int _doorno;
		private int _timegroupid;
		private bool _isdeleted;
		private int _coperid;
		private DateTime _cdatetime;
		/// <summary>
		/// Null until a convertible LMOperID is read. A database null makes the conversion throw,
		/// so on a new object the field stays null instead of becoming 0.
		/// </summary>
		private int? _lmoperid;
		private DateTime? _lmdatetime;
		public VW_Acss_GrantD()
		{
		}
		public VW_Acss_GrantD(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}
		/// <summary>
		/// Hashtable.Add rejects a repeated column name with ArgumentException, which a joined
		/// query returning, for example, two AutoID columns would hit. The exception is not caught
		/// here.
		/// </summary>
		public VW_Acss_GrantD(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				hashtable.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(hashtable);
		}
		public static global::System.Collections.Generic.IList<VW_Acss_GrantD> GetList(DataTable dt)
		{
			global::System.Collections.Generic.IList<VW_Acss_GrantD> list = new global::System.Collections.Generic.List<VW_Acss_GrantD>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hashtable = new Hashtable();
				foreach (DataColumn dataColumn in dt.Columns)
				{
					hashtable.Add(dataColumn.ColumnName, dt.Rows[i][dataColumn.ColumnName]);
				}
				list.Add(new VW_Acss_GrantD(hashtable));
			}
			return list;
		}
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// Text columns go through ToString, so a database null becomes an empty string
				// rather than null, while a missing column leaves the field null.
				this._groupname = dr["GroupName"].ToString();
			}
			catch
			{
			}
			try
			{
				this._doorname = dr["DoorName"].ToString();
			}
			catch
			{
			}
			try
			{
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._grantid = Convert.ToInt32(dr["GrantID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString());
			}
			catch
			{
			}
			try
			{
				this._controllerno = dr["ControllerNo"].ToString();
			}
			catch
			{
			}
			try
			{
				this._doorno = Convert.ToInt32(dr["DoorNo"].ToString());
			}
			catch
			{
			}
			try
			{
				this._timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString());
			}
			catch
			{
			}
			try
			{
				// IsDeleted loads only from text that Convert.ToBoolean accepts, "True" or
				// "False". A 1 or 0 stored as a number throws and leaves false, so such a row
				// reads as not deleted.
				this._isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString());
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
				this._lmoperid = new int?(Convert.ToInt32(dr["LMOperID"].ToString()));
			}
			catch
			{
			}
			try
			{
				// The DateTime? wrapper is built only after the conversion succeeds. On failure
				// the assignment never runs, and any earlier value, or null on a new object,
				// stays.
				this._lmdatetime = new DateTime?(Convert.ToDateTime(dr["LMDateTime"].ToString()));
			}
			catch
			{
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
		public virtual string DoorName
		{
			get
			{
				return this._doorname;
			}
			set
			{
				this._doorname = value;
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
		public virtual int GrantID
		{
			get
			{
				return this._grantid;
			}
			set
			{
				this._grantid = value;
			}
		}
		public virtual int CtrlGroupID
		{
			get
			{
				return this._ctrlgroupid;
			}
			set
			{
				this._ctrlgroupid = value;
			}
		}
		public virtual string ControllerNo
		{
			get
			{
				return this._controllerno;
			}
			set
			{
				this._controllerno = value;
			}
		}
		public virtual int DoorNo
		{
			get
			{
				return this._doorno;
			}
			set
			{
				this._doorno = value;
			}
		}
		public virtual int TimeGroupID
		{
			get
			{
				return this._timegroupid;
			}
			set
			{
				this._timegroupid = value;
			}
		}
		public virtual bool IsDeleted
		{
			get
			{
				return this._isdeleted;
			}
			set
			{
				this._isdeleted = value;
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
		public virtual int? LMOperID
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
		public virtual DateTime? LMDateTime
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
