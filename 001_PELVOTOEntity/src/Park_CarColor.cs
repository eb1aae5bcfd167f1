/*
 * Holds one car colour record, loaded like the other entities through per-column try blocks in
 * ConvertEntity. It also defines To<T>, an extension that turns a raw column value into T. To<T>
 * maps DBNull to default(T) and widens short and byte values to int before the final cast.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 车辆颜色
	/// </summary>
	[Serializable]
	public class Park_CarColor
	{
		private int _colorid;
		private string _colorname;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;

		public Park_CarColor()
		{ }
		public Park_CarColor(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public Park_CarColor(System.Data.IDataReader dr)
		{
			Hashtable Add = new Hashtable();
			for (int ii = 0; ii < dr.FieldCount; ii++)
			{
				Add.Add(dr.GetName(ii), dr[ii]);
			}
			ConvertEntity(Add);
		}

		public static IList<Park_CarColor> GetList(DataTable dt)
		{
			IList<Park_CarColor> list = new List<Park_CarColor>();
			for (int ii = 0; ii < dt.Rows.Count; ii++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dr in dt.Columns)
				{
					ht.Add(dr.ColumnName, dt.Rows[ii][dr.ColumnName]);
				}

				list.Add(new Park_CarColor(ht));
			}

			return list;
		}

		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				_colorid = Convert.ToInt32(dr["ColorID"].ToString());
			}
			catch { }
			try
			{
				// This is a direct cast, not ToString. A DBNull value makes the cast throw, so
				// ColorName stays null rather than becoming an empty string.
				_colorname = (string)dr["ColorName"];
			}
			catch { }
			try
			{
				_coperid = Convert.ToInt32(dr["COperID"].ToString());
			}
			catch { }
			try
			{
				_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			}
			catch { }
			try
			{
				_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			}
			catch { }
			try
			{
				_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}
			catch { }
		}

		public virtual int ColorID
		{
			get { return _colorid; }
			set { _colorid = value; }
		}
		public virtual string ColorName
		{
			get { return _colorname; }
			set { _colorname = value; }
		}
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value; }
		}
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
	}

	public static class EntityExtension
	{
		/// <summary>
		/// DBNull returns default(T), for example 0 for int or null for string. A plain null input
		/// throws when GetType is called.
		/// </summary>
		public static T To<T>(this object obj)
		{
			if (obj == DBNull.Value)
			{
				return default(T);
			}

			// A boxed value can only be unboxed to its exact type, so (T)obj on a boxed short with
			// T = int would throw. Converting first turns short 5 into a boxed int 5, which then
			// casts cleanly.
			if (obj.GetType() == typeof(short))
			{
				if (typeof(T) == typeof(int))
				{
					object v = Convert.ToInt32(obj);
					return (T)v;
				}
			}

			if (obj.GetType() == typeof(byte))
			{
				if (typeof(T) == typeof(int))
				{
					object v = Convert.ToInt32(obj);
					return (T)v;
				}
			}

			// Any other type mismatch, such as a boxed long asked for as int, reaches this cast
			// and throws InvalidCastException.
			return (T)obj;
		}
	}
}
