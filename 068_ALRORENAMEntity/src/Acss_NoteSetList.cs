/*
 * Maps one database row onto a per-user send record with a send time and a sent flag, using 64-bit
 * ids for AutoID and NoteID. Both constructors and GetList build a Hashtable of column values with
 * DBNull kept. ConvertEntity then parses each column through ToString inside its own try block. A
 * missing, DBNull or unparsable column leaves its field as it was, which on a new object is 0,
 * null, false or DateTime.MinValue.
 */
namespace ALROREN.AM.Entity
{
	using System;	
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;
	
	[Serializable]
	public class Acss_NoteSetList 
	{
		public Acss_NoteSetList(){}

		public Acss_NoteSetList(Hashtable dr){
			ConvertEntity(dr);
		}
		public Acss_NoteSetList(IDataReader dr){
			Hashtable drNew = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++){
				drNew.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(drNew);
		}
		public static IList<Acss_NoteSetList> GetList(DataTable dt){
			IList<Acss_NoteSetList> list = new List<Acss_NoteSetList>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_NoteSetList(dr));
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr){
			try{
				// Convert.ToInt64 on the text accepts values above the int range; for example,
				// "3000000000" parses here but would fail in ToInt32.
				this._autoid = Convert.ToInt64(dr["AutoID"].ToString());
			}catch{}
			try{
				this._noteid = Convert.ToInt64(dr["NoteID"].ToString());
			}catch{}
			try{
				this._userno = dr["UserNo"].ToString();
			}catch{}
			try{
				this._sendtime = Convert.ToDateTime(dr["SendTime"].ToString());
			}catch{}
			try{
				// Parsing the text accepts only "True" or "False" in any letter case. A bool
				// column gives such text, but an integer 0 or 1 becomes "0" or "1", which fails
				// and leaves SendFlag unchanged.
				this._sendflag = Convert.ToBoolean(dr["SendFlag"].ToString());
			}catch{}
			try{
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
			}catch{}
			try{
				// No failure is reported. On a new object, a missing or unparsable CDateTime shows
				// as DateTime.MinValue.
				this._cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
			}catch{}
			try{
				this._lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
			}catch{}
			try{
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}catch{}
		}

		/// <summary>
		/// AutoID
		/// </summary>
		public virtual long AutoID { get { return _autoid; } set { _autoid = value; } }
		private long _autoid;

		/// <summary>
		/// NoteID
		/// </summary>
		public virtual long NoteID { get { return _noteid; } set { _noteid = value; } }
		private long _noteid;

		/// <summary>
		/// UserNo
		/// </summary>
		public virtual string UserNo { get { return _userno; } set { _userno = value; } }
		private string _userno;

		/// <summary>
		/// SendTime
		/// </summary>
		public virtual DateTime SendTime { get { return _sendtime; } set { _sendtime = value; } }
		private DateTime _sendtime;

		/// <summary>
		/// SendFlag
		/// </summary>
		public virtual bool SendFlag { get { return _sendflag; } set { _sendflag = value; } }
		private bool _sendflag;

		/// <summary>
		/// COperID
		/// </summary>
		public virtual int COperID { get { return _coperid; } set { _coperid = value; } }
		private int _coperid;

		/// <summary>
		/// CDateTime
		/// </summary>
		public virtual DateTime CDateTime { get { return _cdatetime; } set { _cdatetime = value; } }
		private DateTime _cdatetime;

		/// <summary>
		/// LMOperID
		/// </summary>
		public virtual int LMOperID { get { return _lmoperid; } set { _lmoperid = value; } }
		private int _lmoperid;

		/// <summary>
		/// LMDateTime
		/// </summary>
		public virtual DateTime LMDateTime { get { return _lmdatetime; } set { _lmdatetime = value; } }
		private DateTime _lmdatetime;

	}
}
