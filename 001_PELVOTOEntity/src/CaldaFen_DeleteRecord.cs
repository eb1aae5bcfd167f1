/*
 * Holds a plate string and an integer type, loaded from a Hashtable, a data reader row or each row
 * of a DataTable. All three paths use the same ConvertEntity mapping.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace PELVOTO.Entity
{
	/// <summary>
	/// 删除记录
	/// </summary>
	[Serializable]
	public class CaldaFen_DeleteRecord
	{
		private string _plate;
		private int _type;

		public CaldaFen_DeleteRecord()
		{ }

		public CaldaFen_DeleteRecord(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public CaldaFen_DeleteRecord(System.Data.IDataReader dr)
		{
			Hashtable Add = new Hashtable();
			for (int ii = 0; ii < dr.FieldCount; ii++)
			{
				Add.Add(dr.GetName(ii), dr[ii]);
			}
			ConvertEntity(Add);
		}

		public static IList<CaldaFen_DeleteRecord> GetList(DataTable dt)
		{
			IList<CaldaFen_DeleteRecord> list = new List<CaldaFen_DeleteRecord>();
			for (int ii = 0; ii < dt.Rows.Count; ii++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dr in dt.Columns)
				{
					ht.Add(dr.ColumnName, dt.Rows[ii][dr.ColumnName]);
				}

				list.Add(new CaldaFen_DeleteRecord(ht));
			}

			return list;
		}

		public void ConvertEntity(Hashtable dr)
		{
			// Both reads share one try block. If the Plate key is missing, Type is never read and
			// stays 0. If Type fails, Plate is already set.
			try
			{
				Plate = dr["Plate"].ToString();
				// Convert.ToInt32 on DBNull throws InvalidCastException, so a null Type column
				// leaves 0.
				Type =  Convert.ToInt32(dr["Type"]);
			}
			catch { }
		}

		public string Plate
		{
			get { return _plate; }
			set { _plate = value; }
		}

		public int Type
		{
			get { return _type; }
			set { _type = value; }
		}


	}
}
