/*
 * Holds one switch record: an id, number, IP, name and order number. It is loaded by passing a
 * column-name Hashtable to ConvertEntity, either directly, from the current IDataReader row, or
 * per DataTable row through GetList.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.Entity
{
	[Serializable]
	public class PLS_SwitchInfo
	{

		#region Fields

		int _autoid;
		string _switchno;
		string _switchip;
		string _switchname;
		int _ordernum;
		#endregion

		#region Constructors

		public PLS_SwitchInfo() { }
		public PLS_SwitchInfo(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		public PLS_SwitchInfo(IDataReader dr)
		{
			Hashtable hs = new Hashtable();
			for (int i = 0; i <dr.FieldCount;i++)
			{
				hs.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(hs);
		}
		/// <summary>
		/// Returns an empty list for a table with no rows; each row becomes its own Hashtable and
		/// entity.
		/// </summary>
		public static IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> GetList(DataTable dt)
		{
			IList<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo> items = new List<TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hs = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					hs.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
				}
				items.Add(new TordeNia.ParkLotSystem.Entity.PLS_SwitchInfo(hs));
			}
			return items;
		}
		public void ConvertEntity(Hashtable dr)
		{
			// A missing key makes ToString throw, and DBNull yields an empty string that
			// Convert.ToInt32 rejects. The catch leaves AutoID, and likewise OrderNum, at 0.
			try{_autoid =System.Convert.ToInt32(dr["AutoID"].ToString());}catch{}
			// String columns stay null when missing; a non-string or DBNull value fails the cast
			// and is ignored.
			try{_switchno = (string)dr["SwitchNo"];}catch{}
			try{_switchip = (string)dr["SwitchIP"];}catch{}
			try{_switchname = (string)dr["SwitchName"];}catch{}
			try{_ordernum =System.Convert.ToInt32(dr["OrderNum"].ToString());}catch{}
		}


		#endregion

		#region properties

		public virtual int AutoID
		{
			set { _autoid = value; }
			get { return _autoid; }
		}
		public virtual string SwitchNo
		{
			set { _switchno = value; }
			get { return _switchno; }
		}
		public virtual string SwitchIP
		{
			set { _switchip = value; }
			get { return _switchip; }
		}
		public virtual string SwitchName
		{
			set { _switchname = value; }
			get { return _switchname; }
		}
		public virtual int OrderNum
		{
			set { _ordernum = value; }
			get { return _ordernum; }
		}
		#endregion





	}
}
