/*
 * Maps a database row onto a serializable card record. DataReader and DataTable rows are copied
 * into a column-name Hashtable and passed to ConvertEntity, which converts each column on its own.
 * Four date fields get a floor: after ConvertEntity runs, anything unreadable or earlier than
 * 1990-01-01 becomes 1990-01-01.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Pub_CardInfo
	{
        #region 构造函数
        public Pub_CardInfo()
        {
        }

        public Pub_CardInfo(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Copies only the current row, so Read must come first. Repeated column names make
        /// Hashtable.Add throw.
        /// </summary>
        public Pub_CardInfo(IDataReader dr)
        {
            Hashtable hashtable = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hashtable);
        }

        /// <summary>
        /// Returns one entity per row, in row order, and an empty list for an empty table.
        /// </summary>
        public static IList<Pub_CardInfo> GetList(DataTable dt)
        {
            IList<Pub_CardInfo> enList = new List<Pub_CardInfo>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                   dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                enList.Add(new Pub_CardInfo(dr));
            }
            return enList;
        }

        public void ConvertEntity(Hashtable dr)
        {
			// An unboxing cast, which succeeds only when the value is a boxed long, such as from a
			// bigint column. An int value throws InvalidCastException, which is swallowed, so
			// AutoID stays 0 on a new instance.
			try{_autoid =(long)dr["AutoID"];}catch{};
			// String columns are cast: a missing key sets null, while DBNull throws and keeps the
			// old value.
			try{_cardno =(string)dr["CardNo"];}catch{};
			try{_cardid =(string)dr["CardID"];}catch{};
			try{_numno =(string)dr["NumNo"];}catch{};
			try{_userno =(string)dr["UserNo"];}catch{};
			// Number and bool columns parse the value's text. Bool text must read True or False,
			// so a value of 1 fails and leaves the field unchanged.
			try{_cardmaterial =Convert.ToInt32(dr["CardMaterial"].ToString());}catch{};
			try{_cardtype =Convert.ToInt32(dr["CardType"].ToString());}catch{};
			try{_cardstatus =Convert.ToInt32(dr["CardStatus"].ToString());}catch{};
			try{_cntbalance =Convert.ToDecimal(dr["CntBalance"].ToString());}catch{};
			// For example, a stored 1980-05-01 is raised to 1990-01-01. A DBNull, a missing column
			// or unparsable text also lands in the catch and sets 1990-01-01. Unlike the other
			// fields, a failure here overwrites the previous value rather than keeping it.
			try {_issuedatetime = Convert.ToDateTime(dr["IssueDateTime"].ToString()); if (_issuedatetime < Convert.ToDateTime("1990-01-01")){_issuedatetime = Convert.ToDateTime("1990-01-01");}    }catch { _issuedatetime = Convert.ToDateTime("1990-01-01"); };
			try {_startdatetime = Convert.ToDateTime(dr["StartDateTime"].ToString()); if (_startdatetime < Convert.ToDateTime("1990-01-01")){_startdatetime = Convert.ToDateTime("1990-01-01");}    }catch { _startdatetime = Convert.ToDateTime("1990-01-01"); };
			try {_expirydatetime = Convert.ToDateTime(dr["ExpiryDateTime"].ToString()); if (_expirydatetime < Convert.ToDateTime("1990-01-01")){_expirydatetime = Convert.ToDateTime("1990-01-01");}    }catch { _expirydatetime = Convert.ToDateTime("1990-01-01"); };
			try {_changedatetime = Convert.ToDateTime(dr["ChangeDateTime"].ToString()); if (_changedatetime < Convert.ToDateTime("1990-01-01")){_changedatetime = Convert.ToDateTime("1990-01-01");}    }catch { _changedatetime = Convert.ToDateTime("1990-01-01"); };
			// On a new instance, WebDel and WebUpdate stay false when the column is DBNull or
			// missing.
			try{_webdel =Convert.ToBoolean(dr["WebDel"].ToString());}catch{};
			try{_webupdate =Convert.ToBoolean(dr["WebUpdate"].ToString());}catch{};
			try{_issueoperid =Convert.ToInt32(dr["IssueOperID"].ToString());}catch{};
			try{_remark =(string)dr["Remark"];}catch{};
			try{_relatecardid =(string)dr["RelateCardID"];}catch{};
			try{_relatecardno =(string)dr["RelateCardNo"];}catch{};
			try{_elevatorcardno =(string)dr["ElevatorCardNo"];}catch{};
        }
        #endregion

        /// <summary>
        /// Declared long to match the unboxing cast in ConvertEntity, so the value loads only when
        /// the column also yields a long.
        /// </summary>
        private long _autoid;
        public virtual long AutoID
        {
			 get{return  _autoid;}
			 set{_autoid=value;}
		}

        private string _cardno;
        public virtual string CardNo
        {
			 get{return  _cardno;}
			 set{_cardno=value;}
		}

        private string _cardid;
        public virtual string CardID
        {
			 get{return  _cardid;}
			 set{_cardid=value;}
		}

        private string _numno;
        public virtual string NumNo
        {
			 get{return  _numno;}
			 set{_numno=value;}
		}

        private string _userno;
        public virtual string UserNo
        {
			 get{return  _userno;}
			 set{_userno=value;}
		}

        private int _cardmaterial;
        public virtual int CardMaterial
        {
			 get{return  _cardmaterial;}
			 set{_cardmaterial=value;}
		}

        private int _cardtype;
        public virtual int CardType
        {
			 get{return  _cardtype;}
			 set{_cardtype=value;}
		}

        private int _cardstatus;
        public virtual int CardStatus
        {
			 get{return  _cardstatus;}
			 set{_cardstatus=value;}
		}

        private decimal _cntbalance;
        public virtual decimal CntBalance
        {
			 get{return  _cntbalance;}
			 set{_cntbalance=value;}
		}
    
        /// <summary>
        /// Holds 1990-01-01 or later after ConvertEntity runs, but the setter applies no floor, so
        /// code that assigns it directly can store any date.
        /// </summary>
        private DateTime _issuedatetime;
        public virtual DateTime IssueDateTime
        {
			 get{return  _issuedatetime;}
			 set{_issuedatetime=value;}
		}
    
        private DateTime _startdatetime;
        public virtual DateTime StartDateTime
        {
			 get{return  _startdatetime;}
			 set{_startdatetime=value;}
		}
    
        private DateTime _expirydatetime;
        public virtual DateTime ExpiryDateTime
        {
			 get{return  _expirydatetime;}
			 set{_expirydatetime=value;}
		}
    
        private DateTime _changedatetime;
        public virtual DateTime ChangeDateTime
        {
			 get{return  _changedatetime;}
			 set{_changedatetime=value;}
		}

        private bool _webdel;
        public virtual bool WebDel
        {
			 get{return  _webdel;}
			 set{_webdel=value;}
		}

        private bool _webupdate;
        public virtual bool WebUpdate
        {
			 get{return  _webupdate;}
			 set{_webupdate=value;}
		}

        private int _issueoperid;
        public virtual int IssueOperID
        {
			 get{return  _issueoperid;}
			 set{_issueoperid=value;}
		}

        private string _remark;
        public virtual string Remark
        {
			 get{return  _remark;}
			 set{_remark=value;}
		}

        private string _relatecardid;
        public virtual string RelateCardID
        {
			 get{return  _relatecardid;}
			 set{_relatecardid=value;}
		}

        private string _relatecardno;
        public virtual string RelateCardNo
        {
			 get{return  _relatecardno;}
			 set{_relatecardno=value;}
		}

        private string _elevatorcardno;
        public virtual string ElevatorCardNo
        {
			 get{return  _elevatorcardno;}
			 set{_elevatorcardno=value;}
		}
    }
}
