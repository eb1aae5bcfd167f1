/*
 * Holds one operator record of seventeen fields and can be filled from either an IDataReader or a
 * DataRow. The two constructors assign the same seventeen columns but differ in how strict they
 * are. The reader path converts each value with the To<T> extension from MELTERIA.Entity. The
 * DataRow path uses direct casts and throws on the first column that is absent, DBNull or of
 * another type.
 */
using System;
using MELTERIA.Entity;

namespace NORLALIX.Entity
{
	/// <summary>
	/// Serializable, and all properties are virtual, so instances can be serialized and subclasses
	/// can override the accessors.
	/// </summary>
	[Serializable]
	public class Pub_Operator
	{
		#region Model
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
		/// <summary>
		/// Leaves strings null, integers 0, dates DateTime.MinValue and CheckSelfCharge false.
		/// </summary>
		public Pub_Operator() { }
        /// <summary>
        /// Conversion is delegated to the To&lt;T&gt; extension from MELTERIA.Entity, so how DBNull or
        /// a bad value is handled depends on that helper, not on this constructor.
        /// </summary>
        public Pub_Operator(System.Data.IDataReader dr)
        {
            // Reads the reader's current row, so Read must already have returned true. Columns are
            // looked up by name, and a result set that lacks any of the seventeen names makes the
            // reader's indexer throw before To<T> is reached.
            _userno = dr["UserNo"].To<string>();
            _operid = dr["OperID"].To<int>();
            _operno = dr["OperNo"].To<string>();
            _opername = dr["OperName"].To<string>();
            _psw = dr["Psw"].To<string>();
            _status = dr["Status"].To<int>();
            _loginroleid = dr["LoginRoleID"].To<int>();
            _operdatetime = dr["OperDateTime"].To<DateTime>();
            _langid = dr["LangID"].To<int>();
            _loginmode = dr["LoginMode"].To<int>();
            _remark = dr["Remark"].To<string>();
            _coperid = dr["COperID"].To<int>();
            _cdatetime = dr["CDateTime"].To<DateTime>();
            _lmoperid = dr["LMOperID"].To<int>();
            _lmdatetime = dr["LMDateTime"].To<DateTime>();
            _cardid = dr["CardID"].To<string>();
            _checkSelfCharge = dr["CheckSelfCharge"].To<bool>();
        }
        public Pub_Operator(System.Data.DataRow dr)
        {
            // Direct unboxing casts need the stored type to match exactly. A DBNull in any column
            // throws InvalidCastException, and a column the table lacks throws ArgumentException.
            // An OperID held as Int16 or Int64 instead of Int32 also fails the (int) cast.
            _userno = (string)dr["UserNo"];
            _operid = (int)dr["OperID"];
            _operno = (string)dr["OperNo"];
            _opername = (string)dr["OperName"];
            _psw = (string)dr["Psw"];
            _status = (int)dr["Status"];
            _loginroleid = (int)dr["LoginRoleID"];
            _operdatetime = (DateTime)dr["OperDateTime"];
            _langid = (int)dr["LangID"];
            _loginmode = (int)dr["LoginMode"];
            _remark = (string)dr["Remark"];
            _coperid = (int)dr["COperID"];
            _cdatetime = (DateTime)dr["CDateTime"];
            _lmoperid = (int)dr["LMOperID"];
            _lmdatetime = (DateTime)dr["LMDateTime"];
            _cardid = (string)dr["CardID"];
            // CheckSelfCharge must hold a boxed Boolean, so an integer 0 or 1 stored in that
            // column would fail this cast.
            _checkSelfCharge = (bool)dr["CheckSelfCharge"];
        }
		public virtual string UserNo
		{
			set{ _userno=value;}
			get{return _userno;}
		}
		public virtual int OperID
		{
			set{ _operid=value;}
			get{return _operid;}
		}
		public virtual string OperNo
		{
			set{ _operno=value;}
			get{return _operno;}
		}
		public virtual string OperName
		{
			set{ _opername=value;}
			get{return _opername;}
		}
		public virtual string Psw
		{
			set{ _psw=value;}
			get{return _psw;}
		}
		public virtual int Status
		{
			set{ _status=value;}
			get{return _status;}
		}
		public virtual int LoginRoleID
		{
			set{ _loginroleid=value;}
			get{return _loginroleid;}
		}
		public virtual DateTime OperDateTime
		{
			set{ _operdatetime=value;}
			get{return _operdatetime;}
		}
		public virtual int LangID
		{
			set{ _langid=value;}
			get{return _langid;}
		}
		public virtual int LoginMode
		{
			set{ _loginmode=value;}
			get{return _loginmode;}
		}
		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}
		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}
		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}
		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}
		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		public virtual string CardID
		{
			set{ _cardid=value;}
			get{return _cardid;}
		}
		public virtual bool CheckSelfCharge
		{
			set{ _checkSelfCharge=value;}
			get{return _checkSelfCharge;}
		}
		#endregion Model

	}
}
