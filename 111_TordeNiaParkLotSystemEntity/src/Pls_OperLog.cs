/*
 * Holds one operation log row: who acted, when, on which station, three log ids, a description, a
 * result code and error details. It can be loaded four ways: a Hashtable passed to ConvertEntity,
 * an IDataReader row or DataTable rows copied into such a Hashtable, or a DataRow read directly by
 * its own constructor. The DataRow constructor repeats ConvertEntity's column mapping field by
 * field, so a column change has to be made in both.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
namespace TordeNia.ParkLotSystem.Entity
{
	[Serializable]
	public class Pls_OperLog
	{

		#region Fields

		int _autoid;
		int _operid;
		DateTime _operdatetime;
		string _workstationno;
		string _logid1;
		int _logid2;
		int _logid3;
		string _description;
		int _operresult;
		int _errorid;
		string _errordesc;
		#endregion

		#region Constructors

		public Pls_OperLog() { }
		public Pls_OperLog(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		public Pls_OperLog(IDataReader dr)
		{
			Hashtable hs = new Hashtable();
			for (int i = 0; i <dr.FieldCount;i++)
			{
				hs.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(hs);
		}
		/// <summary>
		/// Goes through the Hashtable path, not the DataRow constructor, so a missing column reads
		/// as null instead of throwing.
		/// </summary>
		public static IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> GetList(DataTable dt)
		{
			IList<TordeNia.ParkLotSystem.Entity.Pls_OperLog> items = new List<TordeNia.ParkLotSystem.Entity.Pls_OperLog>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable hs = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					hs.Add(dc.ColumnName,dt.Rows[i][dc.ColumnName]);
				}
				items.Add(new TordeNia.ParkLotSystem.Entity.Pls_OperLog(hs));
			}
			return items;
		}
		/// <summary>
		/// DataRow's indexer throws ArgumentException for an unknown column name. Each field's
		/// catch absorbs it, so a row lacking a column just leaves that field at its default.
		/// </summary>
		public Pls_OperLog(DataRow dr)
		{                        

			try{_autoid =System.Convert.ToInt32(dr["AutoID"].ToString());}catch{}
			try{_operid =System.Convert.ToInt32(dr["OperID"].ToString());}catch{}
			// The date is turned into text and parsed back using the current culture. If that
			// fails, OperDateTime stays DateTime.MinValue on a new object.
			try{_operdatetime =System.Convert.ToDateTime(dr["OperDateTime"].ToString());}catch{}
			// WorkStationNo is loaded from the OperNo column, not from a column named after the
			// property.
			try{_workstationno = (string)dr["OperNo"];}catch{}
			try{_logid1 = (string)dr["LogID1"];}catch{}
			try{_logid2 =System.Convert.ToInt32(dr["LogID2"].ToString());}catch{}
			try{_logid3 =System.Convert.ToInt32(dr["LogID3"].ToString());}catch{}
			try{_description = (string)dr["Description"];}catch{}
			try{_operresult =System.Convert.ToInt32(dr["OperResult"].ToString());}catch{}
			try{_errorid =System.Convert.ToInt32(dr["ErrorID"].ToString());}catch{}
			try{_errordesc = (string)dr["ErrorDesc"];}catch{}
		}

		public void ConvertEntity(Hashtable dr)
		{
			try{_autoid =System.Convert.ToInt32(dr["AutoID"].ToString());}catch{}
			try{_operid =System.Convert.ToInt32(dr["OperID"].ToString());}catch{}
			// Same per-field handling as the DataRow constructor; a DBNull string column fails its
			// cast and keeps the field's prior value.
			try{_operdatetime =System.Convert.ToDateTime(dr["OperDateTime"].ToString());}catch{}
			try{_workstationno = (string)dr["OperNo"];}catch{}
			try{_logid1 = (string)dr["LogID1"];}catch{}
			try{_logid2 =System.Convert.ToInt32(dr["LogID2"].ToString());}catch{}
			try{_logid3 =System.Convert.ToInt32(dr["LogID3"].ToString());}catch{}
			try{_description = (string)dr["Description"];}catch{}
			try{_operresult =System.Convert.ToInt32(dr["OperResult"].ToString());}catch{}
			try{_errorid =System.Convert.ToInt32(dr["ErrorID"].ToString());}catch{}
			try{_errordesc = (string)dr["ErrorDesc"];}catch{}
		}


		#endregion

		#region properties

		public virtual int AutoID
		{
			set { _autoid = value; }
			get { return _autoid; }
		}
		public virtual int OperID
		{
			set { _operid = value; }
			get { return _operid; }
		}
		public virtual DateTime OperDateTime
		{
			set { _operdatetime = value; }
			get { return _operdatetime; }
		}
		public virtual string WorkStationNo
		{
			set { _workstationno = value; }
			get { return _workstationno; }
		}
		public virtual string LogID1
		{
			set { _logid1 = value; }
			get { return _logid1; }
		}
		public virtual int LogID2
		{
			set { _logid2 = value; }
			get { return _logid2; }
		}
		public virtual int LogID3
		{
			set { _logid3 = value; }
			get { return _logid3; }
		}
		public virtual string Description
		{
			set { _description = value; }
			get { return _description; }
		}
		public virtual int OperResult
		{
			set { _operresult = value; }
			get { return _operresult; }
		}
		public virtual int ErrorID
		{
			set { _errorid = value; }
			get { return _errorid; }
		}
		public virtual string ErrorDesc
		{
			set { _errordesc = value; }
			get { return _errordesc; }
		}
		#endregion
	}
}
