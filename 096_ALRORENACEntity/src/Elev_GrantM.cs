/*
 * Holds one row of the Elev_GrantM table as a grant definition: its id, name, default flag,
 * remark, and creation and last-change stamps. Rows come in as a Hashtable, as an IDataReader's
 * current row, or as a whole DataTable through GetList. Every path converts through ConvertEntity,
 * which reads each column in its own try block and ignores failures.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{	
	/// <summary>
	/// Elev_GrantM object for mapped table 'Elev_GrantM'.
	/// </summary>
	[Serializable]
	public class Elev_GrantM
	{
		#region Private Members
		
        private int _autoid;
        private int _grantid;
        private string _grantname;
        private bool _defaultgrant;
        private string _remark;
        private int _coperid;
        /// <summary>
        /// These three stamps are nullable. On a new object, a missing, DBNull or unparsable column
        /// leaves them null rather than DateTime.MinValue.
        /// </summary>
        private Nullable<DateTime> _cdatetime;
        private Nullable<int> _lmoperid;
        private Nullable<DateTime> _lmdatetime;

        #endregion

        #region Default ( Empty ) Class Constructor
		
		/// <summary>
		/// default constructor
		/// </summary>
		public Elev_GrantM()
		{
		}
		
		public Elev_GrantM(Hashtable dr)
		{
			ConvertEntity( dr );
		}
		
		public Elev_GrantM(IDataReader dr)
		{
			// Only the current row is copied, so call Read first.
			Hashtable result = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
                result.Add(dr.GetName(i), dr[i]);
            ConvertEntity(result);
		}
		
        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>实体对象</returns>
        public static IList<Elev_GrantM> GetList(DataTable dt)
        {
            IList<Elev_GrantM> iList = new List<Elev_GrantM>();
            // A fresh Hashtable is built for each row, and zero rows give an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable result = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                    result.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                iList.Add(new Elev_GrantM(result));
            }
            return iList;
        }

		#endregion
		
		public void ConvertEntity(Hashtable dr)
		{
			// A failed conversion is swallowed and the field keeps its previous value. Calling
			// this again on an existing object therefore updates only the columns that convert.
			try{ _autoid = Convert.ToInt32( dr["AutoID"].ToString() ); }catch{}
			try{ _grantid = Convert.ToInt32( dr["GrantID"].ToString() ); }catch{}
			try{ _grantname = (string)dr["GrantName"]; }catch{}
			try{ _defaultgrant = Convert.ToBoolean( dr["DefaultGrant"].ToString() ); }catch{}
			try{ _remark = (string)dr["Remark"]; }catch{}
			try{ _coperid = Convert.ToInt32( dr["COperID"].ToString() ); }catch{}
			try{ _cdatetime = Convert.ToDateTime( dr["CDateTime"].ToString() ); }catch{}
			// On success the int result is wrapped into Nullable<int>. On failure the field is not
			// touched, so a value from an earlier load survives.
			try{ _lmoperid = Convert.ToInt32( dr["LMOperID"].ToString() ); }catch{}
			try{ _lmdatetime = Convert.ToDateTime( dr["LMDateTime"].ToString() ); }catch{}
		}
		
		public virtual int AutoID
		{
			get { return _autoid; }
			set { _autoid = value;  }
		}
		
		public virtual int GrantID
		{
			get { return _grantid; }
			set { _grantid = value;  }
		}
		
		public virtual string GrantName
		{
			get { return _grantname; }
			set { _grantname = value;  }
		}
		
		public virtual bool DefaultGrant
		{
			get { return _defaultgrant; }
			set { _defaultgrant = value;  }
		}
		
		public virtual string Remark
		{
			get { return _remark; }
			set { _remark = value;  }
		}
		
		public virtual int COperID
		{
			get { return _coperid; }
			set { _coperid = value;  }
		}
		
		public virtual Nullable<DateTime> CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value;  }
		}
		
		public virtual Nullable<int> LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value;  }
		}
		
		public virtual Nullable<DateTime> LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value;  }
		}
	}
}
