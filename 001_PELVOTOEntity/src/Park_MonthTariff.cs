/*
 * Loads one monthly tariff row the same way as the LED settings entity. Records are copied into a
 * Hashtable by column name, and ConvertEntity reads each known key in its own try block, skipping
 * failures. The last-maintenance operator and time are nullable, so a DBNull or missing value
 * there stays null instead of becoming 0 or DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 月票费率表（Park_MonthTariff）业务实体对象
	/// </summary>
	[Serializable]
	public class Park_MonthTariff
	{
		#region 键成员

		int _tariffid;
		string _tariffname;
		int _charge;
		string _remark;
		int _coperid;
		DateTime _cdatetime;
		/// <summary>
		/// These two fields are nullable, so an absent value can be told apart from 0.
		/// ConvertEntity assigns them only when parsing succeeds.
		/// </summary>
		int? _lmoperid;
		DateTime? _lmdatetime;
		int _cartypeid;

		#endregion

		#region 构造函数
		/// <summary>
		/// 表实体构造函数
		/// </summary>
		public Park_MonthTariff()
		{
		}
		/// <summary>
		/// Hashtable构造函数
		/// </summary>
		/// <param name="dr">Hashtable</param>
		public Park_MonthTariff(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		/// <summary>
		/// IDataReader构造函数
		/// </summary>
		/// <param name="dr">IDataReader</param>
		public Park_MonthTariff(System.Data.IDataReader dr)
		{

			Hashtable hs = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add throws on duplicate column names from the reader, and the
				// exception is not caught.
				hs.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(hs);
		}
		/// <summary>
		/// 获取表实体列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		public static System.Collections.Generic.IList<Park_MonthTariff> GetList(System.Data.DataTable dt)
		{
			System.Collections.Generic.IList<Park_MonthTariff> l = new System.Collections.Generic.List<Park_MonthTariff>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hs = new Hashtable();
				foreach (System.Data.DataColumn dc in dt.Columns)
				{
					hs.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				l.Add(new Park_MonthTariff(hs));
			}
			return l;
		}
		#endregion

		#region 转换实体

		/// <summary>
		/// 数据转换
		/// </summary>
		/// <param name="dr">需要转换的Hashtable</param>
		public void ConvertEntity(Hashtable dr)
		{

			//TariffID
			try
			{
				this._tariffid = Convert.ToInt32(dr["TariffID"].ToString());
			}
			catch { }
			//TariffName
			try
			{
				// TariffName and Remark use direct casts. A missing key assigns null. DBNull
				// throws InvalidCastException, which is swallowed, leaving the default null. Both
				// cases therefore end as null on a new object.
				this._tariffname = (string)dr["TariffName"];
			}
			catch { }
			//Charge
			try
			{
				// Charge is parsed from text as an int. A decimal column value such as 100.00
				// becomes text with a separator, fails parsing, and leaves Charge at 0 on a new
				// object.
				this._charge = Convert.ToInt32(dr["Charge"].ToString());
			}
			catch { }
			//Remark
			try
			{
				this._remark = (string)dr["Remark"];
			}
			catch { }
			//COperID
			try
			{
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
			}
			catch { }
			//CDateTime
			try
			{
				this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			}
			catch { }
			//LMOperID
			try
			{
				// DBNull becomes an empty string that fails Convert.ToInt32, so LMOperID keeps
				// null. A successful parse is implicitly wrapped into int?.
				this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			}
			catch { }
			//LMDateTime
			try
			{
				// LMDateTime is parsed the same way. A successful parse loses milliseconds in the
				// text round trip.
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}
			catch { }
			//CarTypeID
			try
			{
				this._cartypeid = Convert.ToInt32(dr["CarTypeID"].ToString());
			}
			catch { }
		}
		#endregion

		#region 属性

		/// <summary>
		/// 费率编号
		/// 
		/// </summary>
		public virtual int TariffID
		{
			get { return _tariffid; }
			set { _tariffid = value; }
		}

		/// <summary>
		/// 费率名称
		/// 
		/// </summary>
		public virtual string TariffName
		{
			get { return _tariffname; }
			set { _tariffname = value; }
		}

		/// <summary>
		/// 费率价格
		/// 
		/// </summary>
		public virtual int Charge
		{
			get { return _charge; }
			set { _charge = value; }
		}

		/// <summary>
		/// 备注
		/// 
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		/// <summary>
		/// 创建人操作员号
		/// 
		/// </summary>
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}

		/// <summary>
		/// 创建日期时间
		/// 
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}

		/// <summary>
		/// 最后维护人操作员号
		/// 
		/// </summary>
		public virtual int? LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}

		/// <summary>
		/// 最后维护日期时间
		/// 
		/// </summary>
		public virtual DateTime? LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}

		/// <summary>
		/// 车型ID
		/// 
		/// </summary>
		public virtual int CarTypeID
		{
			get { return _cartypeid; }
			set { _cartypeid = value; }
		}
		#endregion

	}
}
