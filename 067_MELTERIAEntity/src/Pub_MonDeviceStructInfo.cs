/*
 * Maps one database row with the five columns AutoID, SiteID, Alias, CID and PID into a
 * serializable object. The data-reader constructor and GetList copy a row into a Hashtable keyed
 * by column name. ConvertEntity then reads each column inside its own try with an empty catch, so
 * one bad column does not stop the rest from loading.
 */
namespace  MELTERIA.Entity
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    
    [Serializable]
    public class Pub_MonDeviceStructInfo
    {
         /// <summary>
         /// The integer columns AutoID, SiteID, CID and PID are parsed from their text; a missing,
         /// DBNull or non-integer value leaves 0 on a new object.
         /// </summary>
         private int _autoid;
        private int _siteid;
        /// <summary>
        /// Cast directly to String, so a DBNull Alias throws InvalidCastException inside the try
        /// and the field stays null.
        /// </summary>
        private string _alias;
        private int _cid;
        private int _pid;
        
        /// <summary>
        /// Leaves every int at 0 and Alias null.
        /// </summary>
        public Pub_MonDeviceStructInfo() { }

        public Pub_MonDeviceStructInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        
        /// <summary>
        /// Reads the reader's current row only, so call Read first; duplicate column names make
        /// Hashtable.Add throw.
        /// </summary>
        public Pub_MonDeviceStructInfo(IDataReader dr)
        {
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }

        /// <summary>
        /// 将DataTable转换为List
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Pub_MonDeviceStructInfo> GetList(DataTable dt)
        {
            IList<Pub_MonDeviceStructInfo> curList = new List<Pub_MonDeviceStructInfo>();
            // Builds one entity per row; an empty table gives an empty list.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable curHashtable = new Hashtable();
                foreach (DataColumn col in dt.Columns)
                { curHashtable.Add(col.ColumnName, dt.Rows[j][col.ColumnName]); }
                curList.Add(new Pub_MonDeviceStructInfo(curHashtable));
            }
            return curList;
        }
        
        /// <summary>
        /// 将Hashtable转换为实体类
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            //获取AutoID
            try { _autoid = Convert.ToInt32(dr["AutoID"].ToString()); }
            catch { }
            //获取SiteID
            try { _siteid = Convert.ToInt32(dr["SiteID"].ToString()); }
            catch { }
            //获取Alias
            try { _alias = (String)dr["Alias"]; }
            catch { }
            //获取CID
            try { _cid = Convert.ToInt32(dr["CID"].ToString()); }
            catch { }
            //获取PID
            try { _pid = Convert.ToInt32(dr["PID"].ToString()); }
            catch { }
        }
        
        /// <summary>
        /// 自动增量
        /// </summary>
        public virtual int AutoID
        { get { return _autoid; } set { _autoid = value; } }

        /// <summary>
        /// 站点
        /// </summary>
        public virtual int SiteID
        { get { return _siteid; } set { _siteid = value; } }

        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Alias
        { get { return _alias; } set { _alias = value; } }

        /// <summary>
        /// 分类
        /// </summary>
        public virtual int CID
        { get { return _cid; } set { _cid = value; } }

        /// <summary>
        /// 设备类型
        /// </summary>
        public virtual int PID
        { get { return _pid; } set { _pid = value; } }
    }
}
