/*
 * Maps one application row onto a serializable object: its dates, applicant, checker, card pickup,
 * call-back state, remark and use count. GetList and the IDataReader constructor copy each row
 * into a Hashtable keyed by column name and hand it to ConvertEntity. ConvertEntity fills each
 * backing field inside its own try block with an empty catch, so a column that is missing, NULL or
 * unparsable leaves only that field unchanged. In that case the nullable date fields stay null,
 * while the other fields keep 0, null or DateTime.MinValue on a fresh object.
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
	/// Pub_ExamineOrder 
	/// </summary>
	
       [Serializable]
	public class Pub_ExamineOrder  
	{
		#region Model 
        private int _autoid;
        private string _audiono;
        private DateTime _applydate;
        /// <summary>
        /// These dates are nullable, so a NULL or absent date stays null instead of becoming
        /// DateTime.MinValue. ConvertEntity keeps them null by letting the parse fail rather than
        /// by testing for DBNull.
        /// </summary>
        private DateTime? _usefuldate;
        private DateTime? _invalidate;
        private int _examinecompanyid;
        private int _applypersonid;
        private string _applycausation;
        private int _examineuserid;
        private string _cardno;
        private int _checkstate;
        private int _checkuserid;
        private DateTime? _checkdate;
        private string _checkstateinfo;
        private int _applypersoncheckstate;
        private DateTime? _applypersoncheckdate;
        private string _applypersoncheckinfo;
        private int _coperid;
        private int _callbackstate;
        private int _callbackcoperid;
        private DateTime? _callbackcdatetime;
        private string _remark;
        private int _bindType;
        /// <summary>
        /// Backing field for UseCount. Unlike the other fields, ConvertEntity fills it through the
        /// property.
        /// </summary>
        private int _usecount;
        private int _visitedCell;
        private string _mobile;
		
    	
        #endregion 
	
		#region Members
		public Pub_ExamineOrder()
		{
		}
        
        public Pub_ExamineOrder(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        public Pub_ExamineOrder(IDataReader dr)
        {
            // Reads only the current row of the reader, so Read must already have returned true. A
            // result with two columns of the same name makes Add throw ArgumentException.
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
        public static IList<Pub_ExamineOrder> GetList(DataTable dt)
        {
            // Rows become objects in table order. A table with no rows gives an empty list, not
            // null.
            IList<Pub_ExamineOrder> list = new List<Pub_ExamineOrder>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                Pub_ExamineOrder obj = new Pub_ExamineOrder(ht);
                list.Add(obj);
            }
            return list;
        }
         /// <summary>        
        /// 转换实体        
        /// </summary>             
        public void ConvertEntity(Hashtable dr)
        {
            // Every field is read through ToString, so a DBNull becomes an empty string and a
            // missing key throws NullReferenceException. Either way the try block is abandoned.
            // When this is called again on a loaded object, such fields keep the earlier row's
            // values.
            try{
                _autoid=Convert.ToInt32(dr["AutoID"].ToString());
            }
            catch{}
            try{
                // For string fields, a NULL column stores an empty string, while a missing column
                // leaves the field null. Callers may therefore see either value for an absent
                // entry.
                _audiono=dr["AudioNo"].ToString();
            }
            catch{}
            try{
                _applydate=Convert.ToDateTime(dr["ApplyDate"].ToString());
            }
            catch{}
            try{
                // The parsed DateTime is lifted to DateTime?. A NULL column's empty text fails to
                // parse, so the property stays null. The culture-based reparse drops fractions of
                // a second.
                _usefuldate=Convert.ToDateTime(dr["UsefulDate"].ToString());
            }
            catch{}
            try{
                _invalidate=Convert.ToDateTime(dr["InvaliDate"].ToString());
            }
            catch{}
            try{
                // Integer text is parsed strictly: "12" gives 12, but "12.5" or an empty string
                // throws FormatException, which is swallowed, leaving the field unchanged.
                _examinecompanyid=Convert.ToInt32(dr["ExamineCompanyID"].ToString());
            }
            catch{}
            try{
                _applypersonid=Convert.ToInt32(dr["ApplyPersonID"].ToString());
            }
            catch{}
            try{
                _applycausation=dr["ApplyCausation"].ToString();
            }
            catch{}
            try{
                _examineuserid=Convert.ToInt32(dr["ExamineUserID"].ToString());
            }
            catch{}
            try{
                _cardno=dr["CardNo"].ToString();
            }
            catch{}
            try{
                // The negative state codes survive the parse unchanged, for example "-2" gives -2.
                // A NULL leaves 0 on a fresh object, so a NULL cannot be told apart from a stored
                // 0 here.
                _checkstate=Convert.ToInt32(dr["CheckState"].ToString());
            }
            catch{}
            try{
                _checkuserid=Convert.ToInt32(dr["CheckUserID"].ToString());
            }
            catch{}
            try{
                _checkdate=Convert.ToDateTime(dr["CheckDate"].ToString());
            }
            catch{}
            try{
                _checkstateinfo=dr["CheckStateInfo"].ToString();
            }
            catch{}
            try{
                _applypersoncheckstate=Convert.ToInt32(dr["ApplyPersonCheckState"].ToString());
            }
            catch{}
            try{
                _applypersoncheckdate=Convert.ToDateTime(dr["ApplyPersonCheckDate"].ToString());
            }
            catch{}
            try{
                _applypersoncheckinfo=dr["ApplyPersonCheckInfo"].ToString();
            }
            catch{}
            try{
                _coperid=Convert.ToInt32(dr["COperID"].ToString());
            }
            catch{}
            try{
                _callbackstate=Convert.ToInt32(dr["CallBackState"].ToString());
            }
            catch{}
            try{
                _callbackcoperid=Convert.ToInt32(dr["CallBackCOperID"].ToString());
            }
            catch{}
            try{
                // Like the other nullable dates, this stays null when the column is NULL, missing
                // or not a parsable date.
                _callbackcdatetime=Convert.ToDateTime(dr["CallBackCDateTime"].ToString());
            }
            catch{}
            try{
                _remark=dr["Remark"].ToString();
            }
            catch{}
            try{
                _bindType=Convert.ToInt32(dr["BindType"].ToString());
            }
            catch{}

            try
            {
                // Assigned through the UseCount property rather than the field. The setter only
                // stores the value, so the result matches the other fields.
                UseCount = Convert.ToInt32(dr["UseCount"].ToString());
            }
            catch { }

            try
            {
                _visitedCell=Convert.ToInt32(dr["VisitedCell"].ToString());
            }
            catch { }
            
            try
            {
                // The last field read. A missing Mobile column leaves it null, and a NULL column
                // stores an empty string.
                _mobile = dr["Mobile"].ToString();
            }
            catch { }
        }
        /// <summary>
        /// 使用次数
        /// </summary>
        public virtual int UseCount
        {
            get { return _usecount; }
            set { _usecount = value; }
        }
		#endregion
	
		#region Public Properties
		
        			
		public virtual int AutoID
		{
            get { return _autoid; }
            set { _autoid = value; }
		}
        			
		/// <summary>
		/// 申请表编号
		/// </summary>				
		public virtual string AudioNo
		{
            get { return _audiono; }
            set { _audiono = value; }
		}
        			
		/// <summary>
		/// 下单日期
		/// </summary>				
		public virtual DateTime ApplyDate
		{
            get { return _applydate; }
            set { _applydate = value; }
		}
        			
		/// <summary>
		/// 生效时间
		/// </summary>				
		public virtual DateTime? UsefulDate
		{
            get { return _usefuldate; }
            set { _usefuldate = value; }
		}
        			
		/// <summary>
		/// 有效时间
		/// </summary>				
		public virtual DateTime? InvaliDate
		{
            get { return _invalidate; }
            set { _invalidate = value; }
		}
        			
		/// <summary>
		/// 所属公司
		/// </summary>				
		public virtual int ExamineCompanyID
		{
            get { return _examinecompanyid; }
            set { _examinecompanyid = value; }
		}
        			
		/// <summary>
		/// 申请人：对应申请人信息表
		/// </summary>				
		public virtual int ApplyPersonID
		{
            get { return _applypersonid; }
            set { _applypersonid = value; }
		}
        			
		/// <summary>
		/// 申请理由
		/// </summary>				
		public virtual string ApplyCausation
		{
            get { return _applycausation; }
            set { _applycausation = value; }
		}
        			
		/// <summary>
		/// 业务员ID：对应校区权限用户表的 OperID
		/// </summary>				
		public virtual int ExamineUserID
		{
            get { return _examineuserid; }
            set { _examineuserid = value; }
		}
        			
		/// <summary>
		/// 卡的信息
		/// </summary>				
		public virtual string CardNo
		{
            get { return _cardno; }
            set { _cardno = value; }
		}
        			
		/// <summary>
		/// 审核状态：0：申请已过；-1：财务已经取消；-2：由申请人申请取消；1：其他
		/// </summary>				
		public virtual int CheckState
		{
            get { return _checkstate; }
            set { _checkstate = value; }
		}
        			
		/// <summary>
		/// 审核人ID：跟表Pub_ExamineRole  的UserID
		/// </summary>				
		public virtual int CheckUserID
		{
            get { return _checkuserid; }
            set { _checkuserid = value; }
		}
        			
		/// <summary>
		/// 审核时间
		/// </summary>				
		public virtual DateTime? CheckDate
		{
            get { return _checkdate; }
            set { _checkdate = value; }
		}
        			
		/// <summary>
		/// 审核状态描述
		/// </summary>				
		public virtual string CheckStateInfo
		{
            get { return _checkstateinfo; }
            set { _checkstateinfo = value; }
		}
        			
		/// <summary>
		/// 申请人领卡：0：未领取；1：领取；
		/// </summary>				
		public virtual int ApplyPersonCheckState
		{
            get { return _applypersoncheckstate; }
            set { _applypersoncheckstate = value; }
		}
        			
		/// <summary>
		/// 申请人提取时间
		/// </summary>				
		public virtual DateTime? ApplyPersonCheckDate
		{
            get { return _applypersoncheckdate; }
            set { _applypersoncheckdate = value; }
		}
        			
		/// <summary>
		/// 申请人提取信息
		/// </summary>				
		public virtual string ApplyPersonCheckInfo
		{
            get { return _applypersoncheckinfo; }
            set { _applypersoncheckinfo = value; }
		}
        			
		/// <summary>
		/// 申请表创建人：对应校区权限用户表的 OperID
		/// </summary>				
		public virtual int COperID
		{
            get { return _coperid; }
            set { _coperid = value; }
		}
        			
		/// <summary>
		/// 是否回访：0：未回访；1：回访已回访；2：已回访，不准予
		/// </summary>				
		public virtual int CallBackState
		{
            get { return _callbackstate; }
            set { _callbackstate = value; }
		}
        			
		/// <summary>
		/// 客服回访人ID：对应校区权限用户表的 OperID
		/// </summary>				
		public virtual int CallBackCOperID
		{
            get { return _callbackcoperid; }
            set { _callbackcoperid = value; }
		}
        			
		/// <summary>
		/// 回访时间
		/// </summary>				
		public virtual DateTime? CallBackCDateTime
		{
            get { return _callbackcdatetime; }
            set { _callbackcdatetime = value; }
		}
        			
		/// <summary>
		/// 备注
		/// </summary>				
		public virtual string Remark
		{
            get { return _remark; }
            set { _remark = value; }
		}
        			
		/// <summary>
		/// 类型：10
		/// </summary>				
		public virtual int BindType
		{
            get { return _bindType; }
            set { _bindType = value; }
		}

        /// <summary>
        /// Not virtual, unlike the other properties of this class, so a subclass cannot override
        /// it.
        /// </summary>
        public int VisitedCell
        {
            get { return _visitedCell; }
            set { _visitedCell = value; }
        }

        /// <summary>
        /// Also not virtual. ConvertEntity writes _mobile directly, so an override of this setter
        /// would not run during loading.
        /// </summary>
        public string Mobile
        {
            get { return _mobile; }
            set {_mobile=value; }
        }
        		
		#endregion

	}
}
