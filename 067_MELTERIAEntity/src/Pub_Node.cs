/*
 * Maps one node row onto a serializable object. The row can come as a Hashtable, an IDataReader or
 * each row of a DataTable. It holds the device and module it belongs to, an address, a node
 * number, a remark, and the ids and dates of creation and last change. Every path ends in
 * ConvertEntity. ConvertEntity converts each column through its text form inside its own
 * try/catch. A bad or missing integer therefore stays 0, and a bad or missing date stays
 * DateTime.MinValue; these dates have no lower limit, unlike the card entity.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_Node 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable] 
    public class Pub_Node
    {
        public Pub_Node()
        { }
        #region Model
        public Pub_Node(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// 创建实体类对象  
        /// </summary>
        public Pub_Node(IDataReader dr)
        {
            // Hashtable.Add throws on a duplicate column name, so a result set with repeated names
            // fails here.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);          
        }
        #region DataTable转换成List
        /// <summary>
        /// Builds one entity per row in row order; an empty table returns an empty list.
        /// </summary>
        public static IList<Pub_Node> GetList(DataTable dt)
        {
            IList<Pub_Node> list = new List<Pub_Node>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable drtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    drtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_Node(drtable));
            }
            return list;

        }
        #endregion
        /// <summary>
        /// 从创建的对象进行转换
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // A DBNull prints as an empty string, fails to parse, and leaves DeviceID at 0.
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            try { _address = Convert.ToInt32(dr["Address"].ToString()); }
            catch { }
            // NodeNo is stored as text, so a numeric column comes through as its digits; DBNull
            // gives an empty string, and a missing key throws and leaves null.
            try { _nodeno = dr["NodeNo"].ToString(); }
            catch { }
            try { _remark = dr["Remark"].ToString(); }
            catch { }
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            // The date is parsed from the value's text form; a DBNull or missing value leaves
            // CDateTime at DateTime.MinValue.
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); }
            catch { }
            // The columns are independent, so reading AutoID last has no effect on the others.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }

        }
        #endregion

        #region 属性
        /// <summary>
        /// Fields start at type defaults; ConvertEntity overwrites only those whose columns
        /// convert.
        /// </summary>
        private int _deviceid;
        private int _address;
        private string _nodeno;
        private string _remark;
        private int _coperid;
		private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        private int _moduleid;
        private int _autoid;

        /// <summary>
        /// 控制器ID
        /// </summary>
        public virtual int DeviceID
        {
            set { _deviceid = value; }
            get { return _deviceid; }
        }
        /// <summary>
        /// 单元中任意地址
        /// </summary>
        public virtual int Address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 单元号
        /// </summary>
        public virtual string NodeNo
        {
            set { _nodeno = value; }
            get { return _nodeno; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 建立人
        /// </summary>
        public virtual int COperID
        {
            set { _coperid = value; }
            get { return _coperid; }
        }
        /// <summary>
        /// 建立日期
        /// </summary>
        public virtual DateTime CDateTime
        {
            set { _cdatetime = value; }
            get { return _cdatetime; }
        }
        /// <summary>
        /// 最后维护人
        /// </summary>
        public virtual int LMOperID
        {
            set { _lmoperid = value; }
            get { return _lmoperid; }
        }
        /// <summary>
        /// 最后维护日期
        /// </summary>
        public virtual DateTime LMDateTime
        {
            set { _lmdatetime = value; }
            get { return _lmdatetime; }
        }
        /// <summary>
        /// 模块
        /// </summary>
        public virtual int ModuleID
        {
            set { _moduleid = value; }
            get { return _moduleid; }
        }
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        #endregion
    }
}
