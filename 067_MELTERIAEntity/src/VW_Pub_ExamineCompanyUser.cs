/*
 * Holds one row's user fields plus company and room IDs, filled from a Hashtable, from the current
 * row of an IDataReader, or from each DataTable row through GetList, all routed through
 * ConvertEntity. Each value is first turned into text, and integers are parsed from that text, so
 * the column's runtime type matters less than with a direct cast. A value that does not parse
 * leaves its field unchanged. Each field has its own guard, so ConvertEntity itself does not
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 定义 VW_Pub_ExamineCompanyUser 数据记录实体类。
    /// </summary>
    public class VW_Pub_ExamineCompanyUser
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
		public VW_Pub_ExamineCompanyUser(){}

	    /// <summary>
	    /// 构造函数
	    /// </summary>
		/// <param name="dr">构造时填充的 Hashtable 对象。</param>
        public VW_Pub_ExamineCompanyUser(Hashtable dr)
	    {
	        ConvertEntity(dr);
	    }

	    /// <summary>
	    /// 构造函数
	    /// </summary>
	    /// <param name="dr">构造时填充的 IDataReader 对象。</param>
        public VW_Pub_ExamineCompanyUser(IDataReader dr)
	    {
	        // Reads the reader's current row by column name; duplicate names in the result make
	        // Add throw, outside any guard.
	        Hashtable table=new Hashtable();
	        for(int i=0;i<dr.FieldCount;i++)
	        {
	            table.Add(dr.GetName(i),dr[i]);
	        }
	        ConvertEntity(table);
	    }
        #endregion

        #region 公用方法
        public static IList<VW_Pub_ExamineCompanyUser> GetList(DataTable dt)
        {
            IList<VW_Pub_ExamineCompanyUser> lists = new List<VW_Pub_ExamineCompanyUser>();
            // One entity per row, in table order; an empty table gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable hashtable = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    hashtable.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lists.Add(new VW_Pub_ExamineCompanyUser(hashtable));
            }
            return lists;
        }

        public void ConvertEntity(Hashtable dr)
        {
            try
            {
                // Parsed from text: 12 or "12" gives 12, and surrounding spaces are accepted.
                // DBNull becomes an empty string and a decimal 12.0 becomes "12.0"; both throw
                // FormatException, and AutoID stays 0.
                _autoid = Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                // String fields take DBNull as an empty string, not null; only a missing key
                // throws here, leaving the field null.
                _username = dr["UserName"].ToString();
            }
            catch
            {
            }
            try
            {
                // Parsed like AutoID; no range or set of allowed values is checked.
                _gender = Convert.ToInt32(dr["Gender"].ToString());
            }
            catch
            {
            }
            try
            {
                _mobile = dr["Mobile"].ToString();
            }
            catch
            {
            }
            try
            {
                // A value above Int32.MaxValue, such as a bigint 3000000000, throws
                // OverflowException, and CompanyID keeps its previous value.
                _companyid = Convert.ToInt32(dr["CompanyID"].ToString());
            }
            catch
            {
            }
            try
            {
                _position = dr["Position"].ToString();
            }
            catch
            {
            }
            try
            {
                _fullname = dr["FullName"].ToString();
            }
            catch
            {
            }
            try
            {
                // A failed parse leaves RoomID at 0 on a new instance. Calling ConvertEntity again
                // on an existing object keeps the old value of any field that fails.
                _roomid = Convert.ToInt32(dr["RoomID"].ToString());
            }
            catch
            {
            }
        }
        #endregion
		#region 私有字段
        /// <summary>
        /// Integer fields default to 0, so a 0 can mean either a stored zero or a column that was
        /// missing or unparsable.
        /// </summary>
        private int _autoid;
        private string _username;
        private int _gender;
        private string _mobile;
        private int _companyid;
        private string _position;
        private string _fullname;
        private int _roomid;
		#endregion

		#region 公共属性

        public virtual int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }

        /// <summary>
        /// 登录用户名
        /// </summary>
        public virtual string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        /// <summary>
        /// 性别
        /// </summary>
        public virtual int Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        public virtual string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        /// <summary>
        /// 公司ID
        /// </summary>
        public virtual int CompanyID
        {
            get { return _companyid; }
            set { _companyid = value; }
        }

        /// <summary>
        /// 职务
        /// </summary>
        public virtual string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public virtual string FullName
        {
            get { return _fullname; }
            set { _fullname = value; }
        }
        /// <summary>
        /// 办公室ID
        /// </summary>
        public virtual int RoomID
        {
            get { return _roomid; }
            set { _roomid = value; }
        }

        #endregion
    }
}
