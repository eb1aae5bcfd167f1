/*
 * Maps one database row onto a user group: its name, a count, a MasterSlave flag, a remark, and
 * creator and modifier stamps. Rows from an IDataReader or a DataTable are copied into a Hashtable
 * keyed by column name, with DBNull kept, and passed to ConvertEntity. Each column is parsed
 * through ToString in its own try block with an empty catch. A missing, DBNull or unparsable
 * column therefore leaves its field unchanged while the other columns are still read.
 */
namespace ALROREN.AM.Entity
{
	using System;	
	using System.Data;
	using System.Collections;
	using System.Collections.Generic;
	
	[Serializable]
	public class Acss_UserGroup 
	{
		public Acss_UserGroup(){}

		public Acss_UserGroup(Hashtable dr){
			ConvertEntity(dr);
		}
		public Acss_UserGroup(IDataReader dr){
			Hashtable drNew = new Hashtable();
			// Reads only the record the reader is on. A repeated column name makes Add throw, and
			// that is not caught.
			for(int i=0;i<dr.FieldCount;i++){
				drNew.Add(dr.GetName(i),dr[i]);
			}
			ConvertEntity(drNew);
		}
		public static IList<Acss_UserGroup> GetList(DataTable dt){
			IList<Acss_UserGroup> list = new List<Acss_UserGroup>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				Hashtable dr = new Hashtable();
				foreach (DataColumn dc in dt.Columns)
				{
					dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
				}
				list.Add(new Acss_UserGroup(dr));
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr){
			try{
				// A missing or DBNull GroupID leaves 0 on a new object. A zero here can mean a
				// real 0 or a column that could not be read.
				this._groupid = Convert.ToInt32(dr["GroupID"].ToString());
			}catch{}
			try{
				this._groupname = dr["GroupName"].ToString();
			}catch{}
			try{
				this._groupcount = Convert.ToInt32(dr["GroupCount"].ToString());
			}catch{}
			try{
				// Only the text "True" or "False", in any letter case, parses here. An integer 1
				// read as "1" fails and leaves MasterSlave unchanged.
				this._masterslave = Convert.ToBoolean(dr["MasterSlave"].ToString());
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
				// Nothing tells the caller which fields failed. On a new object, a missing or
				// unparsable LMDateTime shows as DateTime.MinValue.
				this._lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
			}catch{}
		}

		/// <summary>
		/// GroupID
		/// </summary>
		public virtual int GroupID { get { return _groupid; } set { _groupid = value; } }
		private int _groupid;

		/// <summary>
		/// GroupName
		/// </summary>
		public virtual string GroupName { get { return _groupname; } set { _groupname = value; } }
		private string _groupname;

		/// <summary>
		/// GroupCount
		/// </summary>
		public virtual int GroupCount { get { return _groupcount; } set { _groupcount = value; } }
		private int _groupcount;

		/// <summary>
		/// MasterSlave
		/// </summary>
		public virtual bool MasterSlave { get { return _masterslave; } set { _masterslave = value; } }
		private bool _masterslave;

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
