/*
 * Holds one operator record of eighteen columns, filled either from a data reader or from a
 * DataRow, with matching get and set properties. Neither constructor catches errors: the reader
 * path converts each column with To<T>, while the DataRow path uses plain casts, so the two paths
 * can differ on NULL or differently typed columns. The parameterless constructor leaves strings
 * null, numbers 0, CheckSelfCharge false and dates at DateTime.MinValue.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Model object of the table 'Pub_Operator'.
	/// </summary>
	[Serializable]
	public class Pub_Operator
	{
		#region Constructors

        public Pub_Operator()
        {
		    
	    }

		/// <summary>
		/// Reads from the reader's current row, so Read must have returned true first; each of the
		/// eighteen columns is looked up by name, so the query has to return all of them.
		/// </summary>
		public Pub_Operator(IDataReader dr)
		{
			this._userno = dr["UserNo"].To<string>();
			this._operid = dr["OperID"].To<int>();
			this._operno = dr["OperNo"].To<string>();
			this._opername = dr["OperName"].To<string>();
			this._psw = dr["Psw"].To<string>();
			this._status = dr["Status"].To<int>();
			this._loginroleid = dr["LoginRoleID"].To<int>();
			this._operdatetime = dr["OperDateTime"].To<System.DateTime>();
			this._langid = dr["LangID"].To<int>();
			this._loginmode = dr["LoginMode"].To<int>();
			this._remark = dr["Remark"].To<string>();
			this._coperid = dr["COperID"].To<int>();
			this._cdatetime = dr["CDateTime"].To<System.DateTime>();
			this._lmoperid = dr["LMOperID"].To<int>();
			this._lmdatetime = dr["LMDateTime"].To<System.DateTime>();
			this._cardid = dr["CardID"].To<string>();
			this._checkSelfCharge = dr["CheckSelfCharge"].To<bool>();
			this._queryAuthority = dr["QueryAuthority"].To<string>();

		}

		/// <summary>
		/// Each cast unboxes and needs the exact stored type: a NULL in any column, such as a NULL
		/// Remark or CardID, or a Status stored as a 16-bit integer, throws InvalidCastException
		/// and no object is produced. A column absent from the table throws ArgumentException.
		/// </summary>
		public Pub_Operator(DataRow dr)
		{
			this._userno = (string)dr["UserNo"];
			this._operid = (int)dr["OperID"];
			this._operno = (string)dr["OperNo"];
			this._opername = (string)dr["OperName"];
			this._psw = (string)dr["Psw"];
			this._status = (int)dr["Status"];
			this._loginroleid = (int)dr["LoginRoleID"];
			this._operdatetime = (DateTime)dr["OperDateTime"];
			this._langid = (int)dr["LangID"];
			this._loginmode = (int)dr["LoginMode"];
			this._remark = (string)dr["Remark"];
			this._coperid = (int)dr["COperID"];
			this._cdatetime = (DateTime)dr["CDateTime"];
			this._lmoperid = (int)dr["LMOperID"];
			this._lmdatetime = (DateTime)dr["LMDateTime"];
			this._cardid = (string)dr["CardID"];
			// CheckSelfCharge must arrive as a boxed bool, as a SQL bit column does through
			// ADO.NET; an integer flag would fail this cast.
			this._checkSelfCharge = (bool)dr["CheckSelfCharge"];
			this._queryAuthority = (string)dr["QueryAuthority"];
		}

		#endregion 
		
		#region Public Properties

		public virtual string UserNo
		{
			get {return _userno;}
			set {_userno = value;}
		}
		
		public virtual int OperID
		{
			get {return _operid;}
			set {_operid = value;}
		}
		
		public virtual string OperNo
		{
			get {return _operno;}
			set {_operno = value;}
		}
		
		public virtual string OperName
		{
			get {return _opername;}
			set {_opername = value;}
		}
		
		public virtual string Psw
		{
			get {return _psw;}
			set {_psw = value;}
		}
		
		public virtual int Status
		{
			get {return _status;}
			set {_status = value;}
		}
		
		public virtual int LoginRoleID
		{
			get {return _loginroleid;}
			set {_loginroleid = value;}
		}
		
		public virtual DateTime OperDateTime
		{
			get {return _operdatetime;}
			set {_operdatetime = value;}
		}
		
		public virtual int LangID
		{
			get {return _langid;}
			set {_langid = value;}
		}
		
		public virtual int LoginMode
		{
			get {return _loginmode;}
			set {_loginmode = value;}
		}
		
		public virtual string Remark
		{
			get {return _remark;}
			set {_remark = value;}
		}
		
		public virtual int COperID
		{
			get {return _coperid;}
			set {_coperid = value;}
		}
		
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
		
		public virtual string CardID
		{
			get {return _cardid;}
			set {_cardid = value;}
		}
		
		public virtual bool CheckSelfCharge
		{
			get {return _checkSelfCharge;}
			set {_checkSelfCharge = value;}
		}
		
		public virtual string QueryAuthority
		{
			get {return _queryAuthority;}
			set {_queryAuthority = value;}
		}	
				
		#endregion
		#region Private Variables
	
		/// <summary>
		/// Backing fields, set only by the two row constructors or the property setters; no value
		/// is checked on the way in.
		/// </summary>
		private string _userno;
		private int _operid;
		private string _operno;
		private string _opername;
		private string _psw;
		private int _status;
		private int _loginroleid;
		private DateTime _operdatetime;
		private int _langid;
		private int _loginmode;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private string _cardid;
		private bool _checkSelfCharge;
		private string _queryAuthority;
		#endregion
	}
}
