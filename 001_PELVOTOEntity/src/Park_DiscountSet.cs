/*
 * Maps one discount-settings row into a serializable object with one property per column. Every
 * way of building it ends in ConvertEntity: the IDataReader constructor and GetList first copy a
 * row into a Hashtable keyed by column name, and the Hashtable constructor passes its table
 * straight through. ConvertEntity then fills each field on its own, so a missing or unconvertible
 * column leaves only that field at its previous value while the rest still load.
 */
using System;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	[Serializable]
	public class Park_DiscountSet
	{
		#region		 Constructor

		public Park_DiscountSet()
		{
		}

		public Park_DiscountSet(System.Collections.Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		/// <summary>
		/// Does not call Read, so it copies whatever row the reader is positioned on. Column names
		/// become keys as returned, so two result columns with the same name make Hashtable.Add
		/// throw ArgumentException and construction fails.
		/// </summary>
		public Park_DiscountSet(System.Data.IDataReader dr)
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
		/// Builds one entity per row in table order; an empty table yields an empty list, not null.
		/// A fresh Hashtable per row keeps one row's values from carrying into the next.
		/// </summary>
		public static IList<Park_DiscountSet> GetList(System.Data.DataTable dt)
		{
			IList<Park_DiscountSet> list = new List<Park_DiscountSet>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				System.Collections.Hashtable ht = new System.Collections.Hashtable();
				foreach (System.Data.DataColumn column in dt.Columns)
				{
					ht.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
				}
				list.Add(new Park_DiscountSet(ht));
			}
			return list;
		}

		#endregion

		#region		 DataRow assign entity

		/// <summary>
		/// Keys are matched case-sensitively, so a column named autoid does not fill AutoID. Each
		/// assignment has its own try with an empty catch. An absent key makes ToString throw on
		/// null, and DBNull becomes an empty string that Convert rejects. In both cases the field
		/// keeps its current value: 0, false, DateTime.MinValue or null on a new object. Calling it
		/// again on an existing object therefore overlays only the columns that convert.
		/// </summary>
		public void ConvertEntity(System.Collections.Hashtable dr)
		{
			try
			{
				// Numbers parse through their text form: an int column of 7 becomes "7" and back
				// to 7, but a decimal 7.5 gives "7.5", which ToInt32 rejects, leaving the field
				// unchanged.
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch { }
			try
			{
				this._businessid = Convert.ToInt32(dr["BusinessID"].ToString());
			}
			catch { }
			try
			{
				this._discountid = Convert.ToInt32(dr["DiscountID"].ToString());
			}
			catch { }
			try
			{
				// A direct cast rather than a conversion: a missing key yields null and stores
				// null, while DBNull throws InvalidCastException and the old value stays.
				this._discountname = (string)dr["DiscountName"];
			}
			catch { }
			try
			{
				this._presenttype = Convert.ToInt32(dr["PresentType"].ToString());
			}
			catch { }
			try
			{
				this._discountrate = Convert.ToInt32(dr["DiscountRate"].ToString());
			}
			catch { }
			try
			{
				this._maxvalue = Convert.ToInt32(dr["MaxValue"].ToString());
			}
			catch { }
			try
			{
				// Convert.ToBoolean accepts only True or False text in any case; a bit column
				// arrives as a bool and round-trips, but an integer 1 gives "1" and is ignored.
				this._defaulttype = Convert.ToBoolean(dr["DefaultType"].ToString());
			}
			catch { }
			try
			{
				this._licensed = Convert.ToBoolean(dr["Licensed"].ToString());
			}
			catch { }
			try
			{
				this._licensecardno = (string)dr["LicenseCardNo"];
			}
			catch { }
			try
			{
				this._issuecoupon = Convert.ToBoolean(dr["IssueCoupon"].ToString());
			}
			catch { }
			try
			{
				this._couponname = (string)dr["CouponName"];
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
				// The DateTime passes through ToString and back in the current culture, and the
				// default format drops fractional seconds, so 10:15:30.250 is stored as 10:15:30.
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
			try
			{
				this._deviceid = Convert.ToInt32(dr["DeviceID"].ToString());
			}
			catch { }
			try
			{
				this._alipayStartDt = Convert.ToDateTime(dr["AlipayStartDt"].ToString());
			}
			catch { }
			try
			{
				this._alipayEndDt = Convert.ToDateTime(dr["AlipayEndDt"].ToString());
			}
			catch { }
			try
			{
				this._freeEndDt = Convert.ToDateTime(dr["FreeEndDt"].ToString());
			}
			catch { }
			try
			{
				this._freeStartDt = Convert.ToDateTime(dr["FreeStartDt"].ToString());
			}
			catch { }
		}

		#endregion


		#region		 Private Member Variable

		private int _autoid;
		private int _businessid;
		private int _discountid;
		private string _discountname;
		private int _presenttype;
		private int _discountrate;
		private int _maxvalue;
		private bool _defaulttype;
		private bool _licensed;
		private string _licensecardno;
		private bool _issuecoupon;
		private string _couponname;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private int _deviceid;
		private DateTime _alipayStartDt;
		private DateTime _alipayEndDt;
		private DateTime _freeEndDt;
		private DateTime _freeStartDt;

		#endregion
		
		#region		 Public Property

		/// <summary>
		/// Plain virtual accessors over the fields above, with no conversion or validation of their
		/// own.
		/// </summary>
		public virtual int AutoID { get { return _autoid; } set { _autoid = value; } }
		public virtual int BusinessID { get { return _businessid; } set { _businessid = value; } }
		public virtual int DiscountID { get { return _discountid; } set { _discountid = value; } }
		public virtual string DiscountName { get { return _discountname; } set { _discountname = value; } }
		public virtual int PresentType { get { return _presenttype; } set { _presenttype = value; } }
		public virtual int DiscountRate { get { return _discountrate; } set { _discountrate = value; } }
		public virtual int MaxValue { get { return _maxvalue; } set { _maxvalue = value; } }
		public virtual bool DefaultType { get { return _defaulttype; } set { _defaulttype = value; } }
		public virtual bool Licensed { get { return _licensed; } set { _licensed = value; } }
		public virtual string LicenseCardNo { get { return _licensecardno; } set { _licensecardno = value; } }
		public virtual bool IssueCoupon { get { return _issuecoupon; } set { _issuecoupon = value; } }
		public virtual string CouponName { get { return _couponname; } set { _couponname = value; } }
		public virtual string Remark { get { return _remark; } set { _remark = value; } }
		public virtual int COperID { get { return _coperid; } set { _coperid = value; } }
		public virtual DateTime CDateTime { get { return _cdatetime; } set { _cdatetime = value; } }
		public virtual int LMOperID { get { return _lmoperid; } set { _lmoperid = value; } }
		public virtual DateTime LMDateTime { get { return _lmdatetime; } set { _lmdatetime = value; } }
		public virtual int DeviceID { get { return _deviceid; } set { _deviceid = value; } }
        public virtual DateTime AlipayStartDt { get { return _alipayStartDt; } set { _alipayStartDt = value; } }
        public virtual DateTime AlipayEndDt { get { return _alipayEndDt; } set { _alipayEndDt = value; } }
        public virtual DateTime FreeEndDt { get { return _freeEndDt; } set { _freeEndDt = value; } }
        public virtual DateTime FreeStartDt { get { return _freeStartDt; } set { _freeStartDt = value; } }

		#endregion
	}
}
