/*
 * Holds one row as a serializable object with a property per column. Every constructor path ends
 * in ConvertEntity, which fills the fields column by column and silently skips any that fail. The
 * three paths are a Hashtable, the current row of an open IDataReader, or each row of a DataTable
 * through GetList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    [Serializable]
	public class Park_GrantM
	{
		public Park_GrantM()
		{}

public Park_GrantM(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		/// <summary>
		/// Reads only the row the reader is positioned on; two columns with the same name make
		/// Hashtable.Add throw ArgumentException.
		/// </summary>
		public Park_GrantM(IDataReader dr)
		{
			Hashtable drr = new Hashtable(); 
			for (int i = 0; i < dr.FieldCount; i++)
			{
				drr.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(drr);
		}

        public static IList<Park_GrantM> GetList(DataTable dt)
        {
            IList<Park_GrantM> list = new List<Park_GrantM>();
            for (int rowindex = 0; rowindex < dt.Rows.Count; rowindex++)
            {
                Hashtable newht = new Hashtable(); 
				foreach (DataColumn dr in dt.Columns)
				{
					newht.Add(dr.ColumnName, dt.Rows[rowindex][dr.ColumnName]);
				}
				list.Add(new Park_GrantM(newht));
            }
            return list;
        }

		/// <summary>
		/// Keys must match exactly, so a column named autoid is ignored; a missing key gives null,
		/// whose ToString throws and is caught, leaving that field as it was.
		/// </summary>
		public void ConvertEntity(Hashtable dr) 
		{
				try
				{
					_autoid = Convert.ToInt32(dr["AutoID"].ToString());
				}
				catch{}

				try
				{
					// The cast stores null for a missing key but throws on DBNull, so a NULL
					// column leaves the previous value.
					_grantname = (string)dr["GrantName"];
				}
				catch{}
			
				try
				{
					// Only true or false text parses, so a bit read as True works but an int 1
					// leaves the field false.
					_isdeleted = Convert.ToBoolean(dr["IsDeleted"].ToString());
				}
				catch{}
			
				try
				{
					_remark = (string)dr["Remark"];
				}
				catch{}
			
				try
				{
					_coperid = Convert.ToInt32(dr["COperID"].ToString());
				}
				catch{}
			
				try
				{
					_cdatetime = Convert.ToDateTime(dr["CDateTime"].ToString());
				}
				catch{}
			
				try
				{
					// DBNull turns into an empty string, which fails to parse, so a NULL LMOperID
					// or LMDateTime stays null.
					_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
				}
				catch{}
			
				try
				{
					_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
				}
				catch{}
			
		}
			
		#region Model
		private int _autoid;
		private string _grantname;
		private bool _isdeleted;
		private string _remark;
		private int _coperid;
		private DateTime _cdatetime;
		private int? _lmoperid;
		private DateTime? _lmdatetime;

		public virtual int AutoID
		{
			set{ _autoid=value;}
			get{return _autoid;}
		}

		public virtual string GrantName
		{
			set{ _grantname=value;}
			get{return _grantname;}
		}

		public virtual bool IsDeleted
		{
			set{ _isdeleted=value;}
			get{return _isdeleted;}
		}

		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}

		public virtual int COperID
		{
			set{ _coperid=value;}
			get{return _coperid;}
		}

		public virtual DateTime CDateTime
		{
			set{ _cdatetime=value;}
			get{return _cdatetime;}
		}

		public virtual int? LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}

		public virtual DateTime? LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}
		#endregion Model
	}
}
