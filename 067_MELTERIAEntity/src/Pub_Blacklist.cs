/*
 * Maps one blacklist row onto a serializable object whose properties are virtual. GetList and the
 * IDataReader constructor copy each row into a Hashtable keyed by column name and pass it to
 * ConvertEntity, which writes the backing fields directly. Each field is converted in its own try
 * block with an empty catch. A missing column, a SQL NULL or an unparsable value therefore leaves
 * only that field at its prior value and never stops the other fields from loading.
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
	/// Pub_Blacklist 
	/// </summary>
	
       [Serializable]
	public class Pub_Blacklist  
	{
		#region Model 
        private string _cardno;
        private int _deviceid;
        private int _operid;
        private DateTime _adddatetime;
        private int _sendoperid;
        private DateTime _senddatetime;
        private int _blacktype;
        private bool _isfree;
        private string _cardid;
		
    	
        #endregion
	
		#region Members
		public Pub_Blacklist()
		{
		}
        
        public Pub_Blacklist(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_Blacklist(IDataReader dr)
        {
            // Copies only the reader's current row, so Read must already have succeeded. Two
            // result columns with the same name make Add throw ArgumentException.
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
        public static IList<Pub_Blacklist> GetList(DataTable dt)
        {
            // One object per row, in row order. An empty table yields an empty list.
            IList<Pub_Blacklist> list = new List<Pub_Blacklist>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                Pub_Blacklist obj = new Pub_Blacklist(ht);
                list.Add(obj);
            }
            return list;
        }
         /// <summary>        
        /// 转换实体        
        /// </summary>             
        public void ConvertEntity(Hashtable dr)
        {
            // If this is called on an object that is already loaded, the rows merge: any field
            // whose column is missing or bad keeps the earlier row's value.
            try{
                // This is a direct cast. A missing column gives null, which is stored. A DBNull or
                // non-string value throws InvalidCastException, which is swallowed, so the field
                // keeps its previous value.
                _cardno=(string)dr["CardNo"];
            }
            catch{}
            try{
                // Because the value goes through ToString, a DBNull becomes an empty string that
                // Convert.ToInt32 rejects, and a missing key throws NullReferenceException. Both
                // are caught, and the field keeps its prior value, 0 on a fresh object.
                _deviceid=Convert.ToInt32(dr["DeviceID"].ToString());
            }
            catch{}
            try{
                _operid=Convert.ToInt32(dr["OperID"].ToString());
            }
            catch{}
            try{
                // The date is printed and reparsed under the current culture, so fractions of a
                // second are lost in the round trip. A NULL or unparsable value leaves
                // DateTime.MinValue on a fresh object.
                _adddatetime=Convert.ToDateTime(dr["AddDateTime"].ToString());
            }
            catch{}
            try{
                _sendoperid=Convert.ToInt32(dr["SendOperID"].ToString());
            }
            catch{}
            try{
                _senddatetime=Convert.ToDateTime(dr["SendDateTime"].ToString());
            }
            catch{}
            try{
                _blacktype=Convert.ToInt32(dr["BlackType"].ToString());
            }
            catch{}
            try{
                // Only text that Convert.ToBoolean accepts, such as True or False from a bit
                // column, sets the flag. A stored 1 or 0 fails to parse and leaves it false on a
                // fresh object.
                _isfree=Convert.ToBoolean(dr["IsFree"].ToString());
            }
            catch{}
            try{
                // The same direct cast as CardNo: null from a missing column is stored, and a
                // DBNull or non-string value leaves the field unchanged.
                _cardid=(string)dr["CardID"];
            }
            catch{}
        }
		#endregion
	
		#region Public Properties
		
        			
		/// <summary>
		/// 在表pub_carinfo的cardno值
		/// </summary>				
		public virtual string CardNo
		{
            get { return _cardno; }
            set { _cardno = value; }
		}
        			
		/// <summary>
		/// 操作的设备ID
		/// </summary>				
		public virtual int DeviceID
		{
            get { return _deviceid; }
            set { _deviceid = value; }
		}
        			
		/// <summary>
		/// 操作员ID
		/// </summary>				
		public virtual int OperID
		{
            get { return _operid; }
            set { _operid = value; }
		}
        			
		/// <summary>
		/// 添加时间
		/// </summary>				
		public virtual DateTime AddDateTime
		{
            get { return _adddatetime; }
            set { _adddatetime = value; }
		}
        			
		/// <summary>
		/// 发报的操作员
		/// </summary>				
		public virtual int SendOperID
		{
            get { return _sendoperid; }
            set { _sendoperid = value; }
		}
				
		/// <summary>
		/// 发报时间
		/// </summary>	
        public virtual DateTime SendDateTime
		{
            get { return _senddatetime; }
            set { _senddatetime = value; }
		}
        			
		/// <summary>
		/// 黑名单类型
		/// </summary>				
		public virtual int BlackType
		{
            get { return _blacktype; }
            set { _blacktype = value; }
		}
        			
		/// <summary>
		/// 限制放行
		/// </summary>				
		public virtual bool IsFree
		{
            get { return _isfree; }
            set { _isfree = value; }
		}
        			
		/// <summary>
		/// 限制放行的卡号，便于异步处理限制放行
		/// </summary>				
		public virtual string CardID
		{
            get { return _cardid; }
            set { _cardid = value; }
		}
        		
		#endregion
	}
}
