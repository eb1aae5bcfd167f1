/*
 * Maps a database row onto a serializable record of an int key, a number and name, and creator and
 * last-modifier ids with their timestamps. The reader constructor and GetList both copy the row
 * into a Hashtable keyed by column name and hand it to ConvertEntity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
namespace MELTERIA.Entity
{
	/// <summary>
	///Pub_AuditCheckPort:实体类
	/// </summary>
	[Serializable]
	public class Pub_AuditCheckPort
	{
		#region Model

		private int _systemid;
		private string _checkportno;
		private string _checkportname;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;

		public Pub_AuditCheckPort()
		{
		}
		public Pub_AuditCheckPort(Hashtable dr)
		{
			ConvertEntity(dr);
		}
		public Pub_AuditCheckPort(IDataReader dr)
		{
			// Hashtable.Add throws ArgumentException if the reader reports two columns with the
			// same name, and nothing here catches it.
			Hashtable paraDic = new Hashtable();
			for (int i = 0; i < dr.FieldCount; i++)
			{
				paraDic.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(paraDic);
		}

		public static IList<Pub_AuditCheckPort> GetList(DataTable dt)
		{
			IList<Pub_AuditCheckPort> list = new List<Pub_AuditCheckPort>();
			// An empty table yields an empty list, and each row gets its own Hashtable.
			for (int r = 0; r < dt.Rows.Count; r++)
			{
				Hashtable paraDic = new Hashtable();
				foreach (DataColumn c in dt.Columns)
				{
					paraDic.Add(c.ColumnName, dt.Rows[r][c.ColumnName]);
				}
				Pub_AuditCheckPort model = new Pub_AuditCheckPort(paraDic);
				list.Add(model);
			}
			return list;
		}

		public void ConvertEntity(Hashtable dr)
		{
			// Keys match column names case-sensitively, and each field has its own empty catch, so
			// one bad column leaves only that field as it was (0 or DateTime.MinValue on a new
			// object). An absent key gives null and null.ToString() throws, while DBNull gives "",
			// which Convert.ToInt32 rejects; "42" becomes 42.
			try { this._systemid = Convert.ToInt32((dr["SystemId"]).ToString()); }
			catch { }
			// A direct cast keeps null as null, but DBNull or a non-string value throws and the
			// field is left unchanged.
			try { this._checkportno = (string)(dr["CheckPortNo"]); }
			catch { }
			try { this._checkportname = (string)(dr["CheckPortName"]); }
			catch { }
			try { this._coperid = Convert.ToInt32((dr["COperID"]).ToString()); }
			catch { }
			try { this._cdatetime = Convert.ToDateTime((dr["CDateTime"]).ToString()); }
			catch { }
			try { this._lmoperid = Convert.ToInt32((dr["LMOperID"]).ToString()); }
			catch { }
			try { this._lmdatetime = Convert.ToDateTime((dr["LMDateTime"]).ToString()); }
			catch { }
		}


		public virtual int SystemId
		{
			set { _systemid = value; }
			get { return _systemid; }
		}
		/// <summary>
		/// 验证口编号，最长50位
		/// </summary>
		public virtual string CheckPortNo
		{
			set { _checkportno = value; }
			get { return _checkportno; }
		}
		/// <summary>
		/// 验证口名称
		/// </summary>
		public virtual string CheckPortName
		{
			set { _checkportname = value; }
			get { return _checkportname; }
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public virtual int COperID
		{
			set { _coperid = value; }
			get { return _coperid; }
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public virtual DateTime CDateTime
		{
			set { _cdatetime = value; }
			get { return _cdatetime; }
		}
		/// <summary>
		/// 修改者
		/// </summary>
		public virtual int LMOperID
		{
			set { _lmoperid = value; }
			get { return _lmoperid; }
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public virtual DateTime LMDateTime
		{
			set { _lmdatetime = value; }
			get { return _lmdatetime; }
		}
		#endregion Model

	}
}
