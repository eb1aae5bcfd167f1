/*
 * Maps one row of a user-group table into a serializable object with nine properties. Every filled
 * constructor leads into ConvertEntity: a data reader's current row, or a DataTable row passed to
 * GetList, is first copied into a Hashtable keyed by column name. ConvertEntity then reads each
 * known column by its exact name. Each column is converted inside its own try with an empty catch,
 * so a missing, null or unparsable value leaves that field at its prior value while the other
 * columns still load.
 */
namespace  MELTERIA.Entity
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    [Serializable]
    public class Acss_UserGroup
    {
        /// <summary>
        /// Filled by parsing the text of the GroupID column; it stays 0 on a new object when that
        /// column is missing, DBNull or not a whole number.
        /// </summary>
        private int _groupid;
        /// <summary>
        /// Taken from GroupName through ToString, so a DBNull column becomes an empty string. A
        /// missing column throws inside the try and leaves the field null.
        /// </summary>
        private string _groupname;
        private int _groupcount;
        /// <summary>
        /// Parsed with Convert.ToBoolean from the column's text, which accepts only True or False
        /// in any case; a value stored as 1 or 0 fails and leaves false.
        /// </summary>
        private bool _masterslave;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;
        
        public Acss_UserGroup() { }

        public Acss_UserGroup(Hashtable dr)
        {
            ConvertEntity(dr);
        }
        
        /// <summary>
        /// Reads only the reader's current row, so the caller must call Read first. A duplicate
        /// column name in the result makes Hashtable.Add throw before any field is set.
        /// </summary>
        public Acss_UserGroup(IDataReader dr)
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
        public static IList<Acss_UserGroup> GetList(DataTable dt)
        {
            IList<Acss_UserGroup> curList = new List<Acss_UserGroup>();
            // Builds one entity per row, in row order; a table with no rows gives an empty list,
            // not null.
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                Hashtable curHashtable = new Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                { curHashtable.Add(col.ColumnName, dt.Rows[j][col.ColumnName]); }
                curList.Add(new Acss_UserGroup(curHashtable));
            }
            return curList;
        }
        
        /// <summary>
        /// 将Hashtable转换为实体类
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            //获取GroupID
            try { _groupid = Convert.ToInt32(dr["GroupID"].ToString()); }
            catch { }
            //获取GroupName
            try { _groupname = dr["GroupName"].ToString(); }
            catch { }
            //获取GroupCount
            try { _groupcount = Convert.ToInt32(dr["GroupCount"].ToString()); }
            catch { }
            //获取MasterSlave
            try { _masterslave = Convert.ToBoolean(dr["MasterSlave"].ToString()); }
            catch { }
            //获取Remark
            try { _remark = dr["Remark"].ToString(); }
            catch { }
            //获取COperID
            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }
            //获取CDateTime
            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }
            //获取LMOperID
            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }
            //获取LMDateTime
            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }
            
        }
        
        /// <summary>
        /// UserGroup表编号
        /// </summary>
        public virtual int GroupID
        { get { return _groupid; } set { _groupid = value; } }

        /// <summary>
        /// 组描述
        /// </summary>
        public virtual string GroupName
        { get { return _groupname; } set { _groupname = value; } }

        /// <summary>
        /// 组人数
        /// </summary>
        public virtual int GroupCount
        { get { return _groupcount; } set { _groupcount = value; } }

        /// <summary>
        /// 是否主从组
        /// </summary>
        public virtual bool MasterSlave
        { get { return _masterslave; } set { _masterslave = value; } }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark
        { get { return _remark; } set { _remark = value; } }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public virtual int COperID
        { get { return _coperid; } set { _coperid = value; } }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime CDateTime
        { get { return _cdatetime; } set { _cdatetime = value; } }

        /// <summary>
        /// 修改员编号
        /// </summary>
        public virtual int LMOperID
        { get { return _lmoperid; } set { _lmoperid = value; } }

        /// <summary>
        /// 修改时间
        /// </summary>
        public virtual DateTime LMDateTime
        { get { return _lmdatetime; } set { _lmdatetime = value; } }
    }
}
