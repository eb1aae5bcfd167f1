/*
 * Holds one row of the Elev_CardInfo table as a card record: its type, status, validity dates,
 * holiday level and eight grant slots. A row can arrive as a Hashtable, as the current row of an
 * IDataReader, or as each row of a DataTable through GetList. The last two first copy the row into
 * a Hashtable keyed by column name, so all three paths end in ConvertEntity. ConvertEntity reads
 * each column on its own and swallows any conversion failure, so a partial or malformed row still
 * gives an object, and the fields it could not read keep their earlier values.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace ALROREN.AC.Entity
{	
	/// <summary>
	/// Elev_CardInfo object for mapped table 'Elev_CardInfo'.
	/// </summary>
	[Serializable]
	public class Elev_CardInfo
	{
		#region Private Members
		
		/// <summary>
		/// Read by a direct string cast. A missing key gives null, while DBNull or a non-string
		/// value throws inside ConvertEntity and leaves the field unchanged.
		/// </summary>
		private string _cardno;
        private int _cardtypeid;
        private int _cardstatus;
        private bool _defgroup;
        /// <summary>
        /// On a new object the dates stay DateTime.MinValue when their column is missing, DBNull or
        /// unparsable.
        /// </summary>
        private DateTime _startdate;
        private DateTime _expirydate;
        private int _holidaylevel;
        private int _grantid1;
        private int _grantid2;
        private int _grantid3;
        private int _grantid4;
        private int _grantid5;
        private int _grantid6;
        private int _grantid7;
        private int _grantid8;
        private DateTime _issuedatetime;
        private int _lmoperid;
        private DateTime _lmdatetime;

        #endregion

        #region Default ( Empty ) Class Constructor
		
		/// <summary>
		/// default constructor
		/// </summary>
		public Elev_CardInfo()
		{
		}
		
		/// <summary>
		/// The row must already be keyed by exact column names. Hashtable lookups are
		/// case-sensitive by default, so a key "cardno" would not match "CardNo".
		/// </summary>
		public Elev_CardInfo(Hashtable dr)
		{
			ConvertEntity( dr );
		}
		
		public Elev_CardInfo(IDataReader dr)
		{
			// Only the reader's current row is copied, so Read must already have returned true.
			// Add throws if two columns share a name.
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
        public static IList<Elev_CardInfo> GetList(DataTable dt)
        {
            IList<Elev_CardInfo> iList = new List<Elev_CardInfo>();
            // Each row becomes one entity, and a table with no rows gives an empty list rather
            // than null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable result = new Hashtable();
                foreach (DataColumn c in dt.Columns)
                    result.Add(c.ColumnName, dt.Rows[i][c.ColumnName]);
                iList.Add(new Elev_CardInfo(result));
            }
            return iList;
        }

		#endregion
		
		public void ConvertEntity(Hashtable dr)
		{
			try{ _cardno = (string)dr["CardNo"]; }catch{}
			// Each step has its own guard, so one bad column does not stop the rest. Values go
			// through ToString first: an int 5 becomes "5" and then 5. DBNull becomes "" and a
			// decimal 5.0 becomes "5.0", and both make ToInt32 throw and leave the field as it
			// was.
			try{ _cardtypeid = Convert.ToInt32( dr["CardTypeID"].ToString() ); }catch{}
			try{ _cardstatus = Convert.ToInt32( dr["CardStatus"].ToString() ); }catch{}
			// ToBoolean accepts only "True"/"False" text. A bit column read as bool works, while
			// an integer 1 throws and leaves false.
			try{ _defgroup = Convert.ToBoolean( dr["DefGroup"].ToString() ); }catch{}
			// The value is turned into current-culture text and parsed back, so fractional seconds
			// are lost: 08:30:15.250 comes back as 08:30:15.
			try{ _startdate = Convert.ToDateTime( dr["StartDate"].ToString() ); }catch{}
			try{ _expirydate = Convert.ToDateTime( dr["ExpiryDate"].ToString() ); }catch{}
			try{ _holidaylevel = Convert.ToInt32( dr["HolidayLevel"].ToString() ); }catch{}
			try{ _grantid1 = Convert.ToInt32( dr["GrantID1"].ToString() ); }catch{}
			try{ _grantid2 = Convert.ToInt32( dr["GrantID2"].ToString() ); }catch{}
			try{ _grantid3 = Convert.ToInt32( dr["GrantID3"].ToString() ); }catch{}
			try{ _grantid4 = Convert.ToInt32( dr["GrantID4"].ToString() ); }catch{}
			try{ _grantid5 = Convert.ToInt32( dr["GrantID5"].ToString() ); }catch{}
			try{ _grantid6 = Convert.ToInt32( dr["GrantID6"].ToString() ); }catch{}
			try{ _grantid7 = Convert.ToInt32( dr["GrantID7"].ToString() ); }catch{}
			try{ _grantid8 = Convert.ToInt32( dr["GrantID8"].ToString() ); }catch{}
			try{ _issuedatetime = Convert.ToDateTime( dr["IssueDateTime"].ToString() ); }catch{}
			try{ _lmoperid = Convert.ToInt32( dr["LMOperID"].ToString() ); }catch{}
			try{ _lmdatetime = Convert.ToDateTime( dr["LMDateTime"].ToString() ); }catch{}
		}
		
		public virtual string CardNo
		{
			get { return _cardno; }
			set { _cardno = value;  }
		}
		
		public virtual int CardTypeID
		{
			get { return _cardtypeid; }
			set { _cardtypeid = value;  }
		}
		
		public virtual int CardStatus
		{
			get { return _cardstatus; }
			set { _cardstatus = value;  }
		}
		
		public virtual bool DefGroup
		{
			get { return _defgroup; }
			set { _defgroup = value;  }
		}
		
		public virtual DateTime StartDate
		{
			get { return _startdate; }
			set { _startdate = value;  }
		}
		
		public virtual DateTime ExpiryDate
		{
			get { return _expirydate; }
			set { _expirydate = value;  }
		}
		
		public virtual int HolidayLevel
		{
			get { return _holidaylevel; }
			set { _holidaylevel = value;  }
		}
		
		/// <summary>
		/// GrantID1 to GrantID8 are independent slots, and each reads zero when its column was not
		/// loaded.
		/// </summary>
		public virtual int GrantID1
		{
			get { return _grantid1; }
			set { _grantid1 = value;  }
		}
		
		public virtual int GrantID2
		{
			get { return _grantid2; }
			set { _grantid2 = value;  }
		}
		
		public virtual int GrantID3
		{
			get { return _grantid3; }
			set { _grantid3 = value;  }
		}
		
		public virtual int GrantID4
		{
			get { return _grantid4; }
			set { _grantid4 = value;  }
		}
		
		public virtual int GrantID5
		{
			get { return _grantid5; }
			set { _grantid5 = value;  }
		}
		
		public virtual int GrantID6
		{
			get { return _grantid6; }
			set { _grantid6 = value;  }
		}
		
		public virtual int GrantID7
		{
			get { return _grantid7; }
			set { _grantid7 = value;  }
		}
		
		public virtual int GrantID8
		{
			get { return _grantid8; }
			set { _grantid8 = value;  }
		}
		
		public virtual DateTime IssueDateTime
		{
			get { return _issuedatetime; }
			set { _issuedatetime = value;  }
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
