/*
 * Read model for a node joined with its map, switch and area data, including the hierarchy
 * identifiers PID and CID. The Hashtable constructor, the IDataReader constructor and GetList over
 * a DataTable all reduce a row to a Hashtable keyed by column name and call ConvertEntity.
 * ConvertEntity copies each known key into its field inside its own try/catch. A missing or
 * unreadable column therefore leaves only that field at its default while the rest still load.
 * Nothing is written back to any data source.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;

using TordeNia.ParkLotSystem.Entity;


namespace TordeNia.ParkLotSystem.Entity
{
    /// <summary>
    /// 查看业务-PLS_NodeInfo - 节点信息
    /// </summary>
    [Serializable]
    public class VW_NodeInfo
    {
        #region Model
        /// <summary>
        /// Backing fields written directly by ConvertEntity; the virtual property setters are not
        /// used while loading.
        /// </summary>
        private int _autoid;
        private string _nodeno;
        private string _nodeip;
        private string _nodename;
        private string _mapno;
        private string _switchno;
        private long _pid;
        private string _mapname;
        private string _switchip;
        private string _switchname;
        private int _ordernum;
        private string _code;
        private string _fullname;
        private string _parkcode;
        private long _cid;
        #endregion
        #region 构造

        /// <summary>
        /// 节点信息
        /// </summary>
        public VW_NodeInfo()
		{
        }

        /// <summary>
        /// 节点信息
        /// </summary>
        /// <param name="dr">数据行</param>
        public VW_NodeInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// 节点信息
        /// </summary>
        /// <param name="dr">数据行</param>
        public VW_NodeInfo(IDataReader dr)
        {
            // The reader must already be on a row. Duplicate column names from a join make
            // Hashtable.Add throw ArgumentException, and nothing here catches it.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            // Values are converted once, at construction, so moving the reader afterwards does not
            // affect this object.
            ConvertEntity(ht);
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="dt">数据行</param>
        /// <returns>对象集合</returns>
        public static IList<VW_NodeInfo> GetList(DataTable dt)
        {
            // Returns an empty list for an empty table; rows are converted in table order.
            IList<VW_NodeInfo> list = new List<VW_NodeInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                {
                    // Values are looked up by column name, so the Hashtable keys must match the
                    // names ConvertEntity expects, including case.
                    ht.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                }
                list.Add(new VW_NodeInfo(ht));
            }
            return list;
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="dr">数据行</param>
        public void ConvertEntity(Hashtable dr)
        {
            // Every block swallows its own exception, so a bad column cannot stop the rest of the
            // row from loading.
            try
            {
                // Goes through ToString and Convert, so any integral column type works. A missing
                // key (null) or DBNull (empty string) fails and leaves AutoID unchanged.
                this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                // String cast: an absent key assigns null, while DBNull or a non-string value
                // throws and is skipped.
                this._nodeno = (string)dr["NodeNo"];
            }
            catch { }
            try
            {
                this._nodeip = (string)dr["NodeIP"];
            }
            catch { }
            try
            {
                this._nodename = (string)dr["NodeName"];
            }
            catch { }
            try
            {
                this._mapno = (string)dr["MapNo"];
            }
            catch { }
            try
            {
                this._switchno = (string)dr["SwitchNo"];
            }
            catch { }
            try
            {
                // Unbox without conversion, so only a value boxed as Int64 is accepted. For
                // example, a PID column typed int arrives as a boxed Int32: the cast throws
                // InvalidCastException and PID stays 0. OrderNum would accept the same value
                // because it goes through Convert.
                this._pid = (Int64)dr["PID"];
            }
            catch { }
            try
            {
                this._mapname = (string)dr["MapName"];
            }
            catch { }
            try
            {
                this._switchip = (string)dr["SwitchIP"];
            }
            catch { }
            try
            {
                this._switchname = (string)dr["SwitchName"];
            }
            catch { }
            try
            {
                // Uses the same Convert path as AutoID, so any integral column type is accepted if
                // its value fits in Int32. A value such as 3000000000 throws OverflowException and
                // OrderNum keeps its old value.
                this._ordernum = Convert.ToInt32(dr["OrderNum"].ToString());
            }
            catch { }
            try
            {
                this._code = (string)dr["Code"];
            }
            catch { }
            try
            {
                this._fullname = (string)dr["FullName"];
            }
            catch { }
            try
            {
                this._parkcode = (string)dr["ParkCode"];
            }
            catch { }
            try
            {
                // Same exact-Int64 rule as PID; both stay 0 when the column is missing, null or of
                // another type.
                this._cid = (Int64)dr["CID"];
            }
            catch { }
        }

        /// <summary>
        /// Virtual pass-through properties; none validates or notifies.
        /// </summary>
        public virtual int AutoID
        {
            get { return this._autoid; }
            set { this._autoid = value; }
        }
        
        /// <summary>
        /// 节点编号
        /// </summary>
        public virtual string NodeNo
        {
            get { return this._nodeno; }
            set { this._nodeno = value; }
        }
        
        /// <summary>
        /// 节点IP
        /// </summary>
        public virtual string NodeIP
        {
            get { return this._nodeip; }
            set { this._nodeip = value; }
        }
        
        /// <summary>
        /// 节点名称
        /// </summary>
        public virtual string NodeName
        {
            get { return this._nodename; }
            set { this._nodename = value; }
        }
        
        /// <summary>
        /// 地图编号
        /// </summary>
        public virtual string MapNo
        {
            get { return this._mapno; }
            set { this._mapno = value; }
        }
        
        /// <summary>
        /// 点播器编号
        /// </summary>
        public virtual string SwitchNo
        {
            get { return this._switchno; }
            set { this._switchno = value; }
        }
        
        /// <summary>
        /// 层级用PID
        /// </summary>
        public virtual Int64 PID
        {
            get { return this._pid; }
            set { this._pid = value; }
        }
        
        /// <summary>
        /// 地图名称
        /// </summary>
        public virtual string MapName
        {
            get { return this._mapname; }
            set { this._mapname = value; }
        }
        
        /// <summary>
        /// 点播器IP
        /// </summary>
        public virtual string SwitchIP
        {
            get { return this._switchip; }
            set { this._switchip = value; }
        }
        
        /// <summary>
        /// 点播器名称
        /// </summary>
        public virtual string SwitchName
        {
            get { return this._switchname; }
            set { this._switchname = value; }
        }
        
        /// <summary>
        /// 排序号
        /// </summary>
        public virtual int OrderNum
        {
            get { return this._ordernum; }
            set { this._ordernum = value; }
        }
        
        /// <summary>
        /// 区域编码
        /// </summary>
        public virtual string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }
        
        /// <summary>
        /// 区域全名
        /// </summary>
        public virtual string FullName
        {
            get { return this._fullname; }
            set { this._fullname = value; }
        }
        
        /// <summary>
        /// 停车场编号
        /// </summary>
        public virtual string ParkCode
        {
            get { return this._parkcode; }
            set { this._parkcode = value; }
        }
        
        /// <summary>
        /// 编码，层级
        /// </summary>
        public virtual Int64 CID
        {
            get { return this._cid; }
            set { this._cid = value; }
        }
        #endregion
    }
}
