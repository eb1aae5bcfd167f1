/*
 * Maps one row of a card-and-holder query onto a serializable object. It holds card identifiers,
 * type and status codes with their display strings, a balance, validity dates, update flags,
 * holder names, phone numbers and two licence plates. A Hashtable keyed by column name, the
 * current IDataReader row, or each DataTable row through GetList all end in ConvertEntity. That
 * method converts each column in its own try/catch, so a column that is missing, NULL or in an
 * unexpected format leaves its field unchanged while the rest still load. Beyond that the class
 * only stores values.
 */
using System;
using System.Collections.Generic;	
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Entity:用户信息查询
	/// </summary>
	[Serializable]
	public class VW_PubCardInfo
	{   
		public VW_PubCardInfo()
		{}

		/// <summary>
		/// Delegates to ConvertEntity. With a null table every lookup throws inside its own try,
		/// producing an object with all default values.
		/// </summary>
		public VW_PubCardInfo(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		
		/// <summary>
		/// Uses the row the reader is already on, so the caller must call Read first. Duplicate
		/// column names make Hashtable.Add throw.
		/// </summary>
		public VW_PubCardInfo(IDataReader dr)
		{
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht);
		}


		/// <summary>
		/// Creates one entity per row in table order, and an empty table returns an empty list.
		/// Column-name casing must match the keys ConvertEntity reads, because Hashtable lookups
		/// are case-sensitive.
		/// </summary>
		public static IList<VW_PubCardInfo> GetList(DataTable dt)
		{
			IList<VW_PubCardInfo> list = new List<VW_PubCardInfo>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dc in dt.Columns) { ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]); }
				list.Add(new VW_PubCardInfo(ht));
			}
			return list;
		}

		/// <summary>
		/// Convert Entity
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		public void ConvertEntity(Hashtable dr)
		{
			// AutoID goes through Convert.ToInt64, so values beyond the int range load intact. A
			// missing or NULL AutoID leaves 0 on a new object.
			try { _autoid = Convert.ToInt64(dr["AutoID"].ToString()); } catch { }
			// For text columns a missing key leaves null, while DBNull becomes an empty string.
			// Callers therefore cannot tell a NULL card number from an empty one.
			try { _cardno = dr["CardNo"].ToString(); } catch { }
			try { _cardid = dr["CardID"].ToString(); } catch { }
			try { _numno = dr["NumNo"].ToString(); } catch { }
			try { _userno = dr["UserNo"].ToString(); } catch { }
			// Integer codes are parsed from their string form. A NULL code stays 0, which looks
			// the same as a stored 0.
			try { _cardmaterial = Convert.ToInt32(dr["CardMaterial"].ToString()); } catch { }
			try { _cardtype = Convert.ToInt32(dr["CardType"].ToString()); } catch { }
			try { _cardstatus = Convert.ToInt32(dr["CardStatus"].ToString()); } catch { }
			// Convert.ToDecimal parses the string with the current culture, the same culture
			// ToString used to produce it. A NULL balance leaves 0.
			try { _cntbalance = Convert.ToDecimal(dr["CntBalance"].ToString()); } catch { }
			// Dates round-trip through ToString with the default format, which drops fractional
			// seconds: a time with 750 milliseconds loads with 0 milliseconds. A NULL date stays
			// DateTime.MinValue on a new object.
			try { _issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString()); } catch { }
			try { _startdatetime = Convert.ToDateTime(dr["StartDateTime"].ToString()); } catch { }
			try { _expirydatetime = Convert.ToDateTime(dr["ExpiryDateTime"].ToString()); } catch { }
			try { _changedatetime = Convert.ToDateTime(dr["ChangeDateTime"].ToString()); } catch { }
			// Booleans parse "True" or "False" text. A bit column converts, but an integer 1
			// yields "1", throws, and leaves the flag false.
			try { _webdel = Convert.ToBoolean(dr["WebDel"].ToString()); } catch { }
			try { _webupdate = Convert.ToBoolean(dr["WebUpdate"].ToString()); } catch { }
			try { _issueoperid = Convert.ToInt32(dr["IssueOperID"].ToString()); } catch { }
			try { _remark = dr["Remark"].ToString(); } catch { }
			try { _relatecardid = dr["RelateCardID"].ToString(); } catch { }
			try { _relatecardno = dr["RelateCardNo"].ToString(); } catch { }
			try { _elevatorcardno = dr["ElevatorCardNo"].ToString(); } catch { }
			try { _hassend = Convert.ToBoolean(dr["HasSend"].ToString()); } catch { }
			try { _fstname = dr["FstName"].ToString(); } catch { }
			// The Str columns are display text supplied by the query. Nothing here derives them
			// from CardMaterial or CardStatus, so the two can disagree if a caller changes one of
			// them.
			try { _cardmaterialstr = dr["CardMaterialStr"].ToString(); } catch { }
			try { _cardstatusstr = dr["CardStatusStr"].ToString(); } catch { }
			try { _sndname = dr["SndName"].ToString(); } catch { }
			try { _mobile = dr["Mobile"].ToString(); } catch { }
			try { _homephone = dr["HomePhone"].ToString(); } catch { }
			// Both plates are stored as given, with no normalisation and no check that they
			// differ.
			try { _licenseplateNo = dr["LicensePlateNo"].ToString(); } catch { }
			try { _licenseplateNo2 = dr["LicensePlateNo2"].ToString(); } catch { }
		}
		#region Public Properties
		/// <summary>
		/// 自动编号
		///</summary> 
		public virtual long AutoID
		{
			get{return _autoid;}
			set{ _autoid=value;}
		}
		private long _autoid; 
		/// <summary>
		/// CardNo
		///</summary> 
		public virtual string CardNo
		{
			get{return _cardno;}
			set{ _cardno=value;}
		}
		private string _cardno; 
		/// <summary>
		/// CardID
		///</summary> 
		public virtual string CardID
		{
			get{return _cardid;}
			set{ _cardid=value;}
		}
		private string _cardid; 
		/// <summary>
		/// NumNo
		///</summary> 
		public virtual string NumNo
		{
			get{return _numno;}
			set{ _numno=value;}
		}
		private string _numno; 
		/// <summary>
		/// 用户编号
		///</summary> 
		public virtual string UserNo
		{
			get{return _userno;}
			set{ _userno=value;}
		}
		private string _userno; 
		/// <summary>
		/// CardMaterial
		///</summary> 
		public virtual int CardMaterial
		{
			get{return _cardmaterial;}
			set{ _cardmaterial=value;}
		}
		private int _cardmaterial; 
		/// <summary>
		/// CardType
		///</summary> 
		public virtual int CardType
		{
			get{return _cardtype;}
			set{ _cardtype=value;}
		}
		private int _cardtype; 
		/// <summary>
		/// CardStatus
		///</summary> 
		public virtual int CardStatus
		{
			get{return _cardstatus;}
			set{ _cardstatus=value;}
		}
		private int _cardstatus; 
		/// <summary>
		/// CntBalance
		///</summary> 
		public virtual decimal CntBalance
		{
			get{return _cntbalance;}
			set{ _cntbalance=value;}
		}
		private decimal _cntbalance; 
		/// <summary>
		/// IssueDateTime
		///</summary> 
		public virtual DateTime IssueDateTime
		{
			get{return _issuedatetime;}
			set{ _issuedatetime=value;}
		}
		private DateTime _issuedatetime; 
		/// <summary>
		/// StartDateTime
		///</summary> 
		public virtual DateTime StartDateTime
		{
			get{return _startdatetime;}
			set{ _startdatetime=value;}
		}
		private DateTime _startdatetime; 
		/// <summary>
		/// ExpiryDateTime
		///</summary> 
		public virtual DateTime ExpiryDateTime
		{
			// Not nullable, so a missing or NULL expiry reads as DateTime.MinValue rather than
			// null.
			get{return _expirydatetime;}
			set{ _expirydatetime=value;}
		}
		private DateTime _expirydatetime; 
		/// <summary>
		/// ChangeDateTime
		///</summary> 
		public virtual DateTime ChangeDateTime
		{
			get{return _changedatetime;}
			set{ _changedatetime=value;}
		}
		private DateTime _changedatetime; 
		/// <summary>
		/// 是否删除卡
		///</summary> 
		public virtual bool WebDel
		{
			// Set only from the WebDel column or by callers; nothing in this class acts on it.
			get{return _webdel;}
			set{ _webdel=value;}
		}
		private bool _webdel; 
		/// <summary>
		/// 是否修改卡
		///</summary> 
		public virtual bool WebUpdate
		{
			get{return _webupdate;}
			set{ _webupdate=value;}
		}
		private bool _webupdate; 
		/// <summary>
		/// IssueOperID
		///</summary> 
		public virtual int IssueOperID
		{
			get{return _issueoperid;}
			set{ _issueoperid=value;}
		}
		private int _issueoperid; 
		/// <summary>
		/// Remark
		///</summary> 
		public virtual string Remark
		{
			get{return _remark;}
			set{ _remark=value;}
		}
		private string _remark; 
		/// <summary>
		/// RelateCardID
		///</summary> 
		public virtual string RelateCardID
		{
			get{return _relatecardid;}
			set{ _relatecardid=value;}
		}
		private string _relatecardid; 
		/// <summary>
		/// RelateCardNo
		///</summary> 
		public virtual string RelateCardNo
		{
			get{return _relatecardno;}
			set{ _relatecardno=value;}
		}
		private string _relatecardno; 
		/// <summary>
		/// ElevatorCardNo
		///</summary> 
		public virtual string ElevatorCardNo
		{
			get{return _elevatorcardno;}
			set{ _elevatorcardno=value;}
		}
		private string _elevatorcardno; 
		/// <summary>
		/// HasSend
		///</summary> 
		public virtual bool HasSend
		{
			get{return _hassend;}
			set{ _hassend=value;}
		}
		private bool _hassend; 
		/// <summary>
		/// FstName
		///</summary> 
		public virtual string FstName
		{
			get{return _fstname;}
			set{ _fstname=value;}
		}
		private string _fstname; 
		/// <summary>
		/// CardMaterialStr
		///</summary> 
		public virtual string CardMaterialStr
		{
			get{return _cardmaterialstr;}
			set{ _cardmaterialstr=value;}
		}
		private string _cardmaterialstr; 
		/// <summary>
		/// CardStatusStr
		///</summary> 
		public virtual string CardStatusStr
		{
			get{return _cardstatusstr;}
			set{ _cardstatusstr=value;}
		}
		private string _cardstatusstr; 
		/// <summary>
		/// SndName
		///</summary> 
		public virtual string SndName
		{
			get{return _sndname;}
			set{ _sndname=value;}
		}
		private string _sndname; 
		/// <summary>
		/// Mobile
		///</summary> 
		public virtual string Mobile
		{
			get{return _mobile;}
			set{ _mobile=value;}
		}
		private string _mobile; 
		/// <summary>
		/// HomePhone
		///</summary> 
		public virtual string HomePhone
		{
			get{return _homephone;}
			set{ _homephone=value;}
		}
		private string _homephone; 
		/// <summary>
		/// LicensePlateNo 第一车牌号
		///</summary> 
		public virtual string LicensePlateNo
		{
			get{return _licenseplateNo;}
			set{ _licenseplateNo=value;}
		}
		private string _licenseplateNo; 
		/// <summary>
		/// LicensePlateNo2 第二车牌号
		///</summary> 
		public virtual string LicensePlateNo2
		{
			get{return _licenseplateNo2;}
			set{ _licenseplateNo2=value;}
		}
		private string _licenseplateNo2; 
		#endregion
		
	
	}
}
