/*
 * Extends the charge-center record with three backup columns: an operator ID, an operator name and
 * a timestamp. These are filled by an overriding ConvertEntity that first runs the base
 * conversion. GetList and the Hashtable constructor pass rows to the base constructor. The
 * IDataReader constructor also rebuilds a Hashtable from the current row and calls ConvertEntity
 * itself.
 */
using System;
using System.Collections.Generic;	
using System.Data;
using System.Collections;

namespace PELVOTO.Entity
{
	[Serializable]
	public class Park_InOutChargeCenter_Bak : Park_InOutChargeCenter
	{   
		private int _bakoperid;
		private DateTime _bakdatetime;
		private string _bakopername;
		public Park_InOutChargeCenter_Bak()
		{}

		public Park_InOutChargeCenter_Bak(Hashtable dr) : base(dr)
		{
		}

		
		public Park_InOutChargeCenter_Bak(IDataReader dr) : base(dr)
		{
			Hashtable ht = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				ht.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(ht);
		}


		public static IList<Park_InOutChargeCenter_Bak> GetList(DataTable dt)
		{
			IList<Park_InOutChargeCenter_Bak> list = new List<Park_InOutChargeCenter_Bak>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable ht = new Hashtable();
				foreach (DataColumn dc in dt.Columns) { ht.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]); }
				list.Add(new Park_InOutChargeCenter_Bak(ht));
			}
			return list;
		}

		/// <summary>
		/// Convert Entity
		/// </summary>
		/// <param name="dr"></param>
		/// <returns></returns>
		public override void ConvertEntity(Hashtable dr)
		{
			base.ConvertEntity(dr);
			// One try covers both assignments. Convert.ToInt32 on a missing key receives null and
			// returns 0, then the BakOperName lookup throws and the name stays null. A DBNull
			// operator ID throws immediately, which also skips BakOperName.
			try { this.BakOperID = Convert.ToInt32(dr["BakOperID"]); this.BakOperName = dr["BakOperName"].ToString(); } catch { }
			// Converts the object directly: a missing key yields DateTime.MinValue, while DBNull
			// throws and leaves the field unchanged.
			try { this.BakDateTime = Convert.ToDateTime(dr["BakDateTime"]); } catch { }
		}
		#region Public Properties
		public virtual int BakOperID
		{
			get { return _bakoperid; }
			set { _bakoperid = value; }
		}
		public virtual DateTime BakDateTime
		{
			get { return _bakdatetime; }
			set { _bakdatetime = value; }
		}
		public virtual string BakOperName
		{
			get { return _bakopername; }
			set { _bakopername = value; }
		}
		#endregion
		
	
	}
}
