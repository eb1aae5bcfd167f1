/*
 * Maps a row linking a role to a device and module, with an ordering number, onto a serializable
 * object. The row can come as a Hashtable, an IDataReader or each row of a DataTable. Every path
 * ends in ConvertEntity. ConvertEntity parses each of the five integers from its text form in a
 * separate try/catch, so any absent, DBNull or non-numeric column leaves its field at 0.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 实体类Pub_ExamineRoleDeviceRelation 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Pub_ExamineRoleDeviceRelation
    {
        public Pub_ExamineRoleDeviceRelation()
        { }
        #region Model
        public Pub_ExamineRoleDeviceRelation(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        /// <summary>
        /// 创建实体类对象  
        /// </summary>
        public Pub_ExamineRoleDeviceRelation(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // Hashtable.Add throws if two reader columns share a name, and lookups are
                // case-sensitive, so names must match "AutoID", "RoleID" and so on exactly.
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
        #region DataTable转换成List
        /// <summary>
        /// One entity per row in row order; no rows gives an empty list.
        /// </summary>
        public static IList<Pub_ExamineRoleDeviceRelation> GetList(DataTable dt)
        {
            IList<Pub_ExamineRoleDeviceRelation> list = new List<Pub_ExamineRoleDeviceRelation>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable drtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    drtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                list.Add(new Pub_ExamineRoleDeviceRelation(drtable));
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
            // Each read stands alone, so one failed column does not stop the ones after it.
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            try { _deviceid = Convert.ToInt32(dr["DeviceID"].ToString()); }
            catch { }
            try { _moduleid = Convert.ToInt32(dr["ModuleID"].ToString()); }
            catch { }
            try { _roleid = Convert.ToInt32(dr["RoleID"].ToString()); }
            catch { }
            // A missing OrderNum reads as 0, which callers cannot tell apart from a stored 0.
            try { _ordernum = Convert.ToInt32(dr["OrderNum"].ToString()); }
            catch { }

        }
        #endregion

        #region 属性
        private int _autoid;
        private int _deviceid;
        private int _moduleid;
        private int _roleid;
        /// <summary>
        /// Like the other fields it defaults to 0 until assigned.
        /// </summary>
        private int _ordernum;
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
        public virtual int RoleID
        {
            set { _roleid = value; }
            get { return _roleid; }
        }
        /// <summary>
        /// 审核次序
        /// </summary>
        public virtual int OrderNum
        {
            set { _ordernum = value; }
            get { return _ordernum; }
        }
        #endregion
    }
}
