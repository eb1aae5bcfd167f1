/*
 * Maps a row holding an AutoId and a ControllerNo into an object, going through a Hashtable of
 * column name to value from a reader, a DataTable or a caller, with ConvertEntity doing the
 * per-column conversion.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
	/// <summary>
	/// Model object of the table 'Pub_AudioController'.
	/// </summary>
	[Serializable]
	public class Pub_AudioController
	{
		#region Constructors

		public Pub_AudioController()
		{
		}

		public Pub_AudioController(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public Pub_AudioController(IDataReader dr)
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
		public static IList<Pub_AudioController> GetList(DataTable dt)
		{
			IList<Pub_AudioController> arr = new List<Pub_AudioController>();
			for (int j = 0; j < dt.Rows.Count; j++)
			{
				Hashtable dictionary = new Hashtable();
				foreach (DataColumn item in dt.Columns)
				{
					dictionary.Add(item.ColumnName, dt.Rows[j][item.ColumnName]);
				}
				arr.Add(new Pub_AudioController(dictionary));
			}
			return arr;
		}
		#region ConvertEntity
		public void ConvertEntity(Hashtable dr)
		{
			try
			{
				// The key is spelled AutoId and Hashtable lookups are case-sensitive, so a column
				// returned as AutoID would not match and AutoId would stay 0.
				_autoid = Convert.ToInt32(dr["AutoId"].ToString());
				
			}
			catch {}
			try
			{
				// A direct cast: a NULL column (DBNull) throws and is swallowed, leaving the field
				// null, while a missing key yields null without throwing.
				_controllerno = (string) dr["ControllerNo"];
				
			}
			catch {}
		}
		#endregion

		#region Public Properties
		public virtual int AutoId
		{
			get {return _autoid;}
			set {_autoid = value;}
		}

		public virtual string ControllerNo
		{
			get {return _controllerno;}
			set {_controllerno = value;}
		}
		#endregion
		
		#region Private Variables
		private int _autoid;
		private string _controllerno;
		#endregion
	}
}
