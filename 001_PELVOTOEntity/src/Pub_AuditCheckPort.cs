/*
 * Builds a check-port record with a SystemId, number, name and creator and modifier audit fields
 * from a reader row, a DataTable or a Hashtable; every path ends in ConvertEntity. Each column is
 * parsed in its own try block, so a bad column leaves only that field at its default while the
 * others still load.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Model object of the table 'Pub_AuditCheckPort'.
	/// </summary>
	[Serializable]
	public class Pub_AuditCheckPort
	{
		#region Constructors

		public Pub_AuditCheckPort()
		{
		}

		public Pub_AuditCheckPort(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		/// <summary>
		/// The reader must be positioned on a row, and duplicate column names make Hashtable.Add
		/// throw before ConvertEntity runs.
		/// </summary>
		public Pub_AuditCheckPort(IDataReader dr)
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
		public static IList<Pub_AuditCheckPort> GetList(DataTable dt)
		{
			IList<Pub_AuditCheckPort> arr = new List<Pub_AuditCheckPort>();
			for (int j = 0; j < dt.Rows.Count; j++)
			{
				Hashtable dictionary = new Hashtable();
				foreach (DataColumn item in dt.Columns)
				{
					dictionary.Add(item.ColumnName, dt.Rows[j][item.ColumnName]);
				}
				arr.Add(new Pub_AuditCheckPort(dictionary));
			}
			return arr;
		}
		#region ConvertEntity
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// Parsed from text, so any integer column type works, but DBNull or a missing key
				// leaves SystemId at 0.
				_systemid = Convert.ToInt32(dr["SystemId"].ToString());
				
			}
			catch {}
			try
			{
				// The name strings are cast rather than printed: NULL, or a column of a non-string
				// type, throws inside the try and leaves the field null.
				_checkportno = (string) dr["CheckPortNo"];
				
			}
			catch {}
			try
			{
				_checkportname = (string) dr["CheckPortName"];
				
			}
			catch {}
			try
			{
				_coperid = Convert.ToInt32(dr["COperID"].ToString());
				
			}
			catch {}
			try
			{
				// The date is printed and re-parsed, which in the usual general format drops
				// fractional seconds, e.g. 10:05:07.500 comes back as 10:05:07.
				_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
				
			}
			catch {}
			try
			{
				_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
				
			}
			catch {}
			try
			{
				_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
				
			}
			catch {}
		}
		#endregion

		#region Public Properties
		public virtual int SystemId
		{
			get {return _systemid;}
			set {_systemid = value;}
		}

		public virtual string CheckPortNo
		{
			get {return _checkportno;}
			set {_checkportno = value;}
		}

		public virtual string CheckPortName
		{
			get {return _checkportname;}
			set {_checkportname = value;}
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
		#endregion
		
		#region Private Variables
		private int _systemid;
		private string _checkportno;
		private string _checkportname;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		#endregion
	}
}
