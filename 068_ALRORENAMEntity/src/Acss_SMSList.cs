/*
 * Holds one text-message row: the target control ID, the user number, the message body, the send
 * time, a sent flag and audit fields. It loads from a DataTable, an IDataReader row or a
 * Hashtable. All three routes copy the row into a Hashtable keyed by exact column name and call
 * ConvertEntity. ConvertEntity converts each column in its own try, so an absent or unconvertible
 * value leaves only that field at its default.
 */
using System;
namespace ALROREN.AM.Entity
{
	/// <summary>
	/// Acss_SMSList:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Acss_SMSList
	{
		public Acss_SMSList()
		{}
		#region Model
		/// <summary>
		/// This field is 64-bit, so an identifier above int.MaxValue (2,147,483,647) still loads
		/// intact; ConvertEntity parses it with ToInt64 to match.
		/// </summary>
		private long _autoid;
		private int _controlid;
		private string _userno;
		private string _message;
		private DateTime _sendtime;
		private bool _sendflag;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		/// <summary>
		/// 自动ID
		/// </summary>
		public virtual long AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}
		/// <summary>
		/// 设备ID
		/// </summary>
		public virtual int ControlID
		{
			set{ _controlid=value;}
			get{return _controlid;}
		}
		/// <summary>
		/// 用户编号
		/// </summary>
		public virtual string UserNo
		{
			set{ _userno=value;}
			get{return _userno;}
		}
		/// <summary>
		/// 短信内容
		/// </summary>
		public virtual string Message
		{
			set{ _message=value;}
			get{return _message;}
		}
		/// <summary>
		/// 发送时间
		/// </summary>
		public virtual DateTime SendTime
		{
			set{ _sendtime=value;}
			get{return _sendtime;}
		}
		/// <summary>
		/// 发送标志
		/// </summary>
		public virtual bool SendFlag
		{
			set{ _sendflag=value;}
			get{return _sendflag;}
		}
		/// <summary>
		/// 创建人ID
		/// </summary>
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		/// <summary>
		/// 修改人ID
		/// </summary>
		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		#endregion Model

        public Acss_SMSList(System.Collections.Hashtable dr)
        {
            this.ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the reader's current row; the caller must have called Read first. Duplicate
        /// column names make Hashtable.Add throw.
        /// </summary>
        public Acss_SMSList(System.Data.IDataReader dr)
        {
            System.Collections.Hashtable list = new System.Collections.Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                list.Add(dr.GetName(i), dr[i]);
            }
            this.ConvertEntity(list);
        }

        /// <summary>
        /// Returns one entity per row, in row order; an empty table gives an empty list.
        /// </summary>
        public static System.Collections.Generic.IList<Acss_SMSList> GetList(System.Data.DataTable dt)
        {
            System.Collections.Generic.IList<Acss_SMSList> list
                        = new System.Collections.Generic.List<Acss_SMSList>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                System.Collections.Hashtable dr = new System.Collections.Hashtable();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    dr.Add(col.ColumnName, dt.Rows[i][col.ColumnName]);
                }
                list.Add(new Acss_SMSList(dr));
            }
            return list;
        }

        /// <summary>
        /// A database null in SendTime prints as an empty string, ToDateTime throws, and SendTime
        /// stays DateTime.MinValue on a new object. Text columns such as Message receive the empty
        /// string instead of null.
        /// </summary>
        public void ConvertEntity(System.Collections.Hashtable dr)
        {
            try
            {
                _autoid = System.Convert.ToInt64(dr["AutoID"].ToString());
            }
            catch
            {
            }
            try
            {
                _controlid = System.Convert.ToInt32(dr["ControlID"].ToString());
            }
            catch
            {
            }
            try
            {
                _userno = dr["UserNo"].ToString();
            }
            catch
            {
            }
            try
            {
                _message = dr["Message"].ToString();
            }
            catch
            {
            }
            try
            {
                _sendtime = System.Convert.ToDateTime(dr["SendTime"].ToString());
            }
            catch
            {
            }
            try
            {
                // Only the text True or False parses. A bool column prints as one of these, while
                // a numeric flag such as 1 fails and leaves SendFlag false on a new object.
                _sendflag = System.Convert.ToBoolean(dr["SendFlag"].ToString());
            }
            catch
            {
            }
            try
            {
                _coperid = System.Convert.ToInt32(dr["COperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _cdatetime = System.Convert.ToDateTime(dr["CDateTime"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmoperid = System.Convert.ToInt32(dr["LMOperID"].ToString());
            }
            catch
            {
            }
            try
            {
                _lmdatetime = System.Convert.ToDateTime(dr["LMDateTime"].ToString());
            }
            catch
            {
            }
        }
    }
}
