/*
 * Holds one row with an integer AutoID and two strings, Character and Numbers. The constructors
 * and GetList all feed a column-name Hashtable into ConvertEntity.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.Entity
{
	[Serializable]
	public class PLS_ParkSimilitude
	{

		#region Fields

		int _autoid;
		string _character;
		string _numbers;
		#endregion

		#region Constructors

		public PLS_ParkSimilitude() { }
		public PLS_ParkSimilitude(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		/// <summary>
		/// Reads only the reader's current row; duplicate column names make Hashtable.Add throw.
		/// </summary>
		public PLS_ParkSimilitude(IDataReader dr)
		{
			Hashtable hs = new Hashtable();
			for (int i = 0; i <dr.FieldCount;i++)
			{
				hs.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(hs);
		}
		public static IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> GetList(DataTable dt)
		{
			IList<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude> items = new List<TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hs = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					hs.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
				}
				items.Add(new TordeNia.ParkLotSystem.Entity.PLS_ParkSimilitude(hs));
			}
			return items;
		}
		public void ConvertEntity(Hashtable dr)
		{
			// Each field is set in its own try, so one unreadable column does not stop the rest.
			// AutoID stays 0 when the key is missing or DBNull. The strings stay null when missing
			// and keep their prior value on DBNull.
			try{_autoid =System.Convert.ToInt32(dr["AutoID"].ToString());}catch{}
			try{_character = (string)dr["Character"];}catch{}
			try{_numbers = (string)dr["Numbers"];}catch{}
		}


		#endregion

		#region properties

		public virtual int AutoID
		{
			set { _autoid = value; }
			get { return _autoid; }
		}
		public virtual string Character
		{
			set { _character = value; }
			get { return _character; }
		}
		public virtual string Numbers
		{
			set { _numbers = value; }
			get { return _numbers; }
		}
		#endregion





	}
}
