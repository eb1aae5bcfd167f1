/*
 * Represents one node of a layered property structure, with its level in CID, its parent in PID
 * and a PIDS string, plus location, house and owner attributes. Rows arrive as a Hashtable, an
 * IDataReader record or DataTable rows, all funnelled into ConvertEntity, which sets each member
 * in its own try block so a missing or malformed column is skipped instead of failing the load.
 * FloorModel and RoomModel derive from it and replace ConvertEntity with their own column
 * mappings.
 */
using System;
using System.Data;
using System.Collections.Generic;
namespace TordeNia.CardSystem.Role.Entity
{
	/// <summary>
	/// Pub_UptownStruct:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Pub_UptownStruct
	{
		public Pub_UptownStruct()
		{}
		#region Model
		private int _autoid;
		private string _fullname;
		private int _cid;
		private int _pid;
		private string _pids;
		private int _moduleid;
		private string _remark;
		private int _objectID;
		/// <summary>
		/// 楼盘结构表ID
		/// </summary>
		[Output]
		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 楼盘结构名称(楼盘名，楼栋号，单元号，楼层号，房间号)
		/// </summary>
		public virtual string FullName
		{
			set{ _fullname=value;}
			get{return _fullname;}
		}
		/// <summary>
		/// 自定义编号
		/// </summary>
		public virtual string Code{get;set;}
		/// <summary>
		/// 楼盘层次(1小区楼盘，2楼栋，3单元，4楼层，5房间号)
		/// </summary>
		public virtual int CID
		{
			set{ _cid=value;}
			get{return _cid;}
		}
		/// <summary>
		/// 父层次，如其父层次为楼栋单元，则是楼栋单元的，以此类推
		/// </summary>
		public virtual int PID
		{
			set{ _pid=value;}
			get{return _pid;}
		}
		public virtual string PIDS
		{
			set{ _pids=value;}
			get{return _pids;}
		}
		public virtual int ModuleID
		{
			set{ _moduleid=value;}
			get{return _moduleid;}
		}
		public virtual decimal Longitude{get;set;}
		public virtual decimal Latitude{get;set;}
		/// <summary>
		/// 0.产权房,1.总布局
		/// </summary>
		public virtual int StructType{get;set;}
		/// <summary>
		/// 0.公有住房,1.商品住房
		/// </summary>
		public virtual int HouseType{get;set;}
		/// <summary>
		/// 0.成套住宅,1。非成套
		/// </summary>
		public virtual int HouseUse{get;set;}
		/// <summary>
		/// 0.产权房,1.使用权
		/// </summary>
		public virtual int HouseRightType{get;set;}
		/// <summary>
		/// 业主名称
		/// </summary>
		public virtual string OwnerName{get;set;}
		/// <summary>
		/// 业主国籍
		/// </summary>
		public virtual int OwnerCountry{get;set;}
		/// <summary>
		/// 证件类型
		/// </summary>
		public virtual int OwnerIdentityType{get;set;}
		/// <summary>
		/// 证件号码
		/// </summary>
		public virtual string OwnerIdentityNo{get;set;}
		/// <summary>
		/// 业主电话
		/// </summary>
		public virtual string OwnerPhone{get;set;}
		/// <summary>
		/// 备注
		/// </summary>
		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public virtual int ObjectID
		{
			set{ _objectID=value;}
			get{return _objectID;}
		}

		/// <summary>
		/// Display and grouping fields that ConvertEntity never sets; TimeGroupID starts at 7
		/// unless the caller changes it.
		/// </summary>
		public string ShowPIDSFullName = "";
		public string ShowTimeGroupID = "";
		public int TimeGroupID = 7;
		#endregion Model

        #region Common method
        public Pub_UptownStruct(System.Collections.Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        public Pub_UptownStruct(System.Data.IDataReader dr)
        {
            // Only the current record is copied; duplicate column names make Hashtable.Add throw.
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(ht);
        }

        public static System.Collections.Generic.IList<Pub_UptownStruct> GetList(System.Data.DataTable dt)
        {
            // One entry per row in row order; an empty table gives an empty list.
            System.Collections.Generic.IList<Pub_UptownStruct> result = new System.Collections.Generic.List<Pub_UptownStruct>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }

                result.Add(new Pub_UptownStruct(ht));
            }

            return result;
        }

