/*
 * Maps one database row onto a serializable record of card, identity and plate numbers, approver
 * and applicant details, apply, valid-from and invalid dates, a use count and contact fields. The
 * reader constructor and GetList copy each row into a Hashtable keyed by column name and pass it
 * to ConvertEntity. ConvertEntity reads every value by its exact, case-sensitive column name. Each
 * field is guarded on its own, so a bad or absent column skips only that value and the rest still
 * load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace MELTERIA.Entity
{
	/// <summary>
	///VW_PubExamineOrder:实体类
	/// </summary>
	[Serializable]
	public class VW_PubExamineOrder
	{
		#region Model

		private int _callbackstate;
		private int _bindtype;
		private string _cardno;
		private int _autoid;
		private string _audiono;
		private int _examineuserid;
		private DateTime _applydate;
        /// <summary>
        /// Unlike the underscored fields, these are filled in ConvertEntity through their public
        /// properties, not assigned directly.
        /// </summary>
        private int usecount;
        private DateTime invaliDate;
        private DateTime usefulDate;
		private string _applycausation;
		private string _numno;
		private string _identityno;
		private string _idpno;
		private string _username;
		private string _licenseplateno;
		private string _company;
		private string _companyuser;
        private string _opername;

        private string visitedCell;
        private string mobile;
		public VW_PubExamineOrder()
		{
		}
		public VW_PubExamineOrder(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		public VW_PubExamineOrder(IDataReader dr)
		{
			Hashtable paraDic = new Hashtable();
			// Duplicate column names make Hashtable.Add throw ArgumentException, and that
			// exception escapes the constructor.
			for (int i = 0; i < dr.FieldCount; i++)
			{
				paraDic.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(paraDic);
		}

		public static IList<VW_PubExamineOrder> GetList(DataTable dt)
		{
			IList<VW_PubExamineOrder> list = new List<VW_PubExamineOrder>();
			// An empty table gives an empty list, and each row is read column by column into a
			// fresh Hashtable.
			for (int r = 0; r < dt.Rows.Count; r++)
			{
				Hashtable paraDic = new Hashtable();
				foreach (DataColumn c in dt.Columns)
				{
					paraDic.Add(c.ColumnName, dt.Rows[r][c.ColumnName]);
				}
				VW_PubExamineOrder model = new VW_PubExamineOrder(paraDic);
				list.Add(model);
			}
			return list;
		}

		/// <summary>
		/// This can be called again on an existing instance, and any column that fails keeps the
		/// value from the earlier load. Absent keys read as null from the Hashtable, and what
		/// follows depends on how each line converts that null.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			// DBNull.ToString() is "" and Convert.ToInt32("") throws FormatException, which is
			// swallowed, so the field stays at its prior value; "3" gives 3.
			try { this._callbackstate = Convert.ToInt32((dr["CallBackState"]).ToString()); }
			catch { }
			try { this._bindtype = Convert.ToInt32((dr["BindType"]).ToString()); }
			catch { }
			// A direct cast stores null for an absent key but throws for DBNull, so a database
			// null leaves the string unchanged.
			try { this._cardno = (string)(dr["CardNo"]); }
			catch { }
			try { this._autoid = Convert.ToInt32((dr["AutoID"]).ToString()); }
			catch { }
			try { this._audiono = (string)(dr["AudioNo"]); }
			catch { }
			try { this._examineuserid = Convert.ToInt32((dr["ExamineUserID"]).ToString()); }
			catch { }
			// This parses through ToString, so DBNull becomes "", the parse fails and ApplyDate
			// keeps its prior value.
			try { this._applydate = Convert.ToDateTime((dr["ApplyDate"]).ToString()); }
			catch { }
			try { this._applycausation = (string)(dr["ApplyCausation"]); }
			catch { }
			try { this._numno = (string)(dr["NumNo"]); }
			catch { }
			try { this._identityno = (string)(dr["IdentityNo"]); }
			catch { }
			try { this._idpno = (string)(dr["IDPNo"]); }
			catch { }
			try { this._username = (string)(dr["UserName"]); }
			catch { }
			try { this._licenseplateno = (string)(dr["LicensePlateNo"]); }
			catch { }
			try { this._company = (string)(dr["Company"]); }
			catch { }
			try { this._companyuser = (string)(dr["CompanyUser"]); }
			catch { }
            try { this._opername = (string)(dr["OperName"]); }
            catch { }

            // From here on, values go through the virtual properties, so a derived class that
            // overrides a setter has that code run during loading.
            try { this.UseCount = Convert.ToInt32(dr["UseCount"].ToString()); }
                  catch { }
            try { 
                // The DBNull check leaves the date untouched for a database null. An absent key
                // gives null, which passes the check, and Convert.ToDateTime(null) returns
                // DateTime.MinValue, which is then stored.
                if (dr["InvaliDate"] != System.DBNull.Value)
                {
                    this.InvaliDate = Convert.ToDateTime(dr["InvaliDate"]); 
                }
            }
            catch { }
            try 
            {
                if (dr["UsefulDate"] != System.DBNull.Value)
                {
                    this.UsefulDate = Convert.ToDateTime(dr["UsefulDate"]); 
                }
            }
            catch { }
            try
            {
                // ToString accepts any column type here, not just strings. An absent key throws
                // NullReferenceException on null, which is swallowed, and VisitedCell keeps its
                // value.
                if (dr["VisitedCell"] != System.DBNull.Value)
                {
                    this.VisitedCell = dr["VisitedCell"].ToString();
                }
            }
            catch { }
            try
            {
                if (dr["Mobile"] != System.DBNull.Value)
                {
                    // An absent key passes the DBNull check as null, and the cast stores null. A
                    // non-string value throws InvalidCastException, so Mobile keeps its value.
                    this.Mobile = (string)dr["Mobile"];
                }
            }
            catch { }
		}

		/// <summary>
		/// ConvertEntity fills this from the UseCount column by way of ToString and
		/// Convert.ToInt32. A DBNull there leaves the count at its prior value.
		/// </summary>
		public virtual int UseCount
        {
            get
            {
                return this.usecount;
            }
            set
            {
                this.usecount = value;
            }
        }
		/// <summary>
		/// 回写状态
		/// </summary>
		public virtual int CallBackState
		{
			set { _callbackstate = value; }
			get { return _callbackstate; }
		}
		/// <summary>
		/// (公用激活码)绑定类型：1.人员,2.证件类型,3.激活名单绑定时间,4.激活名单绑定人
		/// </summary>
		public virtual int BindType
		{
			set { _bindtype = value; }
			get { return _bindtype; }
		}
		/// <summary>
		/// 人员卡号，最长10位
		/// </summary>
		public virtual string CardNo
		{
			set { _cardno = value; }
			get { return _cardno; }
		}
		public virtual int AutoID
		{
			set { _autoid = value; }
			get { return _autoid; }
		}
		/// <summary>
		/// 审批单编号
		/// </summary>
		public virtual string AudioNo
		{
			set { _audiono = value; }
			get { return _audiono; }
		}
		/// <summary>
		/// 审批人ID
		/// </summary>
		public virtual int ExamineUserID
		{
			set { _examineuserid = value; }
			get { return _examineuserid; }
		}
		/// <summary>
		/// 申请日期
		/// </summary>
		public virtual DateTime ApplyDate
		{
			set { _applydate = value; }
			get { return _applydate; }
		}
        /// <summary>
        /// 失效时间
        /// </summary>
        public virtual DateTime InvaliDate
        {
            get
            {
                return this.invaliDate;
            }
            set
            {
                this.invaliDate = value;
            }
        }
        /// <summary>
        /// 生效时间
        /// </summary>
        public virtual DateTime UsefulDate
        {
            get
            {
                return this.usefulDate;
            }
            set
            {
                this.usefulDate = value;
            }
        }
		/// <summary>
		/// 申请理由，最长100位
		/// </summary>
		public virtual string ApplyCausation
		{
			set { _applycausation = value; }
			get { return _applycausation; }
		}
		/// <summary>
		/// 档案编号
		/// </summary>
		public virtual string NumNo
		{
			set { _numno = value; }
			get { return _numno; }
		}
		/// <summary>
		/// 证件号，最长50位
		/// </summary>
		public virtual string IdentityNo
		{
			set { _identityno = value; }
			get { return _identityno; }
		}
		/// <summary>
		/// IC卡，最长50位
		/// </summary>
		public virtual string IDPNo
		{
			set { _idpno = value; }
			get { return _idpno; }
		}
		/// <summary>
		/// 姓名，最长50位
		/// </summary>
		public virtual string UserName
		{
			set { _username = value; }
			get { return _username; }
		}
		/// <summary>
		/// 车牌号码
		/// </summary>
		public virtual string LicensePlateNo
		{
			set { _licenseplateno = value; }
			get { return _licenseplateno; }
		}
		public virtual string Company
		{
			set { _company = value; }
			get { return _company; }
		}
		public virtual string CompanyUser
		{
			set { _companyuser = value; }
			get { return _companyuser; }
		}
        /// <summary>
        /// 申报人
        /// </summary>
        public virtual string OperName
        {
            set { _opername = value; }
            get { return _opername; }
        }

        public string VisitedCell
        {
            get
            {
                return this.visitedCell;
            }
            set
            {
                this.visitedCell = value;
            }
        }

        public string Mobile
        {
            get
            {
                return this.mobile;
            }
            set
            {
                this.mobile = value;
            }
        }
		#endregion Model

	}
}
