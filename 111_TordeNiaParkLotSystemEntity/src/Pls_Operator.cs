/*
 * Holds one operator account row: identity numbers, name, password column, status, role, language,
 * login mode, remark, creator and last-modifier ids with times, card id, login count, last login
 * time and IP, a sent flag and a tax operator number. A DataRow constructor reads the row
 * directly, while the Hashtable, IDataReader and DataTable paths all end in ConvertEntity. Both
 * mappings list the same columns in the same order and must be changed together.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.Entity
{
	[Serializable]
	public class Pls_Operator
	{

		#region Fields

		string _userno;
		int _operid;
		string _operno;
		string _opername;
		string _psw;
		int _status;
		int _loginroleid;
		DateTime _operdatetime;
		int _langid;
		int _loginmode;
		string _remark;
		int _coperid;
		DateTime _cdatetime;
		int _lmoperid;
		DateTime _lmdatetime;

		string _cardid;
		int _logincount;
		DateTime _lastlogintime;
		string _lastloginip;
		bool _hassend;
		string _taxoperno;
		#endregion

		#region Constructors

		public Pls_Operator() { }
		public Pls_Operator(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		/// <summary>
		/// Copies the current row only, so Read() must have been called first; a repeated column
		/// name makes Hashtable.Add throw ArgumentException.
		/// </summary>
		public Pls_Operator(IDataReader dr)
		{
			Hashtable hs = new Hashtable();
			for (int i = 0; i <dr.FieldCount;i++)
			{
				hs.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(hs);
		}
		/// <summary>
		/// Builds a fresh Hashtable per row and one Pls_Operator per Hashtable; an empty table
		/// gives an empty list.
		/// </summary>
		public static IList<TordeNia.ParkLotSystem.Entity.Pls_Operator> GetList(DataTable dt)
		{
			IList<TordeNia.ParkLotSystem.Entity.Pls_Operator> items = new List<TordeNia.ParkLotSystem.Entity.Pls_Operator>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hs = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					hs.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
				}
				items.Add(new TordeNia.ParkLotSystem.Entity.Pls_Operator(hs));
			}
			return items;
		}
		/// <summary>
		/// An unknown column name makes DataRow's indexer throw ArgumentException. Each catch
		/// absorbs it for that field only, so the other fields still load.
		/// </summary>
		public Pls_Operator(DataRow dr)
		{                        

			try{_userno = (string)dr["UserNo"];}catch{}
			try{_operid =System.Convert.ToInt32(dr["OperID"].ToString());}catch{}
			try{_operno = (string)dr["OperNo"];}catch{}
			try{_opername = (string)dr["OperName"];}catch{}
			try{_psw = (string)dr["Psw"];}catch{}
			try{_status =System.Convert.ToInt32(dr["Status"].ToString());}catch{}
			try{_loginroleid =System.Convert.ToInt32(dr["LoginRoleID"].ToString());}catch{}
			// Dates round-trip through ToString and Convert.ToDateTime in the current culture. A
			// DBNull becomes an empty string that fails to parse, leaving DateTime.MinValue on a
			// new object.
			try{_operdatetime =System.Convert.ToDateTime(dr["OperDateTime"].ToString());}catch{}
			try{_langid =System.Convert.ToInt32(dr["LangID"].ToString());}catch{}
			try{_loginmode =System.Convert.ToInt32(dr["LoginMode"].ToString());}catch{}
			try{_remark = (string)dr["Remark"];}catch{}
			try{_coperid =System.Convert.ToInt32(dr["COperID"].ToString());}catch{}
			try{_cdatetime =System.Convert.ToDateTime(dr["CDateTime"].ToString());}catch{}
			try{_lmoperid =System.Convert.ToInt32(dr["LMOperID"].ToString());}catch{}
			try{_lmdatetime =System.Convert.ToDateTime(dr["LMDateTime"].ToString());}catch{}
			try{_cardid = (string)dr["CardID"];}catch{}
			try{_logincount =System.Convert.ToInt32(dr["LoginCount"].ToString());}catch{}
			try{_lastlogintime =System.Convert.ToDateTime(dr["LastLoginTime"].ToString());}catch{}
			try{_lastloginip = (string)dr["LastLoginIP"];}catch{}
			// Convert.ToBoolean on a string accepts only True or False, ignoring case. A bool
			// column gives "True" and loads, but an integer column holding 1 gives "1", which
			// throws and leaves HasSend false.
			try{_hassend =System.Convert.ToBoolean(dr["HasSend"].ToString());}catch{}
			try{_taxoperno = (string)dr["TaxOperNo"];}catch{}
		}

		/// <summary>
		/// Used by the Hashtable, IDataReader and GetList paths. A missing key reads as null, so
		/// the ToString conversions throw and the casts give null; each failure is swallowed per
		/// field.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			try{_userno = (string)dr["UserNo"];}catch{}
			try{_operid =System.Convert.ToInt32(dr["OperID"].ToString());}catch{}
			try{_operno = (string)dr["OperNo"];}catch{}
			try{_opername = (string)dr["OperName"];}catch{}
			try{_psw = (string)dr["Psw"];}catch{}
			// Integer columns load as 0 when missing or DBNull on a new object. On a reused object
			// they keep the old value, because the catch assigns nothing.
			try{_status =System.Convert.ToInt32(dr["Status"].ToString());}catch{}
			try{_loginroleid =System.Convert.ToInt32(dr["LoginRoleID"].ToString());}catch{}
			try{_operdatetime =System.Convert.ToDateTime(dr["OperDateTime"].ToString());}catch{}
			try{_langid =System.Convert.ToInt32(dr["LangID"].ToString());}catch{}
			try{_loginmode =System.Convert.ToInt32(dr["LoginMode"].ToString());}catch{}
			try{_remark = (string)dr["Remark"];}catch{}
			try{_coperid =System.Convert.ToInt32(dr["COperID"].ToString());}catch{}
			try{_cdatetime =System.Convert.ToDateTime(dr["CDateTime"].ToString());}catch{}
			try{_lmoperid =System.Convert.ToInt32(dr["LMOperID"].ToString());}catch{}
			try{_lmdatetime =System.Convert.ToDateTime(dr["LMDateTime"].ToString());}catch{}
			// String columns such as CardID are cast, not converted, so a non-string value like a
			// number fails and is skipped rather than turned into text.
			try{_cardid = (string)dr["CardID"];}catch{}
			try{_logincount =System.Convert.ToInt32(dr["LoginCount"].ToString());}catch{}
			try{_lastlogintime =System.Convert.ToDateTime(dr["LastLoginTime"].ToString());}catch{}
			try{_lastloginip = (string)dr["LastLoginIP"];}catch{}
			try{_hassend =System.Convert.ToBoolean(dr["HasSend"].ToString());}catch{}
			try{_taxoperno = (string)dr["TaxOperNo"];}catch{}
		}


		#endregion

		#region properties

		public virtual string UserNo
		{
			set { _userno = value; }
			get { return _userno; }
		}
		public virtual int OperID
		{
			set { _operid = value; }
			get { return _operid; }
		}
		public virtual string OperNo
		{
			set { _operno = value; }
			get { return _operno; }
		}
		public virtual string OperName
		{
			set { _opername = value; }
			get { return _opername; }
		}
		public virtual string Psw
		{
			set { _psw = value; }
			get { return _psw; }
		}
		public virtual int Status
		{
			set { _status = value; }
			get { return _status; }
		}
		public virtual int LoginRoleID
		{
			set { _loginroleid = value; }
			get { return _loginroleid; }
		}
		public virtual DateTime OperDateTime
		{
			set { _operdatetime = value; }
			get { return _operdatetime; }
		}
		public virtual int LangID
		{
			set { _langid = value; }
			get { return _langid; }
		}
		public virtual int LoginMode
		{
			set { _loginmode = value; }
			get { return _loginmode; }
		}
		public virtual string Remark
		{
			set { _remark = value; }
			get { return _remark; }
		}
		public virtual int COperID
		{
			set { _coperid = value; }
			get { return _coperid; }
		}
		public virtual DateTime CDateTime
		{
			set { _cdatetime = value; }
			get { return _cdatetime; }
		}
		public virtual int LMOperID
		{
			set { _lmoperid = value; }
			get { return _lmoperid; }
		}
		public virtual DateTime LMDateTime
		{
			set { _lmdatetime = value; }
			get { return _lmdatetime; }
		}
		public virtual string CardID
		{
			set { _cardid = value; }
			get { return _cardid; }
		}
		public virtual int LoginCount
		{
			set { _logincount = value; }
			get { return _logincount; }
		}
		public virtual DateTime LastLoginTime
		{
			set { _lastlogintime = value; }
			get { return _lastlogintime; }
		}
		public virtual string LastLoginIP
		{
			set { _lastloginip = value; }
			get { return _lastloginip; }
		}
		public virtual bool HasSend
		{
			set { _hassend = value; }
			get { return _hassend; }
		}
		public virtual string TaxOperNo
		{
			set { _taxoperno = value; }
			get { return _taxoperno; }
		}
		#endregion
	}
}
