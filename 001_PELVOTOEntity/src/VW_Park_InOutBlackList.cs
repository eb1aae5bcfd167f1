/*
 * Holds one result row as a serializable object with a property per column, including a long
 * AutoID, several DateTimes, and two names alongside their ids. Input arrives as a Hashtable, an
 * IDataReader's current row, or each DataTable row through GetList. ConvertEntity fills the fields
 * column by column, each in its own try block, so a missing or unconvertible column leaves its
 * field as it was. Every date and id here is non-nullable, so NULL columns show up as 0 or
 * DateTime.MinValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PELVOTO.Entity
{
    [Serializable]
	public class VW_Park_InOutBlackList
	{
		public VW_Park_InOutBlackList()
		{}

public VW_Park_InOutBlackList(Hashtable dr)
		{
			ConvertEntity(dr);
		}

		public VW_Park_InOutBlackList(IDataReader dr)
		{
			Hashtable drr = new Hashtable(); 
			for (int i = 0; i < dr.FieldCount; i++)
			{
				// Hashtable.Add rejects a repeated column name with ArgumentException, so a result
				// with two columns sharing a name fails the whole constructor.
				drr.Add(dr.GetName(i), dr[i]);
			}
			ConvertEntity(drr);
		}

        public static IList<VW_Park_InOutBlackList> GetList(DataTable dt)
        {
            IList<VW_Park_InOutBlackList> list = new List<VW_Park_InOutBlackList>();
            // Returns an empty list for an empty table; entities keep the table's row order.
            for (int rowindex = 0; rowindex < dt.Rows.Count; rowindex++)
            {
                Hashtable newht = new Hashtable(); 
				foreach (DataColumn dr in dt.Columns)
				{
					newht.Add(dr.ColumnName, dt.Rows[rowindex][dr.ColumnName]);
				}
				list.Add(new VW_Park_InOutBlackList(newht));
            }
            return list;
        }

		public void ConvertEntity(Hashtable dr) 
		{
				try
				{
					// Read as long through Int64 parsing, so ids above the int range, such as
					// 3000000000, still load.
					_autoID = Convert.ToInt64(dr["AutoID"].ToString());
				}
				catch{}
			
				try
				{
					_plateNo = (string)dr["PlateNo"];
				}
				catch{}
			
				try
				{
					_blackType = Convert.ToInt32(dr["BlackType"].ToString());
				}
				catch{}
			
				try
				{
					// Converting through ToString turns DBNull into an empty string, so a NULL
					// BlackTypeName becomes an empty string. A NULL Remark, read by cast, stays
					// null instead.
					_blackTypeName = Convert.ToString(dr["BlackTypeName"].ToString());
				}
				catch{}

                try
                {
                    // A NULL or unparsable StartDateTime or EndDateTime stays DateTime.MinValue on
                    // a new object, so callers cannot tell a NULL column from that value.
                    _startDateTime = Convert.ToDateTime(dr["StartDateTime"].ToString());
                }
                catch { }

                try
                {
                    _endDateTime = Convert.ToDateTime(dr["EndDateTime"].ToString());
                }
                catch { }

				try
				{
					_blackHintID = Convert.ToInt32(dr["BlackHintID"].ToString());
				}
				catch{}
			
				try
				{
					_blackHintName = Convert.ToString(dr["BlackHintName"].ToString());
				}
				catch{}
			
				try
				{
					_remark = (string)dr["Remark"];
				}
				catch{}
			
				try
				{
					// The key is IsDelete, matching the property; a column spelled IsDeleted would
					// not be read, since keys must match exactly.
					_isDelete = Convert.ToBoolean(dr["IsDelete"].ToString());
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
					// LMOperID is a plain int, so a NULL column reads as 0 rather than null.
					_lmoperid = Convert.ToInt32(dr["LMOperID"].ToString());
				}
				catch{}
			
				try
				{
					_lmdatetime = Convert.ToDateTime(dr["LMDateTime"].ToString());
				}
				catch{}
			
				try
				{
					// DelOperID and DelDateTime follow the same rule: NULL gives 0 and
					// DateTime.MinValue.
					_delOperID = Convert.ToInt32(dr["DelOperID"].ToString());
				}
				catch{}

				try
				{
					_delDateTime = Convert.ToDateTime(dr["DelDateTime"].ToString());
				}
				catch{}
			
		}
			
		#region Model
		private long _autoID;
		private string _plateNo;
		private int _blackType;
		private string _blackTypeName;
		private DateTime _startDateTime;
		private DateTime _endDateTime;
		private int _blackHintID;
		private string _blackHintName;
		private string _remark;
		private bool _isDelete;
		private int _coperid;
		private DateTime _cdatetime;
		private int _lmoperid;
		private DateTime _lmdatetime;
		private int _delOperID;
		private DateTime _delDateTime;

		public virtual long AutoID
		{
			set{ _autoID=value;}
			get{return _autoID;}
		}

		public virtual string PlateNo
		{
			set{ _plateNo=value;}
			get{return _plateNo;}
		}

		public virtual int BlackType
		{
			set{ _blackType=value;}
			get{return _blackType;}
		}

		public virtual string BlackTypeName
		{
			set{ _blackTypeName=value;}
			get{return _blackTypeName;}
		}

		public virtual DateTime StartDateTime
		{
			set{ _startDateTime=value;}
			get{return _startDateTime;}
		}

		public virtual DateTime EndDateTime
		{
			set{ _endDateTime=value;}
			get{return _endDateTime;}
		}

		public virtual int BlackHintID
		{
			set{ _blackHintID=value;}
			get{return _blackHintID;}
		}

		public virtual string BlackHintName
		{
			set{ _blackHintName=value;}
			get{return _blackHintName;}
		}

		public virtual string Remark
		{
			set{ _remark=value;}
			get{return _remark;}
		}

		public virtual bool IsDelete
		{
			set{ _isDelete=value;}
			get{return _isDelete;}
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

		public virtual int LMOperID
		{
			set{ _lmoperid=value;}
			get{return _lmoperid;}
		}

		public virtual DateTime LMDateTime
		{
			set{ _lmdatetime=value;}
			get{return _lmdatetime;}
		}

		/// <summary>
		/// 删除操作员
		/// </summary>
		public virtual int DelOperID
		{
			set{ _delOperID=value;}
			get{return _delOperID;}
		}

		/// <summary>
		/// 删除时间
		/// </summary>
		public virtual DateTime DelDateTime
		{
			set{ _delDateTime=value;}
			get{return _delDateTime;}
		}
		#endregion Model
	}
}
