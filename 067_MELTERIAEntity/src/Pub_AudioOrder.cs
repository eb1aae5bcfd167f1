/*
 * Holds one visitor order: applicant and company, apply, visit and expiry dates, document, plate
 * and card numbers, check-in and check-out codes and gate records, audit fields and an SMS flag.
 * It is loaded from a Hashtable, from the current row of an IDataReader, or from each row of a
 * DataTable. The last two copy the row into a Hashtable keyed by column name and pass it to
 * ConvertEntity. ConvertEntity reads each column in its own try/catch, so a missing, DBNull or
 * unparsable value leaves that field at its prior value and the rest still load. The properties
 * only get and set the fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace MELTERIA.Entity
{
    /// <summary>
    /// 访客表
    /// </summary>
    [Serializable]
    public class Pub_AudioOrder
    {
        /// <summary>
        /// Fields keep their defaults (null, 0, false, DateTime.MinValue) until ConvertEntity or a
        /// setter assigns them. Nothing here validates the values.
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

        /// <summary>
        /// Read from the key AutoId, not the AutoID key the other entities here use. Hashtable
        /// lookups are case-sensitive, so the column name must match exactly.
        /// </summary>
        private int _autoid;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_AudioOrder()
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_AudioOrder(Hashtable dr)
        {
            // With a null table, every lookup throws and every catch swallows it, so the result is
            // an object with only default values.
            ConvertEntity(dr);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pub_AudioOrder(IDataReader dr)
        {
            // Reads only the reader's current row, so the caller must have advanced it with
            // Read(). Duplicate column names make Hashtable.Add throw out of the constructor.
            Hashtable drht = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                drht.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(drht);
        }

        /// <summary>
        /// 转换列表
        /// </summary>
        public static IList<Pub_AudioOrder> GetList(DataTable dt)
        {
            // Builds one entity per row, in row order. A table with no rows gives an empty list,
            // not null.
            IList<Pub_AudioOrder> lt = new List<Pub_AudioOrder>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                    // A DataTable does not allow duplicate column names, so Add cannot hit a
                    // duplicate key here. NULL cells arrive as DBNull.Value and are left for
                    // ConvertEntity's catches.
                    dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                lt.Add(new Pub_AudioOrder(dr));
            }
            return lt;
        }

        /// <summary>
        /// 转换对象
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
            // A direct string cast assigns null for a missing key. DBNull throws instead and
            // leaves _audiono unchanged.
            try { _audiono = (string)dr["AudioNo"]; }
            catch { }

            // The date goes to text with ToString and back with Convert.ToDateTime, both in the
            // current culture. That text form has no fractional seconds, so 10:15:30.250 comes
            // back as 10:15:30. DBNull's text does not parse, so the field stays
            // DateTime.MinValue.
            try { _applydate = Convert.ToDateTime(dr["ApplyDate"].ToString()); }
            catch { }

            try { _usefuldate = Convert.ToDateTime(dr["UsefulDate"].ToString()); }
            catch { }

            try { _invalidate = Convert.ToDateTime(dr["InvaliDate"].ToString()); }
            catch { }

            try { _applycomp = (string)dr["ApplyComp"]; }
            catch { }

            try { _applyperson = (string)dr["ApplyPerson"]; }
            catch { }

            try { _telphone = (string)dr["Telphone"]; }
            catch { }

            try { _applycausation = (string)dr["ApplyCausation"]; }
            catch { }

            try { _certificatetype = (string)dr["CertificateType"]; }
            catch { }

            try { _certificateno = (string)dr["CertificateNo"]; }
            catch { }

            try { _plateno = (string)dr["PlateNo"]; }
            catch { }

            try { _cardid = (string)dr["CardId"]; }
            catch { }

            // Example: an int 1 becomes "1" and parses to 1. A value whose text is not a plain
            // integer raises FormatException, and _linktype stays 0.
            try { _linktype = Convert.ToInt32(dr["LinkType"].ToString()); }
            catch { }

            try { _checkpressno = (string)dr["CheckPressNo"]; }
            catch { }

            // Convert.ToBoolean on text accepts only True or False, in any case. A bool column
            // whose text is True works, but a numeric 1 becomes "1", throws FormatException, and
            // _checkpass stays false.
            try { _checkpass = Convert.ToBoolean(dr["CheckPass"].ToString()); }
            catch { }

            try { _remark = (string)dr["Remark"]; }
            catch { }

            try { _incheckcode = Convert.ToInt32(dr["InCheckCode"].ToString()); }
            catch { }

            try { _incheckremark = (string)dr["InCheckRemark"]; }
            catch { }

            try { _outcheckcode = Convert.ToInt32(dr["OutCheckCode"].ToString()); }
            catch { }

            try { _outcheckremark = (string)dr["OutCheckRemark"]; }
            catch { }

            try { _incontrolno = (string)dr["InControlNo"]; }
            catch { }

            try { _indatetime = Convert.ToDateTime(dr["InDateTime"].ToString()); }
            catch { }

            try { _outcontrolno = (string)dr["OutControlNo"]; }
            catch { }

            try { _outdatetime = Convert.ToDateTime(dr["OutDateTime"].ToString()); }
            catch { }

            try { _inopername = (string)dr["InOperName"]; }
            catch { }

            try { _outopername = (string)dr["OutOperName"]; }
            catch { }

            // OrderClose follows the same True/False text rule as CheckPass.
            try { _orderclose = Convert.ToBoolean(dr["OrderClose"].ToString()); }
            catch { }

            try { _coperid = Convert.ToInt32(dr["COperID"].ToString()); }
            catch { }

            try { _cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString()); }
            catch { }

            try { _lmoperid = Convert.ToInt32(dr["LMOperID"].ToString()); }
            catch { }

            try { _lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString()); }
            catch { }

            try { _driver = (string)dr["Driver"]; }
            catch { }

            try { _destination = (string)dr["Destination"]; }
            catch { }

            // Same rule: a 0/1 number stored in SendHRSms leaves _sendhrsms false instead of
            // converting.
            try { _sendhrsms = Convert.ToBoolean(dr["SendHRSms"].ToString()); }
            catch { }

            try { _autoid = Convert.ToInt32(dr["AutoId"].ToString()); }
            catch { }
        }

		/// <summary>
		/// 获取或设置访客单号 
		/// </summary>
		public virtual string AudioNo
		{
			get { return _audiono; }
			set { _audiono=value;}
		}

		/// <summary>
		/// 获取或设置申请日期 
		/// </summary>
		public virtual DateTime ApplyDate
		{
			// DateTime.MinValue here means ApplyDate was missing or did not parse in
			// ConvertEntity, not a real date.
			get { return _applydate; }
			set { _applydate=value;}
		}

		/// <summary>
		/// 获取或设置访问日期 
		/// </summary>
		public virtual DateTime UsefulDate
		{
			get { return _usefuldate; }
			set { _usefuldate=value;}
		}

		/// <summary>
		/// 获取或设置失效日期
		/// </summary>
		public virtual DateTime InvaliDate
		{
			get { return _invalidate; }
			set { _invalidate=value;}
		}

		/// <summary>
		/// 获取或设置申请单位 
		/// </summary>
		public virtual string ApplyComp
		{
			get { return _applycomp; }
			set { _applycomp=value;}
		}

		/// <summary>
		/// 获取或设置申请人名称
		/// </summary>
		public virtual string ApplyPerson
		{
			get { return _applyperson; }
			set { _applyperson=value;}
		}

		/// <summary>
		/// 获取或设置联系电话 
		/// </summary>
		public virtual string Telphone
		{
			get { return _telphone; }
			set { _telphone=value;}
		}

		/// <summary>
		/// 获取或设置拜访事由 
		/// </summary>
		public virtual string ApplyCausation
		{
			get { return _applycausation; }
			set { _applycausation=value;}
		}

		/// <summary>
		/// 获取或设置证件类型 
		/// </summary>
		public virtual string CertificateType
		{
			get { return _certificatetype; }
			set { _certificatetype=value;}
		}

		/// <summary>
		/// 获取或设置证件编号
		/// </summary>
		public virtual string CertificateNo
		{
			get { return _certificateno; }
			set { _certificateno=value;}
		}

		/// <summary>
		/// 获取或设置车牌号码
		/// </summary>
		public virtual string PlateNo
		{
			get { return _plateno; }
			set { _plateno=value;}
		}

		/// <summary>
		/// 获取或设置访客卡号
		/// </summary>
		public virtual string CardId
		{
			get { return _cardid; }
			set { _cardid=value;}
		}

		/// <summary>
		/// 获取或设置联动类型：1.摄像头和门禁,2.不联动 
		/// </summary>
		public virtual int LinkType
		{
			// Holds whatever integer the row supplied. Nothing here limits it to the two values
			// named in the summary.
			get { return _linktype; }
			set { _linktype=value;}
		}

		/// <summary>
		/// 获取或设置拍照图片后编号 
		/// </summary>
		public virtual string CheckPressNo
		{
			get { return _checkpressno; }
			set { _checkpressno=value;}
		}

		/// <summary>
		/// 获取或设置是否审核通过 
		/// </summary>
		public virtual bool CheckPass
		{
			// false is both the stored "not passed" value and the fallback when CheckPass failed
			// to convert, so this property cannot tell the two apart.
			get { return _checkpass; }
			set { _checkpass=value;}
		}

		/// <summary>
		/// 获取或设置备注 
		/// </summary>
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark=value;}
		}

		/// <summary>
		/// 获取或设置进访客户端识别代码 
		/// </summary>
		public virtual int InCheckCode
		{
			get { return _incheckcode; }
			set { _incheckcode=value;}
		}

		/// <summary>
		/// 获取或设置进访客户端止登记代码描述
		/// </summary>
		public virtual string InCheckRemark
		{
			get { return _incheckremark; }
			set { _incheckremark=value;}
		}

		/// <summary>
		/// 获取或设置出访客户端识别码
		/// </summary>
		public virtual int OutCheckCode
		{
			get { return _outcheckcode; }
			set { _outcheckcode=value;}
		}

		/// <summary>
		/// 获取或设置出访客户端识别描述
		/// </summary>
		public virtual string OutCheckRemark
		{
			get { return _outcheckremark; }
			set { _outcheckremark=value;}
		}

		/// <summary>
		/// 获取或设置入门禁机密码编号 
		/// </summary>
		public virtual string InControlNo
		{
			get { return _incontrolno; }
			set { _incontrolno=value;}
		}

		/// <summary>
		/// 获取或设置入门禁机时间 
		/// </summary>
		public virtual DateTime InDateTime
		{
			// Gets the same DateTime.MinValue fallback as ApplyDate when InDateTime was missing or
			// unparsable.
			get { return _indatetime; }
			set { _indatetime=value;}
		}

		/// <summary>
		/// 获取或设置出门禁机密码编号 
		/// </summary>
		public virtual string OutControlNo
		{
			get { return _outcontrolno; }
			set { _outcontrolno=value;}
		}

		/// <summary>
		/// 获取或设置出门禁机时间 
		/// </summary>
		public virtual DateTime OutDateTime
		{
			get { return _outdatetime; }
			set { _outdatetime=value;}
		}

		/// <summary>
		/// 获取或设置入来宾机器操作员 
		/// </summary>
		public virtual string InOperName
		{
			get { return _inopername; }
			set { _inopername=value;}
		}

		/// <summary>
		/// 获取或设置出来宾机器操作员 
		/// </summary>
		public virtual string OutOperName
		{
			get { return _outopername; }
			set { _outopername=value;}
		}

		/// <summary>
		/// 获取或设置是否有效订单 
		/// </summary>
		public virtual bool OrderClose
		{
			// As with CheckPass, false may also mean that the conversion failed.
			get { return _orderclose; }
			set { _orderclose=value;}
		}

		/// <summary>
		/// 获取或设置登记人 
		/// </summary>
		public virtual int COperID
		{
			// 0 when COperID was missing or its text was not an integer.
			get { return _coperid; }
			set { _coperid=value;}
		}

		/// <summary>
		/// 获取或设置登记日期 
		/// </summary>
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime=value;}
		}

		/// <summary>
		/// 获取或设置最后修改人 
		/// </summary>
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid=value;}
		}

		/// <summary>
		/// 获取或设置最后修改日期 
		/// </summary>
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime=value;}
		}

		/// <summary>
		/// 获取或设置驾驶员 
		/// </summary>
		public virtual string Driver
		{
			get { return _driver; }
			set { _driver=value;}
		}

		/// <summary>
		/// 获取或设置目的地 
		/// </summary>
		public virtual string Destination
		{
			get { return _destination; }
			set { _destination=value;}
		}

		/// <summary>
		/// 获取或设置是否发送短信
		/// </summary>
		public virtual bool SendHRSms
		{
			get { return _sendhrsms; }
			set { _sendhrsms=value;}
		}

		/// <summary>
		/// 获取或设置
		/// </summary>
		public virtual int AutoId
		{
			// Filled from the AutoId key (not AutoID) in ConvertEntity.
			get { return _autoid; }
			set { _autoid=value;}
		}

	}

}
