/*
 * Holds one entry/exit order record and fills it from a database row. Three routes lead into
 * ConvertEntity: the IDataReader constructor and GetList each copy a row into a Hashtable keyed by
 * column name, and the Hashtable constructor passes a table straight through. ConvertEntity reads
 * each field by its column name inside its own try/catch. A missing, DBNull or unparsable column
 * therefore leaves only that field as it was, and the rest still load. Once loaded, the properties
 * are plain get/set over the fields and run no checks.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace PELVOTO.Entity
{
	/// <summary>
	///Pub_AudioOrder object for table '[Pub_AudioOrder]'.
	/// </summary>
	[Serializable]
	public class Pub_AudioOrder2
	{
		#region Member Variables
		/// <summary>
		/// On a new instance, each field keeps its type default (null, 0, false or
		/// DateTime.MinValue) for any column ConvertEntity could not read.
		/// </summary>
		private string _audiono;
		private DateTime _applydate;
		private DateTime _usefuldate;
		private DateTime _invalidate;
		private string _applycomp;
		private string _applyperson;
		private string _telphone;
		private string _applycausation;
		private string _certificatetype;
		private string _certificateno;
		private string _plateno;
		private string _cardid;
		private int _linktype;
		private string _checkpressno;
		private bool _checkpass;
		private string _remark;
		private int _incheckcode;
		private string _incheckremark;
		private int _outcheckcode;
		private string _outcheckremark;
		private string _incontrolno;
		private DateTime _indatetime;
		private string _outcontrolno;
		private DateTime _outdatetime;
		private string _inopername;
		private string _outopername;
		private bool _orderclose;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private string _driver;
		private string _destination;
		private bool _sendhrsms;
		private int _autoid;
		#endregion

		#region Constructors

		/// <summary>
		/// Leaves every field at its default, so callers fill it through the properties or a later
		/// ConvertEntity call.
		/// </summary>
		public Pub_AudioOrder2() { }

		/// <summary>
		/// Keys must match the column names used in ConvertEntity exactly. A default Hashtable
		/// compares string keys case-sensitively, so a key of "audiono" would not fill AudioNo.
		/// </summary>
		public Pub_AudioOrder2(Hashtable dr)
		{
			this.ConvertEntity(dr);
		}

		/// <summary>
		/// Copies only the reader's current row, so the reader must already be positioned on a row.
		/// This constructor neither advances nor closes the reader.
		/// </summary>
		public Pub_AudioOrder2(IDataReader dr)
		{
			Hashtable hashtable = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++)
				   {
				      // Hashtable.Add throws ArgumentException on a repeated key, and this loop
				      // has no try/catch. A result set with two columns of the same name therefore
				      // makes the whole constructor fail.
				      hashtable.Add(dr.GetName(i),dr[i]);
				   }
			this.ConvertEntity(hashtable);
		}
        #endregion

        #region 实现方法
        /// <summary>
        /// 将DataTable转换为实体集合
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public static IList<Pub_AudioOrder2> GetList(DataTable dt)
        {
            // An empty table gives an empty list. Otherwise each row becomes one new entity, in
            // row order.
            IList<Pub_AudioOrder2> list = new List<Pub_AudioOrder2>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable ht = new Hashtable();
                foreach (DataColumn dr in dt.Columns)
                {
                    // Each row goes into a fresh Hashtable keyed by column name, the same shape
                    // the IDataReader constructor builds, so both routes load fields the same way.
                    ht.Add(dr.ColumnName, dt.Rows[i][dr.ColumnName]);
                }
                list.Add(new Pub_AudioOrder2(ht));
            }
            return list;
        }
        public void ConvertEntity(Hashtable dr)
        {
            // String fields use a direct cast. A missing key yields null, which overwrites the
            // field. DBNull throws InvalidCastException, which is caught, so the field keeps its
            // old value.
            try { this._audiono = ((String)dr["AudioNo"]); }
            catch { }
            // Dates go through ToString and a culture-dependent parse. DBNull prints as an empty
            // string, which throws FormatException, and a missing key throws
            // NullReferenceException; either way the old value stays, which is DateTime.MinValue
            // on a new object. The default text form has no fractions of a second, so those are
            // lost.
            try { this._applydate = (Convert.ToDateTime(dr["ApplyDate"].ToString())); }
            catch { }
            try { this._usefuldate = (Convert.ToDateTime(dr["UsefulDate"].ToString())); }
            catch { }
            try { this._invalidate = (Convert.ToDateTime(dr["InvaliDate"].ToString())); }
            catch { }
            try { this._applycomp = ((String)dr["ApplyComp"]); }
            catch { }
            try { this._applyperson = ((String)dr["ApplyPerson"]); }
            catch { }
            try { this._telphone = ((String)dr["Telphone"]); }
            catch { }
            try { this._applycausation = ((String)dr["ApplyCausation"]); }
            catch { }
            try { this._certificatetype = ((String)dr["CertificateType"]); }
            catch { }
            try { this._certificateno = ((String)dr["CertificateNo"]); }
            catch { }
            try { this._plateno = ((String)dr["PlateNo"]); }
            catch { }
            try { this._cardid = ((String)dr["CardId"]); }
            catch { }
            // Integers are parsed from the value's text. For example, LinkType 2 prints as "2" and
            // becomes 2. Text such as "2.5", or a value past the Int32 range, throws and is
            // skipped.
            try { this._linktype = (Convert.ToInt32(dr["LinkType"].ToString())); }
            catch { }
            try { this._checkpressno = ((String)dr["CheckPressNo"]); }
            catch { }
            // Convert.ToBoolean accepts only the text True or False, ignoring case. A boolean
            // column prints that way, but a numeric flag such as 1 throws FormatException and
            // leaves the field false on a new object.
            try { this._checkpass = (Convert.ToBoolean(dr["CheckPass"].ToString())); }
            catch { }
            try { this._remark = ((String)dr["Remark"]); }
            catch { }
            try { this._incheckcode = (Convert.ToInt32(dr["InCheckCode"].ToString())); }
            catch { }
            try { this._incheckremark = ((String)dr["InCheckRemark"]); }
            catch { }
            try { this._outcheckcode = (Convert.ToInt32(dr["OutCheckCode"].ToString())); }
            catch { }
            try { this._outcheckremark = ((String)dr["OutCheckRemark"]); }
            catch { }
            try { this._incontrolno = ((String)dr["InControlNo"]); }
            catch { }
            try { this._indatetime = (Convert.ToDateTime(dr["InDateTime"].ToString())); }
            catch { }
            try { this._outcontrolno = ((String)dr["OutControlNo"]); }
            catch { }
            try { this._outdatetime = (Convert.ToDateTime(dr["OutDateTime"].ToString())); }
            catch { }
            try { this._inopername = ((String)dr["InOperName"]); }
            catch { }
            try { this._outopername = ((String)dr["OutOperName"]); }
            catch { }
            // OrderClose follows the same text-to-boolean rule, so a stored 0 or 1 is not loaded.
            try { this._orderclose = (Convert.ToBoolean(dr["OrderClose"].ToString())); }
            catch { }
            try { this._coperid = (Convert.ToInt32(dr["COperID"].ToString())); }
            catch { }
            // Same round trip as ApplyDate: on a new object, a CDateTime that is DBNull leaves
            // DateTime.MinValue, not an empty value.
            try { this._cdatetime = (Convert.ToDateTime(dr["CDateTime"].ToString())); }
            catch { }
            try { this._lmoperid = (Convert.ToInt32(dr["LMOperID"].ToString())); }
            catch { }
            try { this._lmdatetime = (Convert.ToDateTime(dr["LMDateTime"].ToString())); }
            catch { }
            try { this._driver = ((String)dr["Driver"]); }
            catch { }
            try { this._destination = ((String)dr["Destination"]); }
            catch { }
            try { this._sendhrsms = (Convert.ToBoolean(dr["SendHRSms"].ToString())); }
            catch { }
            // AutoId loads like any other column. Because failures are swallowed, a row without it
            // leaves 0 on a new object, which cannot be told apart from a real 0.
            try { this._autoid = (Convert.ToInt32(dr["AutoId"].ToString())); }
            catch { }
        }
        #endregion
		#region Public Properties
		
		/// <summary>
		///出入单号
		/// </summary>
		public virtual string AudioNo
		{
			get {return _audiono;}
			set {_audiono = value;}
		}

		/// <summary>
		///申请时间
		/// </summary>
		public virtual DateTime ApplyDate
		{
			get {return _applydate;}
			set {_applydate = value;}
		}

		/// <summary>
		///有效起始日期
		/// </summary>
		public virtual DateTime UsefulDate
		{
			get {return _usefuldate;}
			set {_usefuldate = value;}
		}

		/// <summary>
		///有效截至日期
		/// </summary>
		public virtual DateTime InvaliDate
		{
			// The setter does not check that this date falls on or after UsefulDate.
			get {return _invalidate;}
			set {_invalidate = value;}
		}

		/// <summary>
		///申请公司
		/// </summary>
		public virtual string ApplyComp
		{
			get {return _applycomp;}
			set {_applycomp = value;}
		}

		/// <summary>
		///申请人
		/// </summary>
		public virtual string ApplyPerson
		{
			get {return _applyperson;}
			set {_applyperson = value;}
		}

		/// <summary>
		///申请人电话
		/// </summary>
		public virtual string Telphone
		{
			get {return _telphone;}
			set {_telphone = value;}
		}

		/// <summary>
		///事由
		/// </summary>
		public virtual string ApplyCausation
		{
			get {return _applycausation;}
			set {_applycausation = value;}
		}

		/// <summary>
		///证件类型
		/// </summary>
		public virtual string CertificateType
		{
			get {return _certificatetype;}
			set {_certificatetype = value;}
		}

		/// <summary>
		///证件号
		/// </summary>
		public virtual string CertificateNo
		{
			get {return _certificateno;}
			set {_certificateno = value;}
		}

		/// <summary>
		///牌照号
		/// </summary>
		public virtual string PlateNo
		{
			get {return _plateno;}
			set {_plateno = value;}
		}

		/// <summary>
		///卡号/通行证号
		/// </summary>
		public virtual string CardId
		{
			get {return _cardid;}
			set {_cardid = value;}
		}

		/// <summary>
		///0 固定车,1 临时车，2内部
		/// </summary>
		public virtual int LinkType
		{
			// The setter accepts any int; nothing here limits it to the values listed above.
			get {return _linktype;}
			set {_linktype = value;}
		}

		public virtual string CheckPressNo
		{
			get {return _checkpressno;}
			set {_checkpressno = value;}
		}

		/// <summary>
		///审核通过
		/// </summary>
		public virtual bool CheckPass
		{
			get {return _checkpass;}
			set {_checkpass = value;}
		}

		/// <summary>
		///备注
		/// </summary>
		public virtual string Remark
		{
			get {return _remark;}
			set {_remark = value;}
		}

		/// <summary>
		///入审核代码0=未审核，1=已审核，其他=自定义
		/// </summary>
		public virtual int InCheckCode
		{
			// Any int is stored as given; the listed meanings are not enforced here.
			get {return _incheckcode;}
			set {_incheckcode = value;}
		}

		/// <summary>
		///入审核备注
		/// </summary>
		public virtual string InCheckRemark
		{
			get {return _incheckremark;}
			set {_incheckremark = value;}
		}

		/// <summary>
		///出审核代码0=未审核，1=已审核，其他=自定义
		/// </summary>
		public virtual int OutCheckCode
		{
			get {return _outcheckcode;}
			set {_outcheckcode = value;}
		}

		/// <summary>
		///出审核备注
		/// </summary>
		public virtual string OutCheckRemark
		{
			get {return _outcheckremark;}
			set {_outcheckremark = value;}
		}

		/// <summary>
		///入控制器编号
		/// </summary>
		public virtual string InControlNo
		{
			get {return _incontrolno;}
			set {_incontrolno = value;}
		}

		/// <summary>
		///入时间
		/// </summary>
		public virtual DateTime InDateTime
		{
			get {return _indatetime;}
			set {_indatetime = value;}
		}

		/// <summary>
		///出控制器编号
		/// </summary>
		public virtual string OutControlNo
		{
			get {return _outcontrolno;}
			set {_outcontrolno = value;}
		}

		/// <summary>
		///出时间
		/// </summary>
		public virtual DateTime OutDateTime
		{
			get {return _outdatetime;}
			set {_outdatetime = value;}
		}

		/// <summary>
		///入放行人1
		/// </summary>
		public virtual string InOperName
		{
			get {return _inopername;}
			set {_inopername = value;}
		}

		/// <summary>
		///出放行人1
		/// </summary>
		public virtual string OutOperName
		{
			get {return _outopername;}
			set {_outopername = value;}
		}

		/// <summary>
		///手工结束
		/// </summary>
		public virtual bool OrderClose
		{
			// Setting this only changes the stored value; no code in this class reacts to it.
			get {return _orderclose;}
			set {_orderclose = value;}
		}

		/// <summary>
		///保存时操作员ID
		/// </summary>
		public virtual int COperID
		{
			get {return _coperid;}
			set {_coperid = value;}
		}

		/// <summary>
		///保存时间
		/// </summary>
		public virtual DateTime CDateTime
		{
			get {return _cdatetime;}
			set {_cdatetime = value;}
		}

		public virtual int LMOperID
		{
			get {return _lmoperid;}
			set {_lmoperid = value;}
		}

		public virtual DateTime LMDateTime
		{
			get {return _lmdatetime;}
			set {_lmdatetime = value;}
		}

		public virtual string Driver
		{
			get {return _driver;}
			set {_driver = value;}
		}

		public virtual string Destination
		{
			get {return _destination;}
			set {_destination = value;}
		}

		public virtual bool SendHRSms
		{
			get {return _sendhrsms;}
			set {_sendhrsms = value;}
		}

		public virtual int AutoId
		{
			get {return _autoid;}
			// The setter lets a caller overwrite the value ConvertEntity loaded; nothing here
			// keeps it unique.
			set {_autoid = value;}
		}
		#endregion
	}
}
