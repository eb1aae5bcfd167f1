/*
 * Maps a row linking a device, a module and a port, given as a Hashtable, an IDataReader or each
 * row of a DataTable, onto a serializable object of four integers. Every path ends in
 * ConvertEntity. ConvertEntity parses each column from its text form in a separate try/catch, so
 * an absent, DBNull or non-numeric value leaves that integer at 0.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_ExaminePortDeviceRelation 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_ExaminePortDeviceRelation
    {
        public Pub_ExaminePortDeviceRelation()
        { }
        #region Model
        public Pub_ExaminePortDeviceRelation(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// 创建实体类对象  
        /// </summary>
        public Pub_ExaminePortDeviceRelation(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws on a duplicate column name, so the reader's columns must
                // have distinct names.
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        #region DataTable转换成List
        /// <summary>
        /// Returns one entity per row in row order, or an empty list for an empty table.
        /// </summary>
        public static IList<Pub_ExaminePortDeviceRelation> GetList(DataTable dt)
        {
            IList<Pub_ExaminePortDeviceRelation> list = new List<Pub_ExaminePortDeviceRelation>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable drtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    drtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_ExaminePortDeviceRelation(drtable));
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
            // DBNull prints as an empty string, which fails to parse, so 0 here stands for both a
            // stored 0 and a missing value.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); }
            catch { }
            try { _portid = Convert.ToInt32(dr["PortID"].ToString()); }
            catch { }

        }
        #endregion

        #region 属性
        /// <summary>
        /// All four fields default to 0 until ConvertEntity or a setter writes them.
        /// </summary>
        private int _autoid;
        private int _deviceid;
        private int _moduleid;
        private int _portid;
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        public virtual int DeviceID
        {
            set { _deviceid = value; }
            get { return _deviceid; }
        }
        public virtual int ModuleID
        {
            set { _moduleid = value; }
            get { return _moduleid; }
        }
        public virtual int PortID
        {
            set { _portid = value; }
            get { return _portid; }
        }
        #endregion
    }
}
