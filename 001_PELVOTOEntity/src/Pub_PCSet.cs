/*
 * Holds one PC settings row, with number, host name, IP address, port, location, GPS flag and
 * port, remark, creator and modifier stamps and user id, as a serializable object. Rows from an
 * IDataReader or DataTable are copied into a Hashtable by column name and converted field by field
 * in ConvertEntity, each inside a try/catch that discards failures. The int fields are parsed from
 * text, while the long, bool and DateTime fields are unboxed directly, so those columns must
 * arrive as exactly the expected CLR type.
 */
using System;
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Pub_PCSet:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_PCSet
	{
		public Pub_PCSet()
		{}
		#region Model
		/// <summary>
		/// _autoid and _userid are long and filled by unboxing, so their column values must be
		/// boxed longs.
		/// </summary>
		private long _autoid;
		private string _pcno;
		private string _hostname;
		private string _ipaddress;
		private int _portno;
		private int _location;
		private bool _hasgps;
		private int _gpscom;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private long _userid;
		public virtual long AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		public virtual string PCNo
		{
			set{ _pcno=value;}
			get{return _pcno;}
		}
		public virtual string HostName
		{
			set{ _hostname=value;}
			get{return _hostname;}
		}
		public virtual string IPAddress
		{
			set{ _ipaddress=value;}
			get{return _ipaddress;}
		}
		public virtual int PortNo
		{
			set{ _portno=value;}
			get{return _portno;}
		}
		public virtual int Location
		{
			set{ _location=value;}
			get{return _location;}
		}
		public virtual bool HasGPS
		{
			set{ _hasgps=value;}
			get{return _hasgps;}
		}
		public virtual int GPSCOM
		{
			set{ _gpscom=value;}
			get{return _gpscom;}
		}
		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		public virtual long UserID
		{
			set{ _userid=value;}
			get{return _userid;}
		}
		#endregion Model
		#region 自动生成类转换
		 
		/// <summary>
		/// Creates the specified dr.
		/// </summary>
		/// <param name="dr">The dr.</param>
		public Pub_PCSet(Hashtable dr)
		{
			ConvertEntity(dr);
		} 
		 
		/// <summary>
		/// Initializes a new instance of the <see cref="Pub_PCSet"/> class.
		/// </summary>
		/// <param name="dr">The dr.</param>
		public Pub_PCSet(System.Data.IDataReader dr)
		{
			// Copies only the reader's current record, so Read must already have returned true;
			// repeated field names make Hashtable.Add throw.
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			} 
			ConvertEntity(ht);
		} 
		 
		/// <summary>
		/// Gets the list.
		/// </summary>
		/// <param name="dt">The dt.</param>
		/// <returns></returns>
		public static System.Collections.Generic.IList<Pub_PCSet> GetList(DataTable dt)
		{
			System.Collections.Generic.IList<Pub_PCSet> list = new System.Collections.Generic.List<Pub_PCSet>();
			// One entity per row, with cells looked up by column name so column order does not
			// matter.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();  
				foreach (DataColumn dc in dt.Columns)
				{
					ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				} 
				list.Add(new Pub_PCSet(ht));
			} 
			return list;
		} 
		 
		/// <summary>
		/// Converts the entity.
		/// </summary>
		/// <param name="dr">The dr.</param>
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// Unboxing needs an exact type match: a boxed long works, but a boxed int throws
				// InvalidCastException and AutoID stays 0.
				this._autoid = (long)dr["AutoID"]; 
			}
			catch { }
			try
			{
				this._pcno = (string)dr["PCNo"]; 
			}
			catch { }
			try
			{
				this._hostname = (string)dr["HostName"]; 
			}
			catch { }
			try
			{
				this._ipaddress = (string)dr["IPAddress"]; 
			}
			catch { }
			try
			{
				// int.Parse on the text form accepts any numeric type, e.g. a boxed long 8080
				// gives "8080" and then 8080; DBNull gives "" and leaves 0.
				this._portno = int.Parse(dr["PortNo"].ToString()); 
			}
			catch { }
			try
			{
				this._location = int.Parse(dr["Location"].ToString()); 
			}
			catch { }
			try
			{
				// Must be a boxed bool; a 0 or 1 integer fails the unbox and HasGPS stays false.
				this._hasgps = (bool)dr["HasGPS"]; 
			}
			catch { }
			try
			{
				this._gpscom = int.Parse(dr["GPSCOM"].ToString()); 
			}
			catch { }
			try
			{
				this._remark = (string)dr["Remark"]; 
			}
			catch { }
			try
			{
				this._coperid = int.Parse(dr["COperID"].ToString()); 
			}
			catch { }
			try
			{
				// A direct DateTime unbox keeps full precision, unlike text parsing; DBNull fails
				// and leaves DateTime.MinValue on a new object.
				this._cdatetime = (DateTime)dr["CDateTime"]; 
			}
			catch { }
			try
			{
				this._lmoperid = int.Parse(dr["LMOperID"].ToString()); 
			}
			catch { }
			try
			{
				this._lmdatetime = (DateTime)dr["LMDateTime"]; 
			}
			catch { }
			try
			{
				// Same exact-type rule as AutoID: only a boxed long is accepted, otherwise UserID
				// keeps its prior value.
				this._userid = (long)dr["UserID"]; 
			}
			catch { }
		}
		#endregion
	}
	
}
