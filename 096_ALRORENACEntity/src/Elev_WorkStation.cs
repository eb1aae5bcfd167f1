/*
 * Holds one row of the Elev_WorkStation table: a workstation number, a device id, a PC number, the
 * COMIP, COMPortNo and COMNo values, a remark, and creation and last-change stamps. Hashtable,
 * IDataReader and DataTable inputs are all reduced to a Hashtable of column names to values.
 * ConvertEntity then reads that Hashtable, tolerating missing or malformed columns one field at a
 * time.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{	
	/// <summary>
	/// Elev_WorkStation object for mapped table 'Elev_WorkStation'.
	/// </summary>
	[Serializable]
	public class Elev_WorkStation
	{
		#region Private Members
		
		/// <summary>
		/// Read by cast, so it stays null on a new object unless a string WorkStationNo column is
		/// present.
		/// </summary>
		private string _workstationno;
        private int _deviceid;
        private string _pcno;
        private string _comip;
        private int _comportno;
        private int _comno;
        private string _remark;
        private int _coperid;
        private DateTime _cdatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #endregion

        #region Default ( Empty ) Class Constructor
		
		/// <summary>
		/// default constructor
		/// </summary>
		public Elev_WorkStation()
		{
		}
		
		public Elev_WorkStation(Hashtable dr)
		{
			ConvertEntity( dr );
		}
		
		public Elev_WorkStation(IDataReader dr)
		{
			// Only the reader's current row is copied, so Read must already have returned true.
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
        public static IList<Elev_WorkStation> GetList(DataTable dt)
        {
            IList<Elev_WorkStation> iList = new List<Elev_WorkStation>();
            // Values are looked up by column name rather than position, so the Hashtable keys
            // match the DataTable's column names exactly.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable result = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                    result.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                iList.Add(new Elev_WorkStation(result));
            }
            return iList;
        }

		#endregion
		
		public void ConvertEntity(Hashtable dr)
		{
			// String columns are cast directly. A string value is kept and an absent key gives
			// null, while DBNull or a numeric column throws and leaves the field as it was.
			try{ _workstationno = (string)dr["WorkStationNo"]; }catch{}
			try{ _deviceid = Convert.ToInt32( dr["DeviceID"].ToString() ); }catch{}
			try{ _pcno = (string)dr["PCNo"]; }catch{}
			try{ _comip = (string)dr["COMIP"]; }catch{}
			// A port of 8001 stored as an int or as the text "8001" ends up as 8001 either way.
			// Text with letters or a decimal point throws and keeps the previous value.
			try{ _comportno = Convert.ToInt32( dr["COMPortNo"].ToString() ); }catch{}
			try{ _comno = Convert.ToInt32( dr["COMNo"].ToString() ); }catch{}
			try{ _remark = (string)dr["Remark"]; }catch{}
			try{ _coperid = Convert.ToInt32( dr["COperID"].ToString() ); }catch{}
			// The round trip through current-culture text drops fractional seconds from the stored
			// time.
			try{ _cdatetime = Convert.ToDateTime( dr["CDateTime"].ToString() ); }catch{}
			try{ _lmoperid = Convert.ToInt32( dr["LMOperID"].ToString() ); }catch{}
			try{ _lmdatetime = Convert.ToDateTime( dr["LMDateTime"].ToString() ); }catch{}
		}
		
		public virtual string WorkStationNo
		{
			get { return _workstationno; }
			set { _workstationno = value;  }
		}
		
		public virtual int DeviceID
		{
			get { return _deviceid; }
			set { _deviceid = value;  }
		}
		
		public virtual string PCNo
		{
			get { return _pcno; }
			set { _pcno = value;  }
		}
		
		public virtual string COMIP
		{
			get { return _comip; }
			set { _comip = value;  }
		}
		
		public virtual int COMPortNo
		{
			get { return _comportno; }
			set { _comportno = value;  }
		}
		
		public virtual int COMNo
		{
			get { return _comno; }
			set { _comno = value;  }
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
