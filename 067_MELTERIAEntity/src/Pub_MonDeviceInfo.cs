/*
 * Maps database rows to monitoring-device records. Each record holds the device number and name,
 * site, type, three address values, map number, X/Y/Z position, angle, owning module, view flag,
 * remark and video URL. A row from a data reader, or each row of a DataTable, is first copied into
 * a Hashtable keyed by column name. ConvertEntity then fills each field from its own column,
 * independently of the others.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
	/// 实体类Pub_MonDeviceInfo(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_MonDeviceInfo {
		#region constructor functions
		public Pub_MonDeviceInfo() {}
		public Pub_MonDeviceInfo(Hashtable dr) {
			ConvertEntity(dr);
		}
		public Pub_MonDeviceInfo(IDataReader dr) {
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
		///根据DataTable,返回Pub_MonDeviceInfo列表
		///</summary>
		///<param name="dt">DataTable</param>
		///<returns></returns>
		public static IList<Pub_MonDeviceInfo> GetList(DataTable dt) {
			IList<Pub_MonDeviceInfo> listpub_mondeviceinfo = new List<Pub_MonDeviceInfo>();
			// Makes one entity per row, in row order; an empty table gives an empty list.
			for(int i = 0;i < dt.Rows.Count;i++){			
				Hashtable hs = new System.Collections.Hashtable();
				foreach (DataColumn dc in dt.Columns) {
					hs.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				listpub_mondeviceinfo.Add(new Pub_MonDeviceInfo(hs));
			}
			return listpub_mondeviceinfo;
		}
		#endregion
		
		#region private functions
		public void ConvertEntity(Hashtable dr) {
			// Numeric columns go through their text form. A missing key throws on ToString, and a
			// DBNull gives an empty string that fails to parse; either way the catch leaves the
			// field at 0. A value such as 12.5 also fails ToInt32 from text and stays 0.
			try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); } catch {}
			// String columns are cast directly. A missing key yields null, while a DBNull or a
			// non-string value fails the cast, and the field again stays null.
			try { _devno = (string)(dr["DevNo"]); } catch {}
			try { _devname = (string)(dr["DevName"]); } catch {}
			try { _siteid = Convert.ToInt32(dr["SiteID"].ToString()); } catch {}
			try { _typeid = Convert.ToInt32(dr["TypeID"].ToString()); } catch {}
			try { _nodeaddress = Convert.ToInt32(dr["NodeAddress"].ToString()); } catch {}
			try { _address = Convert.ToInt32(dr["Address"].ToString()); } catch {}
			try { _partaddress = Convert.ToInt32(dr["PartAddress"].ToString()); } catch {}
			try { _mapno = (string)(dr["MapNo"]); } catch {}
			try { _x = Convert.ToInt32(dr["X"].ToString()); } catch {}
			try { _y = Convert.ToInt32(dr["Y"].ToString()); } catch {}
			try { _z = Convert.ToInt32(dr["Z"].ToString()); } catch {}
			try { _angle = Convert.ToInt32(dr["Angle"].ToString()); } catch {}
			try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); } catch {}
			// The value's text is parsed, so a bool read as "True" or "False" converts, while a
			// numeric 1 or 0 fails and leaves IsView false.
			try { _isview = Convert.ToBoolean(dr["IsView"].ToString()); } catch {}
			try { _remark = (string)(dr["Remark"]); } catch {}
			try { _videourl = (string)(dr["VideoURL"]); } catch {}
		}
		#endregion
		
		#region model
		private int _autoid;
		private string _devno;
		private string _devname;
		private int _siteid;
		private int _typeid;
		private int _nodeaddress;
		private int _address;
		private int _partaddress;
		private string _mapno;
		private int _x;
		private int _y;
		private int _z;
		private int _angle;
		private int _moduleid;
		private bool _isview;
		private string _remark;
		private string _videourl;

		/// <summary>
		/// 主键
		/// </summary>
		public virtual int AutoID {
			get { return _autoid; }
			set { _autoid = value; }
		}
		/// <summary>
		/// 设备编号
		/// </summary>
		public virtual string DevNo {
			get { return _devno; }
			set { _devno = value; }
		}
		/// <summary>
		/// 设备名称
		/// </summary>
		public virtual string DevName {
			get { return _devname; }
			set { _devname = value; }
		}
		/// <summary>
		/// 站点ID
		/// </summary>
		public virtual int SiteID {
			get { return _siteid; }
			set { _siteid = value; }
		}
		/// <summary>
		/// 设备类型
		/// </summary>
		public virtual int TypeID {
			get { return _typeid; }
			set { _typeid = value; }
		}
		/// <summary>
		/// 节点地址
		/// </summary>
		public virtual int NodeAddress {
			get { return _nodeaddress; }
			set { _nodeaddress = value; }
		}
		/// <summary>
		/// 站点地址
		/// </summary>
		public virtual int Address {
			get { return _address; }
			set { _address = value; }
		}
		/// <summary>
		/// 局域网地址
		/// </summary>
		public virtual int PartAddress {
			get { return _partaddress; }
			set { _partaddress = value; }
		}
		/// <summary>
		/// 图片编号
		/// </summary>
		public virtual string MapNo {
			get { return _mapno; }
			set { _mapno = value; }
		}
		/// <summary>
		/// X
		/// </summary>
		public virtual int X {
			get { return _x; }
			set { _x = value; }
		}
		/// <summary>
		/// Y
		/// </summary>
		public virtual int Y {
			get { return _y; }
			set { _y = value; }
		}
		/// <summary>
		/// Z
		/// </summary>
		public virtual int Z {
			get { return _z; }
			set { _z = value; }
		}
		/// <summary>
		/// 设备角度
		/// </summary>
		public virtual int Angle {
			get { return _angle; }
			set { _angle = value; }
		}
		/// <summary>
		/// 所属模块
		/// </summary>
		public virtual int ModuleID {
			get { return _moduleid; }
			set { _moduleid = value; }
		}
		/// <summary>
		/// 实时视频
		/// </summary>
		public virtual bool IsView {
			get { return _isview; }
			set { _isview = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Remark {
			get { return _remark; }
			set { _remark = value; }
		}
		/// <summary>
		/// 视频
		/// </summary>
		public virtual string VideoURL {
			get { return _videourl; }
			set { _videourl = value; }
		}
		#endregion
	}
}
