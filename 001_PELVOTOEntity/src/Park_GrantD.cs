/*
 * Turns one database row, given as an IDataReader, a DataTable row or a Hashtable of column name
 * to value, into a typed object with eleven settable properties. The reader constructor and
 * GetList both first copy the row into a Hashtable and then hand it to ConvertEntity, where all
 * parsing happens. Each column is converted in its own try block, so a missing, NULL or
 * unparseable column leaves only that field unchanged and the rest of the row still loads.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Model object of the table 'Park_GrantD'.
	/// </summary>
	[Serializable]
	public class Park_GrantD
	{
		#region Constructors

		public Park_GrantD()
		{
		}

		public Park_GrantD(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		/// <summary>
		/// Copies every column of the reader's current row into a Hashtable keyed by column name,
		/// so the reader must already be on a row; Hashtable.Add throws if two columns share a
		/// name, as with one name selected from two joined tables.
		/// </summary>
		public Park_GrantD(IDataReader dr)
		{
			Hashtable dictionary = new Hashtable();

			for (int i = 0; i < dr.FieldCount; i++)
			{
				dictionary.Add(dr.GetName(i), dr[i]);
			}

			ConvertEntity(dictionary);
		}
		#endregion

		/// <summary>
		/// 返回一个列表
		/// </summary>
		public static IList<Park_GrantD> GetList(DataTable dt)
		{
			IList<Park_GrantD> arr = new List<Park_GrantD>();
			for (int j = 0; j < dt.Rows.Count; j++)
			{
				Hashtable dictionary = new Hashtable();
				foreach (DataColumn item in dt.Columns)
				{
					dictionary.Add(item.ColumnName, dt.Rows[j][item.ColumnName]);
				}
				arr.Add(new Park_GrantD(dictionary));
			}
			return arr;
		}
		#region ConvertEntity
		/// <summary>
		/// Keys are matched case-sensitively. A missing key gives null and ToString throws, and
		/// DBNull gives an empty string that Convert.ToInt32 rejects; both are swallowed, so a NULL
		/// GrantID leaves GrantID at 0, or at its earlier value when ConvertEntity runs again on a
		/// filled object.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				_autoid = Convert.ToInt32(dr["AutoID"].ToString());
				
			}
			catch {}
			try
			{
				_grantid = Convert.ToInt32(dr["GrantID"].ToString());
				
			}
			catch {}
			try
			{
				_timegroupid = Convert.ToInt32(dr["TimeGroupID"].ToString());
				
			}
			catch {}
			try
			{
				// Convert.ToBoolean accepts only the text True or False in any case, which is what
				// a boxed bool prints; a flag stored as 1 would fail and leave IsDeleted false.
				_isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString());
				
			}
			catch {}
			try
			{
				_coperid = Convert.ToInt32(dr["COperID"].ToString());
				
			}
			catch {}
			try
			{
				_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
				
			}
			catch {}
			try
			{
				_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
				
			}
			catch {}
			try
			{
				_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
				
			}
			catch {}
			try
			{
				_ctrlgroupid = Convert.ToInt32(dr["CtrlGroupID"].ToString());
				
			}
			catch {}
			try
			{
				_areaid = Convert.ToInt32(dr["AreaID"].ToString());
				
			}
			catch {}
			try
			{
				// Read through ToString, so a NULL ControllerNo becomes an empty string rather
				// than null; only a missing key leaves it null.
				_controllerno = dr["ControllerNo"].ToString();
				
			}
			catch {}
		}
		#endregion

		#region Public Properties
		public virtual int AutoID
		{
			get {return _autoid;}
			set {_autoid = value;}
		}

		public virtual int GrantID
		{
			get {return _grantid;}
			set {_grantid = value;}
		}

		public virtual int TimeGroupID
		{
			get {return _timegroupid;}
			set {_timegroupid = value;}
		}

		public virtual bool IsDeleted
		{
			get {return _isdeleted;}
			set {_isdeleted = value;}
		}

		public virtual int COperID
		{
			get {return _coperid;}
			set {_coperid = value;}
		}

		public virtual DateTime CDateTime
		{
			get {return _cdatetime;}
			set {_cdatetime = value;}
		}

		public virtual int LMOperID
		{
			get {return _lmoperid;}
			set {_lmoperid = value;}
		}

		public virtual DateTime LMDateTime
		{
			get {return _lmdatetime;}
			set {_lmdatetime = value;}
		}

		public virtual int CtrlGroupID
		{
			get {return _ctrlgroupid;}
			set {_ctrlgroupid = value;}
		}

		public virtual int AreaID
		{
			get {return _areaid;}
			set {_areaid = value;}
		}

		public virtual string ControllerNo
		{
			get {return _controllerno;}
			set {_controllerno = value;}
		}
		#endregion
		
		#region Private Variables
		private int _autoid;
		private int _grantid;
		private int _timegroupid;
		private bool _isdeleted;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private int _ctrlgroupid;
		private int _areaid;
		private string _controllerno;
		#endregion
	}
}
