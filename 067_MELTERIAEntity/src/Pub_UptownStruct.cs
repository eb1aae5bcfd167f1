/*
 * Builds an uptown-structure entity from a Hashtable of column values. The Hashtable is either
 * passed in directly, copied from the current row of an IDataReader, or built for each row of a
 * DataTable by GetList, and every path ends in ConvertEntity. ConvertEntity reads each known key
 * inside its own try/catch, so a missing, null or unconvertible value does not stop the rest from
 * loading. ConvertEntity does not set the public display fields ShowPIDSFullName, ShowTimeGroupID,
 * TimeGroupID and ExamineShow, so they keep their initial values until a caller assigns them.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	[Serializable()]
	public class Pub_UptownStruct :EntityBaseExt
	{
        #region Model
        private int _autoid;

        private string _fullname;

        private string _code;

        private int _cid;

        private int _pid;

        private string _pids;

        private int _moduleid;

        private string _remark;

        private string _houseType;

        private int _objectID;

        private decimal _longitude;

        private decimal _latitude;

        private int _structType;
        /// <summary>
        /// T_Park_ParkingLot显示绑定
        /// </summary>
        public string ShowPIDSFullName = "";
        /// <summary>
        /// CA_Acss_Grant显示绑定控制时间组
        /// </summary>
        public string ShowTimeGroupID = "";
        /// <summary>
        /// Every instance starts with 7 here, including those built from rows, because
        /// ConvertEntity does not assign it.
        /// </summary>
        public int TimeGroupID = 7;
        public string ExamineShow = "";

        #endregion Model

        public Pub_UptownStruct()
		{}

        public Pub_UptownStruct(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// Copies only the reader's current row, so the caller must already have advanced it with
        /// Read. Two columns with the same name make Hashtable.Add throw ArgumentException before
        /// ConvertEntity runs.
        /// </summary>
        public Pub_UptownStruct(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// Produces one entity per DataRow, in table order, keyed by column name. An empty table
        /// yields an empty list, not null.
        /// </summary>
        public static IList<Pub_UptownStruct> GetList(DataTable dt)
        {
            IList<Pub_UptownStruct> entityList = new List<Pub_UptownStruct>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                entityList.Add(new Pub_UptownStruct(ht));
            }
            return entityList;
        }

        /// <summary>
        /// 将哈希表转换成实体类
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // For a missing key the Hashtable indexer returns null, so ToString throws and the
            // catch keeps the old value. DBNull becomes an empty string, which Convert.ToInt32
            // rejects, with the same result.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch{}
            try { _fullname = dr["FullName"].ToString(); }
            catch { }
            // The key "Code" is read, falling back to lowercase "code", as Hashtable lookup is
            // case-sensitive. If neither is present, Code keeps its old value.
            try { Code = (dr.ContainsKey("Code") ? dr["Code"] : dr["code"]).ToString(); }
            catch { }
            try { _cid = Convert.ToInt32(dr["CID"].ToString()); }
            catch { }
            try { _pid = Convert.ToInt32(dr["PID"].ToString()); }
            catch { }
            try { _pids = dr["PIDS"].ToString(); }
            catch { }
            try { _houseType = dr["HouseType"].ToString(); }
            catch { }
            try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); }
            catch{}
            //添加经纬度
            try { Longitude = Convert.ToDecimal(dr["Longitude"]); } 
            catch { }
            // Latitude, like Longitude above and ObjectID and StructType below, passes the raw
            // object to Convert rather than its string. Convert turns a missing key (null) into 0,
            // overwriting the old value, while DBNull throws InvalidCastException and leaves the
            // value unchanged.
            try { Latitude = Convert.ToDecimal(dr["Latitude"]); } 
            catch { }
            //添加ObjectID
            try { ObjectID = Convert.ToInt32(dr["ObjectID"]); } 
            catch { }
            //添加StructType
            try { StructType = Convert.ToInt32(dr["StructType"]); }
            catch { }
            // Runs after CID and StructType are read, so it sees this row's CID. With CID 5 and
            // LivingSituationType 3, StructType ends as 3 whatever the StructType column held. If
            // LivingSituationType cannot convert, the earlier StructType stays.
            if (CID == 5 && dr.ContainsKey("LivingSituationType"))
            {
                try { StructType = Convert.ToInt32(dr["LivingSituationType"]); }
                catch { }
            }

            try { _remark = dr["Remark"].ToString(); }
            catch { }
        }
        #region Model

        [Output]
        public  virtual int AutoID
        {
            set{ _autoid=value;}
            get{return _autoid;}
        }
        /// <summary>
        /// 名称
        /// </summary>		
        public  virtual string FullName
        {
            set{ _fullname=value;}
            get{return _fullname;}
        }
        /// <summary>
        /// Code
        /// </summary>		
        public  virtual string Code
        {
            set { _code = value; }
            get { return _code; }
        }
        /// <summary>
        /// CID
        /// </summary>		
        public  virtual int CID
        {
            set{ _cid=value;}
            get{return _cid;}
        }
        /// <summary>
        /// PID
        /// </summary>		
        public  virtual int PID
        {
            set{ _pid=value;}
            get{return _pid;}
        }
        /// <summary>
        /// PIDS
        /// </summary>		
        public  virtual string PIDS
        {
            set{ _pids=value;}
            get{return _pids;}
        }
        /// <summary>
        /// ModuleID
        /// </summary>		
        public  virtual int ModuleID
        {
            set{ _moduleid=value;}
            get{return _moduleid;}
        }
        /// <summary>
        /// 经度
        /// </summary>		
        public  virtual decimal Longitude
        {
            set { _longitude = value; }
            get { return _longitude; }
        }
        /// <summary>
        /// 纬度
        /// </summary>		
        public  virtual decimal Latitude
        {
            set { _latitude = value; }
            get { return _latitude; }
        }
        /// <summary>
        /// Filled either from the StructType column or, for rows whose CID is 5, from
        /// LivingSituationType, as decided in ConvertEntity.
        /// </summary>
        public  virtual int StructType
        {
            set { _structType = value; }
            get { return _structType; }
        }
        /// <summary>
        /// Remark
        /// </summary>		
        public  virtual string Remark
        {
            set{ _remark=value;}
            get{return _remark;}
        }
        /// <summary>
        /// HouseType
        /// </summary>		
        public  virtual string HouseType
        {
            set{ _houseType=value;}
            get{return _houseType;}
        }
        /// <summary>
        /// ObjectID
        /// </summary>		
        public  virtual int ObjectID
        {
            set{ _objectID=value;}
            get{return _objectID;}
        }
		#endregion Model

	}
}
