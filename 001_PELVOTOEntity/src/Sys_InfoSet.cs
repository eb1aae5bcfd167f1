/*
 * Represents one name and value setting row tagged with a SysType, built from a reader row, a
 * DataTable or a Hashtable through ConvertEntity. All four columns are read by plain casts inside
 * separate try blocks, so a NULL column or one of another type leaves that field at its default.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Model object of the table 'Sys_InfoSet'.
	/// </summary>
	[Serializable]
	public class Sys_InfoSet
	{
		#region Constructors

		public Sys_InfoSet()
		{
		}

		public Sys_InfoSet(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public Sys_InfoSet(IDataReader dr)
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
		public static IList<Sys_InfoSet> GetList(DataTable dt)
		{
			IList<Sys_InfoSet> arr = new List<Sys_InfoSet>();
			for (int j = 0; j < dt.Rows.Count; j++)
			{
				Hashtable dictionary = new Hashtable();
				foreach (DataColumn item in dt.Columns)
				{
					dictionary.Add(item.ColumnName, dt.Rows[j][item.ColumnName]);
				}
				arr.Add(new Sys_InfoSet(dictionary));
			}
			return arr;
		}
		#region ConvertEntity
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// Unboxing to long works only if the stored value is exactly a long, as a bigint
				// column gives; an int column throws and leaves AutoID at 0.
				_autoid = (long) dr["AutoID"];
				
			}
			catch {}
			try
			{
				_systype = (string) dr["SysType"];
				
			}
			catch {}
			try
			{
				_itemname = (string) dr["ItemName"];
				
			}
			catch {}
			try
			{
				// ItemValue stays a string for every setting; callers parse it as needed, and NULL
				// leaves it null.
				_itemvalue = (string) dr["ItemValue"];
				
			}
			catch {}
		}
		#endregion

		#region Public Properties
		public virtual long AutoID
		{
			get {return _autoid;}
			set {_autoid = value;}
		}

		public virtual string SysType
		{
			get {return _systype;}
			set {_systype = value;}
		}

		public virtual string ItemName
		{
			get {return _itemname;}
			set {_itemname = value;}
		}

		public virtual string ItemValue
		{
			get {return _itemvalue;}
			set {_itemvalue = value;}
		}
		#endregion
		#region Private Variables
		private long _autoid;
		private string _systype;
		private string _itemname;
		private string _itemvalue;
		#endregion
	}
}
