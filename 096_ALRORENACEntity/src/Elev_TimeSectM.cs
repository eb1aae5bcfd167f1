/*
 * Holds one row of the Elev_TimeSectM table: a group id and name, a remark, and creation and
 * last-change stamps. A Hashtable, an IDataReader's current row, or each DataTable row in GetList
 * all feed into ConvertEntity, which converts each column independently.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{	
	/// <summary>
	/// Elev_TimeSectM object for mapped table 'Elev_TimeSectM'.
	/// </summary>
	[Serializable]
	public class Elev_TimeSectM
	{
		#region Private Members
		
		private int _groupid;
        private string _groupname;
        private string _remark;
        private int _coperid;
        /// <summary>
        /// This field is not nullable, so a date that was never read shows as DateTime.MinValue.
        /// </summary>
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #endregion

        #region Default ( Empty ) Class Constructor
		
		/// <summary>
		/// default constructor
		/// </summary>
		public Elev_TimeSectM()
		{
		}
		
		public Elev_TimeSectM(Hashtable dr)
		{
			ConvertEntity( dr );
		}
		
		public Elev_TimeSectM(IDataReader dr)
		{
			Hashtable result = new Hashtable();
            // Hashtable.Add throws if the reader returns two columns with the same name.
            for (int i = 0; i < dr.FieldCount; i++)
                result.Add(dr.GetName(i), dr[i]);
            ConvertEntity(result);
		}
		
        /// <summary>
        /// 转换实体
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>实体对象</returns>
        public static IList<Elev_TimeSectM> GetList(DataTable dt)
        {
            IList<Elev_TimeSectM> iList = new List<Elev_TimeSectM>();
            // Each row becomes one entity, and zero rows give an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable result = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                    result.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                iList.Add(new Elev_TimeSectM(result));
            }
            return iList;
        }

		#endregion
		
		public void ConvertEntity(Hashtable dr)
		{
			// A GroupID of 12 becomes "12" and then 12. DBNull becomes "", ToInt32 throws, and
			// _groupid stays 0 on a new object.
			try{ _groupid = Convert.ToInt32( dr["GroupID"].ToString() ); }catch{}
			// This is a cast, not a conversion. A missing key gives null, while DBNull throws and
			// keeps the previous value.
			try{ _groupname = (string)dr["GroupName"]; }catch{}
			try{ _remark = (string)dr["Remark"]; }catch{}
			try{ _coperid = Convert.ToInt32( dr["COperID"].ToString() ); }catch{}
			try{ _cdatetime = Convert.ToDateTime( dr["CDateTime"].ToString() ); }catch{}
			try{ _lmoperid = Convert.ToInt32( dr["LMOperID"].ToString() ); }catch{}
			try{ _lmdatetime = Convert.ToDateTime( dr["LMDateTime"].ToString() ); }catch{}
		}
		
		public virtual int GroupID
		{
			get { return _groupid; }
			set { _groupid = value;  }
		}
		
		public virtual string GroupName
		{
			get { return _groupname; }
			set { _groupname = value;  }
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
		
		public virtual DateTime CDateTime
		{
			get { return _cdatetime; }
			set { _cdatetime = value;  }
		}
		
		public virtual int LMOperID
		{
			get { return _lmoperid; }
			set { _lmoperid = value;  }
		}
		
		public virtual DateTime LMDateTime
		{
			get { return _lmdatetime; }
			set { _lmdatetime = value;  }
		}
	}
}
