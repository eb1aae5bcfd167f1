/*
 * Holds one free-period row of a tariff and fills itself from a Hashtable keyed by column name.
 * The IDataReader constructor and GetList both copy every column into a Hashtable and then call
 * ConvertEntity, so all construction routes share one column-to-field mapping. Each field is read
 * in its own try block, so one missing, null or unparsable column leaves only that field unchanged
 * while the rest still load.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	[Serializable]
	public class Park_FreePeriod
	{
		private int _autoid;

		/// <summary>
		/// 费率表ID
		/// </summary>
		private int _tariffid;

		/// <summary>
		/// 免费时段名称
		/// </summary>
		private string _freeperiodname;

		/// <summary>
		/// 开始时间
		/// </summary>
		private DateTime _sttime;

		/// <summary>
		/// 结束时间
		/// </summary>
		private DateTime _endtime;

		/// <summary>
		/// 备注
		/// </summary>
		private string _remark;

		/// <summary>
		/// 创建人ID
		/// </summary>
		private int _coperid;

		/// <summary>
		/// 创建时间
		/// </summary>
		private DateTime _cdatetime;

		/// <summary>
		/// 修改人ID
		/// </summary>
		private int _lmoperid;

		/// <summary>
		/// 修改时间
		/// </summary>
		private DateTime _lmdatetime;

		public Park_FreePeriod()
		{
		}

		public Park_FreePeriod(Hashtable dr)
		{
			// ConvertEntity can also be called again on an existing object; any field whose column
			// is absent or bad keeps its earlier value instead of being reset.
			this.ConvertEntity(dr);
		}

		public Park_FreePeriod(IDataReader dr)
		{
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws on a repeated key, so a result set with two columns of the
				// same name makes this constructor throw before any field is set.
				ht.Add(dr.GetName(i), dr[i]);
			}
			this.ConvertEntity(ht);
		}

		public static IList<PELVOTO.Entity.Park_FreePeriod> GetList(DataTable dt)
		{
			IList<PELVOTO.Entity.Park_FreePeriod> list = new List<PELVOTO.Entity.Park_FreePeriod>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn column in dt.Columns)
				{
					// Each row gets a fresh Hashtable, so values from one row never carry into the
					// next entity.
					dr.Add(column.ColumnName, dt.Rows[i][column.ColumnName]);
				}
				list.Add(new Park_FreePeriod(dr));
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// A missing key gives null, and null.ToString() throws; a DBNull gives "", and
				// Convert.ToInt32("") throws FormatException. Both are swallowed, so a new object
				// keeps 0.
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}
			catch { }
			try
			{
				this._tariffid = Convert.ToInt32(dr["TariffID"].ToString());
			}
			catch { }
			try
			{
				// Casting a DBNull to string throws InvalidCastException, which is swallowed, so
				// the name stays null.
				this._freeperiodname = (string)dr["FreePeriodName"];
			}
			catch { }
			try
			{
				// The value is turned into text and parsed back with the current culture, so the
				// ToString and ToDateTime calls must agree on the culture's date format.
				this._sttime = Convert.ToDateTime(dr["StTime"].ToString());
			}
			catch { }
			try
			{
				this._endtime = Convert.ToDateTime(dr["EndTime"].ToString());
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

		public virtual int AutoID
		{
			get { return _autoid; }
			set { _autoid = value; }
		}

		/// <summary>
		/// 费率表ID
		/// </summary>
		public virtual int TariffID
		{
			get { return _tariffid; }
			set { _tariffid = value; }
		}

		/// <summary>
		/// 免费时段名称
		/// </summary>
		public virtual string FreePeriodName
		{
			get { return _freeperiodname; }
			set { _freeperiodname = value; }
		}

		/// <summary>
		/// 开始时间
		/// </summary>
		public virtual DateTime StTime
		{
			get { return _sttime; }
			set { _sttime = value; }
		}

		/// <summary>
		/// 结束时间
		/// </summary>
		public virtual DateTime EndTime
		{
			get { return _endtime; }
			set { _endtime = value; }
		}

		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		/// <summary>
		/// 创建人ID
		/// </summary>
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}

		/// <summary>
		/// 创建时间
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}

		/// <summary>
		/// 修改人ID
		/// </summary>
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		/// <summary>
		/// 修改时间
		/// </summary>
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
	}
}
