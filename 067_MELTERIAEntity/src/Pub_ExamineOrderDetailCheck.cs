/*
 * Maps one check record for an order detail onto a serializable object: role, pass result, remark,
 * operator and a timestamp. GetList and the IDataReader constructor copy each row into a Hashtable
 * keyed by column name and pass it to ConvertEntity. ConvertEntity converts every field inside its
 * own try block with an empty catch. A missing, NULL or unparsable column therefore leaves only
 * that field at its prior value, 0, null or DateTime.MinValue on a fresh object.
 */
using System;
using System.Data;
using System.Collections; 
using System.Xml.Serialization ;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MELTERIA.Entity
{
	/// <summary>
	/// Pub_ExamineOrderDetailCheck 
	/// </summary>
	
       [Serializable]
	public class Pub_ExamineOrderDetailCheck  
	{
		#region Model 
        private int _autoid;
        private int _orderdetailid;
        private int _roleid;
        private int _checkpass;
        private string _checkremark;
        private int _operid;
        private DateTime _lmdatetime;
		
    	
        #endregion
	
		#region Members
		public Pub_ExamineOrderDetailCheck()
		{
		}
        
        public Pub_ExamineOrderDetailCheck(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_ExamineOrderDetailCheck(IDataReader dr)
        {
            // Copies only the current row, so Read must already have returned true. Duplicate
            // column names in the result make Add throw ArgumentException.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                ht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(ht);
        }
       
        /// <summary>
        /// 将DataTable转为List
        /// </summary>
        public static IList<Pub_ExamineOrderDetailCheck> GetList(DataTable dt)
        {
            // One object per row, in table order. An empty table gives an empty list.
            IList<Pub_ExamineOrderDetailCheck> list = new List<Pub_ExamineOrderDetailCheck>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                Pub_ExamineOrderDetailCheck obj = new Pub_ExamineOrderDetailCheck(ht);
                list.Add(obj);
            }
            return list;
        }
         /// <summary>        
        /// 转换实体        
        /// </summary>             
        public void ConvertEntity(Hashtable dr)
        {
            // Values pass through ToString before parsing. A DBNull becomes empty text that fails
            // to parse, and a missing key throws NullReferenceException. Both are swallowed, so
            // reusing a loaded object keeps the earlier values for those fields.
            try{
                _autoid=Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch{}
            try{
                _orderdetailid=Convert.ToInt32(dr["OrderDetailID"].ToString());
            }
            catch{}
            try{
                _roleid=Convert.ToInt32(dr["RoleID"].ToString());
            }
            catch{}
            try{
                // Parsed as Int32 text. If the column holds a bool, its text True cannot be
                // parsed, and the field stays 0. A numeric value such as "1" loads as 1.
                _checkpass=Convert.ToInt32(dr["CheckPass"].ToString());
            }
            catch{}
            try{
                // A NULL remark becomes an empty string, while a missing column leaves the field
                // null.
                _checkremark=dr["CheckRemark"].ToString();
            }
            catch{}
            try{
                _operid=Convert.ToInt32(dr["OperID"].ToString());
            }
            catch{}
            try{
                // This date is not nullable, so a NULL leaves DateTime.MinValue on a fresh object.
                // The printed-and-reparsed round trip under the current culture loses fractions of
                // a second.
                _lmdatetime=Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch{}
        }
		#endregion
	
		#region Public Properties
		
        			
		public virtual int AutoID
		{
            get { return _autoid; }
            set { _autoid = value; }
		}
        			
		public virtual int OrderDetailID
		{
            get { return _orderdetailid; }
            set { _orderdetailid = value; }
		}
        			
		/// <summary>
		/// 角色ID：跟表Pub_ExamineRole 的UserID
		/// </summary>				
		public virtual int RoleID
		{
            get { return _roleid; }
            set { _roleid = value; }
		}
        			
		public virtual int CheckPass
		{
            get { return _checkpass; }
            set { _checkpass = value; }
		}
        			
		/// <summary>
		/// 处理信息
		/// </summary>				
		public virtual string CheckRemark
		{
            get { return _checkremark; }
            set { _checkremark = value; }
		}
        			
		/// <summary>
		/// 操作员ID
		/// </summary>				
		public virtual int OperID
		{
            get { return _operid; }
            set { _operid = value; }
		}
        			
		public virtual DateTime LMDateTime
		{
            get { return _lmdatetime; }
            set { _lmdatetime = value; }
		}
        		
		#endregion
	}
}
