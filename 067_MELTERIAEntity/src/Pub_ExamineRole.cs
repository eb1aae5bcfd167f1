/*
 * Maps a two-column row, an integer id and a full name, onto a serializable object. GetList and
 * the IDataReader constructor copy each row into a Hashtable that ConvertEntity reads. Each field
 * is converted in its own try block, and its empty catch leaves that field unchanged when the
 * value is missing, NULL or bad.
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
	/// Pub_ExamineRole 
	/// </summary>
	
       [Serializable]
	public class Pub_ExamineRole  
	{
		#region Model 
        private int _autoid;
        private string _fullname;
		
    	
        #endregion
	
		#region Members
		public Pub_ExamineRole()
		{
		}
        
        public Pub_ExamineRole(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_ExamineRole(IDataReader dr)
        {
            // Reads only the current row of the reader, so Read must already have returned true.
            // Duplicate column names make Add throw ArgumentException.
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
        public static IList<Pub_ExamineRole> GetList(DataTable dt)
        {
            // Builds one object per row, in row order. An empty table returns an empty list.
            IList<Pub_ExamineRole> list = new List<Pub_ExamineRole>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                Pub_ExamineRole obj = new Pub_ExamineRole(ht);
                list.Add(obj);
            }
            return list;
        }
         /// <summary>        
        /// 转换实体        
        /// </summary>             
        public void ConvertEntity(Hashtable dr)
        {
            try{
                // Text such as "7" parses to 7. A NULL yields empty text that fails to parse,
                // which leaves 0 on a fresh object.
                _autoid=Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch{}
            try{
                // A NULL name is stored as an empty string, while a missing FullName column leaves
                // the field null.
                _fullname=dr["FullName"].ToString();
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
        			
		/// <summary>
		/// 角色名称
		/// </summary>				
		public virtual string FullName
		{
            get { return _fullname; }
            set { _fullname = value; }
		}
        		
		#endregion
	}
}
