/*
 * Flattens one card-operation row (department, user, card, names, plate, item, operation type,
 * payment time, toll operator and deposit) into a typed object. Rows arrive through a data reader,
 * a DataTable or a Hashtable and all pass through ConvertEntity, which converts each column
 * separately and ignores any that fail.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Model object of the table 'VW_Park_CardOP'.
	/// </summary>
	[Serializable]
	public class VW_Park_CardOP
	{
		#region Constructors

		public VW_Park_CardOP()
		{
		}

		public VW_Park_CardOP(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		/// <summary>
		/// Needs the reader on a current row; two result columns with one name make Hashtable.Add
		/// throw before any field is set.
		/// </summary>
		public VW_Park_CardOP(IDataReader dr)
		{
			Hashtable dictionary = new Hashtable();

			for (int i = 0; i < dr.FieldCount; i++)
			{
				dictionary.Add(dr.GetName(i), dr[i]);
			}

			ConvertEntity(dictionary);
		}
		#endregion

		/// <summary>
		/// 返回一个列表
		/// </summary>
		public static IList<VW_Park_CardOP> GetList(DataTable dt)
		{
			IList<VW_Park_CardOP> arr = new List<VW_Park_CardOP>();
			for (int j = 0; j < dt.Rows.Count; j++)
			{
				Hashtable dictionary = new Hashtable();
				foreach (DataColumn item in dt.Columns)
				{
					dictionary.Add(item.ColumnName, dt.Rows[j][item.ColumnName]);
				}
				arr.Add(new VW_Park_CardOP(dictionary));
			}
			return arr;
		}
		#region ConvertEntity
		/// <summary>
		/// Ten of the twelve columns go through ToString, so a NULL becomes an empty string while a
		/// column absent from the row leaves the field null; callers checking for no value need to
		/// test both.
		/// </summary>
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				_deptname = dr["DeptName"].ToString();
				
			}
			catch {}
			try
			{
				_userno = dr["UserNo"].ToString();
				
			}
			catch {}
			try
			{
				_cardid = dr["CardID"].ToString();
				
			}
			catch {}
			try
			{
				_numno = dr["NumNo"].ToString();
				
			}
			catch {}
			try
			{
				_fstname = dr["FstName"].ToString();
				
			}
			catch {}
			try
			{
				_sndname = dr["SndName"].ToString();
				
			}
			catch {}
			try
			{
				_carplate = dr["CarPlate"].ToString();
				
			}
			catch {}
			try
			{
				_itemname = dr["ItemName"].ToString();
				
			}
			catch {}
			try
			{
				_operatetype = dr["OperateType"].ToString();
				
			}
			catch {}
			try
			{
				// A NULL payment time gives an empty string that Convert.ToDateTime rejects, so
				// PayDateTime stays DateTime.MinValue; the text round trip also drops fractional
				// seconds.
				_paydatetime = Convert.ToDateTime(dr["PayDateTime"].ToString());
				
			}
			catch {}
			try
			{
				_tolloper = dr["TollOper"].ToString();
				
			}
			catch {}
			try
			{
				// Printed and parsed with the current culture, so 50.00 shown as 50,00 under a
				// comma-decimal culture still parses back to 50 there; NULL leaves Foregift at 0.
				_foregift = Convert.ToDecimal(dr["Foregift"].ToString());
				
			}
			catch {}
		}
		#endregion

		#region Public Properties
		public virtual string DeptName
		{
			get {return _deptname;}
			set {_deptname = value;}
		}

		public virtual string UserNo
		{
			get {return _userno;}
			set {_userno = value;}
		}

		public virtual string CardID
		{
			get {return _cardid;}
			set {_cardid = value;}
		}

		public virtual string NumNo
		{
			get {return _numno;}
			set {_numno = value;}
		}

		public virtual string FstName
		{
			get {return _fstname;}
			set {_fstname = value;}
		}

		public virtual string SndName
		{
			get {return _sndname;}
			set {_sndname = value;}
		}

		public virtual string CarPlate
		{
			get {return _carplate;}
			set {_carplate = value;}
		}

		public virtual string ItemName
		{
			get {return _itemname;}
			set {_itemname = value;}
		}

		public virtual string OperateType
		{
			get {return _operatetype;}
			set {_operatetype = value;}
		}

		public virtual DateTime PayDateTime
		{
			get {return _paydatetime;}
			set {_paydatetime = value;}
		}

		public virtual string TollOper
		{
			get {return _tolloper;}
			set {_tolloper = value;}
		}

		public virtual decimal Foregift
		{
			get {return _foregift;}
			set {_foregift = value;}
		}
		#endregion
		
		#region Private Variables
		private string _deptname;
		private string _userno;
		private string _cardid;
		private string _numno;
		private string _fstname;
		private string _sndname;
		private string _carplate;
		private string _itemname;
		private string _operatetype;
		private DateTime _paydatetime;
		private string _tolloper;
		private decimal _foregift;
		#endregion
	}
}
