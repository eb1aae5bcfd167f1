/*
 * Holds one area-parameter record and fills it from a Hashtable, from the current row of a data
 * reader, or from every row of a DataTable. The reader constructor and GetList both first copy
 * each column into a Hashtable keyed by column name and then hand it to ConvertEntity, so all
 * three paths share one mapping. ConvertEntity reads each column in its own try block. A missing
 * key, a DBNull or an unparsable value therefore leaves only that field at its default, and the
 * rest still load.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 区域参数
	/// </summary>
	[Serializable]
	public class Acss_AreaParams
	{
		private string _areano;
		private int _location;
		private int _areaid;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
        /// <summary>
        /// ConvertEntity never sets LocationStr or AreaIDSName, so callers must fill them.
        /// </summary>
        public string LocationStr;

        private string _areaids;
        public string AreaIDSName = "";

		public Acss_AreaParams()
		{ }
		public Acss_AreaParams(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public Acss_AreaParams(System.Data.IDataReader dr)
		{
			Hashtable Add = new Hashtable();
			// Hashtable keys compare case-sensitively here, so a reader column must be spelled
			// exactly like the names in ConvertEntity (for example "AreaNo"). Two reader columns
			// with the same name make Add throw, and the constructor fails.
			for (int ii = 0; ii < dr.FieldCount; ii++)
			{
				Add.Add(dr.GetName(ii), dr[ii]);
			}
			ConvertEntity(Add);
		}

		public static IList<Acss_AreaParams> GetList(DataTable dt)
		{
			IList<Acss_AreaParams> list = new List<Acss_AreaParams>();
			for (int ii = 0; ii < dt.Rows.Count; ii++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dr in dt.Columns)
				{
					ht.Add(dr.ColumnName, dt.Rows[ii][dr.ColumnName]);
				}

				// An empty table yields an empty list, not null.
				list.Add(new Acss_AreaParams(ht));
			}

			return list;
		}

		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// A missing key gives null and ToString throws, so the field stays null. A DBNull
				// value instead becomes an empty string.
				_areano = dr["AreaNo"].ToString();
			}
			catch { }
			try
			{
				// Numbers go through text: DBNull becomes "" and Convert.ToInt32("") throws, so
				// Location stays 0.
				_location = Convert.ToInt32(dr["Location"].ToString());
			}
			catch { }
			try
			{
				_areaid = Convert.ToInt32(dr["AreaID"].ToString());
			}
			catch { }
			try
			{
				_remark = dr["Remark"].ToString();
			}
			catch { }
			try
			{
				_coperid = Convert.ToInt32(dr["COperID"].ToString());
			}
			catch { }
			try
			{
				// The value is written as text in the current culture and parsed back, so the
				// default format drops milliseconds, and 10:15:30.750 loads as 10:15:30.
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
			try
			{
				_areaids = dr["AreaIDS"].ToString();
			}
			catch { }
		}

		public virtual string AreaNo
		{
			get { return _areano; }
			set { _areano = value; }
		}
		public virtual int Location
		{
			get { return _location; }
			set { _location = value; }
		}
		public virtual int AreaID
		{
			get { return _areaid; }
			set { _areaid = value; }
		}
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value; }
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
		public virtual string AreaIDS
		{
			get { return _areaids; }
			set { _areaids = value; }
		}
	}
}