        /// <summary>
        /// Integer members go through ToString then Convert.ToInt32: a missing key gives null and
        /// ToString throws, DBNull gives "" which fails to parse, and both are swallowed so the
        /// member keeps its value. A decimal 4.0 stored in CID becomes "4.0", fails to parse and is
        /// skipped the same way. String members set from DBNull become empty strings, not null.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                _autoid = System.Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _fullname = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                this.Code = dr["Code"].ToString();
            }
            catch { }
            try
            {
                _cid = System.Convert.ToInt32(dr["CID"].ToString());
            }
            catch { }
            try
            {
                _pid = System.Convert.ToInt32(dr["PID"].ToString());
            }
            catch { }
            try
            {
                _pids = dr["PIDS"].ToString();
            }
            catch { }
            try
            {
                _moduleid = System.Convert.ToInt32(dr["ModuleID"].ToString());
            }
            catch { }
            try
            {
                // Convert.ToDecimal returns 0 for the null of a missing key, so an absent
                // Longitude or Latitude column resets the value to 0, whereas DBNull throws and is
                // skipped.
                this.Longitude = System.Convert.ToDecimal(dr["Longitude"]);                
            }
            catch { }
            try
            {
                this.Latitude = System.Convert.ToDecimal(dr["Latitude"]);
            }
            catch { }

            try
            {
                // Same pattern: an absent StructType column sets 0, while DBNull leaves the
                // previous value.
                this.StructType = System.Convert.ToInt32(dr["StructType"]);
            }
            catch { }

            // Must follow the CID read above: for CID 5 with a LivingSituationType column present,
            // that column overrides StructType. For example CID "5", StructType 0 and
            // LivingSituationType 1 end with StructType 1; a DBNull LivingSituationType throws
            // inside the try and StructType keeps the 0.
            if (5 == this.CID && dr.ContainsKey("LivingSituationType"))
            {
                try
                {
                    this.StructType = System.Convert.ToInt32(dr["LivingSituationType"]);
                }
                catch { }
            }

            try
            {
                // Guarded by ContainsKey, so absent house and owner columns leave the members
                // alone; a DBNull integer throws and is skipped, while a DBNull string converts to
                // an empty string.
                if (dr.ContainsKey("HouseType")) this.HouseType = System.Convert.ToInt32(dr["HouseType"]);
            }
            catch { }
            try
            {
                if (dr.ContainsKey("HouseUse")) this.HouseUse = System.Convert.ToInt32(dr["HouseUse"]);
            }
            catch { }
            try
            {
                if (dr.ContainsKey("HouseRightType")) this.HouseRightType = System.Convert.ToInt32(dr["HouseRightType"]);
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerName")) this.OwnerName = System.Convert.ToString(dr["OwnerName"]);
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerCountry")) this.OwnerCountry = System.Convert.ToInt32(dr["OwnerCountry"]);
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerIdentityType")) this.OwnerIdentityType = System.Convert.ToInt32(dr["OwnerIdentityType"]);
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerIdentityNo")) this.OwnerIdentityNo = System.Convert.ToString(dr["OwnerIdentityNo"]);
            }
            catch { }
            try
            {
                if (dr.ContainsKey("OwnerPhone")) this.OwnerPhone = System.Convert.ToString(dr["OwnerPhone"]);
            }
            catch { }

            try
            {
                _remark = dr["Remark"].ToString();
            }
            catch { }
            try
            {
                // Converts directly without ToString, so a missing ObjectID key yields 0 rather
                // than being skipped.
                _objectID = System.Convert.ToInt32(dr["ObjectID"]);
            }
            catch { }            
        }
        #endregion Common method
    }
}
