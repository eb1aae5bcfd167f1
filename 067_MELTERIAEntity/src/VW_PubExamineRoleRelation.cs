/*
 * Builds role-relation entities for reviewing operators from raw query data: a Hashtable of column
 * values, the current row of an IDataReader, or every row of a DataTable. The reader and table
 * paths first copy each column into a Hashtable keyed by column name. All three paths then go
 * through ConvertEntity, which fills the six backing fields by column name and silently skips any
 * column that is missing or fails to convert, leaving that property at its default.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace MELTERIA.Entity 
{

    /// <summary>
    /// 审核用户角色关系
    /// </summary>
	[Serializable]
    public class VW_PubExamineRoleRelation
    {
        #region Model
        public VW_PubExamineRoleRelation(){}
        public VW_PubExamineRoleRelation(System.Collections.Hashtable dr)
        {
            ConvertEntity(dr);
        }
        public VW_PubExamineRoleRelation(System.Data.IDataReader dr)
        {
            Hashtable htResult = new Hashtable();
            // Reads only the row the reader is positioned on, so the caller must call Read first;
            // two columns with the same name would make Hashtable.Add throw.
            for (int I = 0; I < dr.FieldCount; I++)
            {
                htResult.Add(dr.GetName(I), dr[I]);
            }
            ConvertEntity(htResult);
        }
		public static IList<VW_PubExamineRoleRelation> GetList(DataTable dt)
        {
            IList<VW_PubExamineRoleRelation> list = new List<VW_PubExamineRoleRelation>();
            // Builds one entity per row in row order, so a table of 3 rows gives 3 entities, and
            // an empty table returns an empty list rather than null.
            for (int I = 0; I < dt.Rows.Count; I++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[I][dc.ColumnName]);
                }
                list.Add(new VW_PubExamineRoleRelation(ht));
            }
            return list;
        }

        /// <summary>
        /// 转换方法
        /// </summary>
        /// <param name="dr"></param>
        public void ConvertEntity(Hashtable dr)
        {
            // Each field has its own try block, so one bad column cannot stop the others. A
            // missing key makes the indexer return null and ToString throw. A DBNull value becomes
            // an empty string, so text fields get "" while Convert.ToInt32("") throws and the int
            // keeps its earlier value; for example, RoleID stays 0 on a new object.
            try
            {
                _fullname = dr["FullName"].ToString();
            }
            catch { }
            try
            {
                _roleid = Convert.ToInt32(dr["RoleID"].ToString());
            }
            catch { }
            try
            {
                _operid = Convert.ToInt32(dr["OperID"].ToString());
            }
            catch { }
            try
            {
                _opername = dr["OperName"].ToString();
            }
            catch { }
            try
            {
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch { }
            try
            {
                _mobile = dr["Mobile"].ToString();
            }
            catch { }

        }

        private string _fullname;
        /// <summary>
		/// 名称
		/// </summary>
        public virtual string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        private int _roleid;
        /// <summary>
		/// 角色Id
		/// </summary>
        public virtual int RoleID
        {
            set { _roleid = value; }
            get { return _roleid; }
        }
        private int _operid;
        /// <summary>
		/// 用户Id
		/// </summary>
        public virtual int OperID
        {
            set { _operid = value; }
            get { return _operid; }
        }
        private string _opername;
        /// <summary>
		/// 用户名称
		/// </summary>
        public virtual string OperName
        {
            set { _opername = value; }
            get { return _opername; }
        }
        private int _autoid;
        /// <summary>
		/// 审核用户自动编号
		/// </summary>
        public virtual int AutoID
        {
            set { _autoid = value; }
            get { return _autoid; }
        }
        private string _mobile;
        /// <summary>
		/// 手机
		/// </summary>
        public virtual string Mobile
        {
            set { _mobile = value; }
            get { return _mobile; }
        }
        #endregion Model
	}
}
