/*
 * Maps database rows to per-PC settings records. Each record holds number, host name, IP address,
 * port, location, GPS flag and port, remark, creator and last-modifier IDs and times, user ID and
 * camera IP address. Rows from a data reader or a DataTable are copied into a Hashtable keyed by
 * column name, and ConvertEntity fills each field from its column on its own. Several fields use
 * direct unboxing casts, which need the stored value to be exactly the field's type.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
	/// 实体类Pub_PCSet(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_PCSet {
		#region constructor functions
		public Pub_PCSet() {}
		public Pub_PCSet(Hashtable dr) {
			ConvertEntity(dr);
		}
		public Pub_PCSet(IDataReader dr) {
			Hashtable dr1 = new System.Collections.Hashtable();
			// Copies only the reader's current row; a repeated column name makes Hashtable.Add
			// throw.
			for (int i = 0; i < dr.FieldCount; ++i) {
				dr1.Add(dr.GetName(i), dr[i]); 
			}
			ConvertEntity(dr1);
		}
		#endregion
		
		#region public static functions
		///<summary>
		///根据DataTable,返回Pub_PCSet列表
		///</summary>
		///<param name="dt">DataTable</param>
		///<returns></returns>
		public static IList<Pub_PCSet> GetList(DataTable dt) {
			IList<Pub_PCSet> listpub_pcset = new List<Pub_PCSet>();
			// Makes one entity per row, in row order; an empty table gives an empty list.
			for(int i = 0;i < dt.Rows.Count;i++){			
				Hashtable hs = new System.Collections.Hashtable();
				foreach (DataColumn dc in dt.Columns) {
					hs.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				listpub_pcset.Add(new Pub_PCSet(hs));
			}
			return listpub_pcset;
		}
		#endregion
		
		#region private functions
		public void ConvertEntity(Hashtable dr) {
			// Unboxing needs a boxed long exactly. An int-typed AutoID column throws
			// InvalidCastException here and leaves the field at 0, as a DBNull does.
			try { _autoid = (long)(dr["AutoID"]); } catch {}
			try { _pcno = (string)(dr["PCNo"]); } catch {}
			try { _hostname = (string)(dr["HostName"]); } catch {}
			try { _ipaddress = (string)(dr["IPAddress"]); } catch {}
			// int.Parse works on the text. A DBNull gives "" and a missing key throws on ToString;
			// both leave the field at 0.
			try { _portno = int.Parse(dr["PortNo"].ToString()); } catch {}
			try { _location = int.Parse(dr["Location"].ToString()); } catch {}
			// Needs a boxed bool; a DBNull or any other type leaves false.
			try { _hasgps = (bool)(dr["HasGPS"]); } catch {}
			try { _gpscom = int.Parse(dr["GPSCOM"].ToString()); } catch {}
			try { _remark = (string)(dr["Remark"]); } catch {}
			try { _coperid = int.Parse(dr["COperID"].ToString()); } catch {}
			// A NULL creation time leaves DateTime's default value rather than null, because the
			// field is not nullable.
			try { _cdatetime = (DateTime)(dr["CDateTime"]); } catch {}
			try { _lmoperid = int.Parse(dr["LMOperID"].ToString()); } catch {}
			try { _lmdatetime = (DateTime)(dr["LMDateTime"]); } catch {}
			// Follows the same exact-long rule as AutoID, so an int-typed column leaves 0.
			try { _userid = (long)(dr["UserID"]); } catch {}
			// A DBNull fails the string cast and leaves the field null, which is the same result
			// as a missing column.
			try { _cameraIPAddress = (string)(dr["CameraIPAddress"]); } catch {}
		}
		#endregion
		
		#region model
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
		private string _cameraIPAddress;

		/// <summary>
		/// AutoID
		/// </summary>
		public virtual long AutoID {
			get { return _autoid; }
			set { _autoid = value; }
		}
		/// <summary>
		/// PCNo
		/// </summary>
		public virtual string PCNo {
			get { return _pcno; }
			set { _pcno = value; }
		}
		/// <summary>
		/// HostName
		/// </summary>
		public virtual string HostName {
			get { return _hostname; }
			set { _hostname = value; }
		}
		/// <summary>
		/// IPAddress
		/// </summary>
		public virtual string IPAddress {
			get { return _ipaddress; }
			set { _ipaddress = value; }
		}
		/// <summary>
		/// PortNo
		/// </summary>
		public virtual int PortNo {
			get { return _portno; }
			set { _portno = value; }
		}
		/// <summary>
		/// Location
		/// </summary>
		public virtual int Location {
			get { return _location; }
			set { _location = value; }
		}
		/// <summary>
		/// HasGPS
		/// </summary>
		public virtual bool HasGPS {
			get { return _hasgps; }
			set { _hasgps = value; }
		}
		/// <summary>
		/// GPSCOM
		/// </summary>
		public virtual int GPSCOM {
			get { return _gpscom; }
			set { _gpscom = value; }
		}
		/// <summary>
		/// Remark
		/// </summary>
		public virtual string Remark {
			get { return _remark; }
			set { _remark = value; }
		}
		/// <summary>
		/// COperID
		/// </summary>
		public virtual int COperID {
			get { return _coperid; }
			set { _coperid = value; }
		}
		/// <summary>
		/// CDateTime
		/// </summary>
		public virtual DateTime CDateTime {
			get { return _cdatetime; }
			set { _cdatetime = value; }
		}
		/// <summary>
		/// LMOperID
		/// </summary>
		public virtual int LMOperID {
			get { return _lmoperid; }
			set { _lmoperid = value; }
		}
		/// <summary>
		/// LMDateTime
		/// </summary>
		public virtual DateTime LMDateTime {
			get { return _lmdatetime; }
			set { _lmdatetime = value; }
		}
		/// <summary>
		/// UserID
		/// </summary>
		public virtual long UserID {
			get { return _userid; }
			set { _userid = value; }
		}
		/// <summary>
		/// CameraIPAddress
		/// </summary>
		public virtual string CameraIPAddress {
			get { return _cameraIPAddress; }
			set { _cameraIPAddress = value; }
		}
		#endregion
	}
}
