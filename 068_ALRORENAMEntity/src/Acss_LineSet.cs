/*
 * Maps one database row onto a named line record: a group-number list held in one string, a
 * remark, and creator and modifier stamps. Rows from an IDataReader or a DataTable are copied into
 * a Hashtable by column name and passed to ConvertEntity. ConvertEntity parses each column in its
 * own try block and leaves a field unchanged when its column is missing, DBNull or unparsable.
 */
namespace ALROREN.AM.Entity
{
	using System;	
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;
	
	[Serializable]
	public class Acss_LineSet 
	{
		public Acss_LineSet(){}

		public Acss_LineSet(Hashtable dr){
			ConvertEntity(dr);
		}
		public Acss_LineSet(IDataReader dr){
			Hashtable drNew = new Hashtable();
			for(int i=0;i<dr.FieldCount;i++){
				// A repeated column name makes Hashtable.Add throw, and nothing here catches it.
				drNew.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(drNew);
		}
		public static IList<Acss_LineSet> GetList(DataTable dt){
			IList<Acss_LineSet> list = new List<Acss_LineSet>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_LineSet(dr));
			}
			return list;
		}

		/// <summary>
		/// A failed field keeps its value, so calling this again on an object already loaded merges
		/// rather than resets. For example, a row lacking Remark keeps the previous remark.
		/// </summary>
		public void ConvertEntity(Hashtable dr){
			try{
				this._autoid = Convert.ToInt32(dr["AutoID"].ToString());
			}catch{}
			try{
				this._linename = dr["LineName"].ToString();
			}catch{}
			try{
				// GroupNoList is stored as raw text; it is not split or checked here.
				this._groupnolist = dr["GroupNoList"].ToString();
			}catch{}
			try{
				this._remark = dr["Remark"].ToString();
			}catch{}
			try{
				this._coperid = Convert.ToInt32(dr["COperID"].ToString());
			}catch{}
			try{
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
		public virtual int AutoID { get { return _autoid; } set { _autoid = value; } }
		private int _autoid;

		/// <summary>
		/// LineName
		/// </summary>
		public virtual string LineName { get { return _linename; } set { _linename = value; } }
		private string _linename;

		/// <summary>
		/// GroupNoList
		/// </summary>
		public virtual string GroupNoList { get { return _groupnolist; } set { _groupnolist = value; } }
		private string _groupnolist;

		/// <summary>
		/// Remark
		/// </summary>
		public virtual string Remark { get { return _remark; } set { _remark = value; } }
		private string _remark;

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
