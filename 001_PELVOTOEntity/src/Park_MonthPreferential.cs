/*
 * Holds one row of monthly preferential settings. Reader rows and DataTable rows are copied into a
 * Hashtable keyed by column name and handed to ConvertEntity, which sets each field on its own.
 * Columns that are absent or fail to convert leave their field unchanged rather than stopping the
 * load.
 */
using System;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	[Serializable]
	public class Park_MonthPreferential
	{
		#region		 Constructor

		public Park_MonthPreferential()
		{
		}

		public Park_MonthPreferential(System.Collections.Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		/// <summary>
		/// Copies every field of the reader's current row; a repeated column name makes
		/// Hashtable.Add throw ArgumentException before any field is set.
		/// </summary>
		public Park_MonthPreferential(System.Data.IDataReader dr)
		{
			System.Collections.Hashtable ht = new System.Collections.Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(ht);
		}

		#endregion


		#region		 DataTable transform List

		/// <summary>
		/// Returns one entity per DataTable row, in row order, or an empty list for an empty table.
		/// </summary>
		public static IList<Park_MonthPreferential> GetList(System.Data.DataTable dt)
		{
			IList<Park_MonthPreferential> list = new List<Park_MonthPreferential>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				System.Collections.Hashtable ht = new System.Collections.Hashtable();
				foreach (System.Data.DataColumn column in dt.Columns)
				{
					ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
				}
				list.Add(new Park_MonthPreferential(ht));
			}
			return list;
		}

		#endregion

		#region		 DataRow assign entity

		public void ConvertEntity(System.Collections.Hashtable dr)
		{
			try
			{
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch { }
			try
			{
				// PreferentialType is cast rather than converted, so the value must already be a
				// string: a numeric column throws InvalidCastException here and leaves the field
				// null.
				this._preferentialtype = (string)dr["PreferentialType"];
			}
			catch { }
			try
			{
				this._months = Convert.ToInt32(dr["Months"].ToString());
			}
			catch { }
			try
			{
				// Preferential is read as a whole number; text such as "0.8" fails ToInt32, and on
				// a new object the field stays 0.
				this._preferential = Convert.ToInt32(dr["Preferential"].ToString());
			}
			catch { }
			try
			{
				this._remark = (string)dr["Remark"];
			}
			catch { }
			try
			{
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
			}
			catch { }
			try
			{
				this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			}
			catch { }
			try
			{
				this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			}
			catch { }
			try
			{
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}
			catch { }
		}

		#endregion


		#region		 Private Member Variable

		private int _autoid;
		private string _preferentialtype;
		private int _months;
		private int _preferential;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;

		#endregion
		
		#region		 Public Property

		public virtual int AutoID { get { return _autoid; } set { _autoid = value; } }
		public virtual string PreferentialType { get { return _preferentialtype; } set { _preferentialtype = value; } }
		public virtual int Months { get { return _months; } set { _months = value; } }
		public virtual int Preferential { get { return _preferential; } set { _preferential = value; } }
		public virtual string Remark { get { return _remark; } set { _remark = value; } }
		public virtual int COperID { get { return _coperid; } set { _coperid = value; } }
		public virtual DateTime CDateTime { get { return _cdatetime; } set { _cdatetime = value; } }
		public virtual int LMOperID { get { return _lmoperid; } set { _lmoperid = value; } }
		public virtual DateTime LMDateTime { get { return _lmdatetime; } set { _lmdatetime = value; } }

		#endregion
	}
}
