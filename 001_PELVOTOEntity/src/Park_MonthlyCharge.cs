/*
 * Maps one database row onto a serializable monthly charge record for a card. The DataReader and
 * DataTable routes both copy a row into a column-name Hashtable and hand it to ConvertEntity.
 * ConvertEntity fills each private field independently and skips any column it cannot convert. The
 * fields are declared together at the top and exposed through plain virtual properties.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace PELVOTO.Entity
{
    [Serializable]
    public class Park_MonthlyCharge
	{
		/// <summary>
		/// The value-type fields cannot hold null, so a DBNull column leaves 0 or DateTime.MinValue
		/// rather than an empty marker. Only the string fields can be null.
		/// </summary>
		private int _monthlychargeid;
		private string _cardno;
		private int _chargetype;
		private DateTime _paydatetime;
		private decimal _paymonth;
		private DateTime _curexpiry;
		private int _preferential;
		private decimal _receivable;
		private decimal _paicl;
		private DateTime _preexpiry;
		private int _currencyid;
		private int _bankid;
		private int _paymenttype;
		private string _account;
		private string _payer;
		private int _charger;
		private string _remark;
		private DateTime _curbasementexpiry;
		private DateTime _prvbasementexpiry;
		private int _giftmonth;
		private string _chargeworkstationno;
		private int _invoice;
        #region 构造函数
        public Park_MonthlyCharge()
        {
        }

        public Park_MonthlyCharge(Hashtable dr)
        {
            ConvertEntity(dr);
        }

        /// <summary>
        /// Reads only the current row, so Read must be called first, and the reader stays open and
        /// is not advanced. Duplicate column names make Hashtable.Add throw.
        /// </summary>
        public Park_MonthlyCharge(IDataReader dr)
        {
            Hashtable hashtable = new Hashtable();
            for (int i = 0; i < dr.FieldCount; i++)
            {
                hashtable.Add(dr.GetName(i), dr[i]);
            }
            ConvertEntity(hashtable);
        }

        /// <summary>
        /// Creates one entity per row, in row order, and a table without rows gives an empty list.
        /// </summary>
        public static IList<Park_MonthlyCharge> GetList(DataTable dt)
        {
            IList<Park_MonthlyCharge> enList = new List<Park_MonthlyCharge>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Hashtable dr = new Hashtable();
                foreach (DataColumn dc in dt.Columns)
                {
                   dr.Add(dc.ColumnName, dt.Rows[i][dc.ColumnName]);
                }
                enList.Add(new Park_MonthlyCharge(dr));
            }
            return enList;
        }

        /// <summary>
        /// Numbers and dates go through the value's text form, so parsing uses the current culture,
        /// and a DateTime in the default text form carries no fraction of a second. A failed
        /// conversion is swallowed and the field keeps its value, which on a new instance is zero,
        /// null or DateTime.MinValue.
        /// </summary>
        public void ConvertEntity(Hashtable dr)
        {
			// When MonthlyChargeID is DBNull or missing it stays 0 on a new instance, so 0 means
			// no usable ID was read.
			try{_monthlychargeid =Convert.ToInt32(dr["MonthlyChargeID"].ToString());}catch{};
			// String columns are cast, not converted. A missing key gives null without error,
			// while DBNull makes the cast throw, so the field stays as it was.
			try{_cardno =(string)dr["CardNo"];}catch{};
			try{_chargetype =Convert.ToInt32(dr["ChargeType"].ToString());}catch{};
			try{_paydatetime =Convert.ToDateTime(dr["PayDateTime"].ToString());}catch{};
			try{_paymonth =Convert.ToDecimal(dr["PayMonth"].ToString());}catch{};
			try{_curexpiry =Convert.ToDateTime(dr["CurExpiry"].ToString());}catch{};
			try{_preferential =Convert.ToInt32(dr["Preferential"].ToString());}catch{};
			try{_receivable =Convert.ToDecimal(dr["Receivable"].ToString());}catch{};
			try{_paicl =Convert.ToDecimal(dr["Paicl"].ToString());}catch{};
			try{_preexpiry =Convert.ToDateTime(dr["PreExpiry"].ToString());}catch{};
			try{_currencyid =Convert.ToInt32(dr["CurrencyID"].ToString());}catch{};
			try{_bankid =Convert.ToInt32(dr["BankID"].ToString());}catch{};
			try{_paymenttype =Convert.ToInt32(dr["PaymentType"].ToString());}catch{};
			try{_account =(string)dr["Account"];}catch{};
			try{_payer =(string)dr["Payer"];}catch{};
			try{_charger =Convert.ToInt32(dr["Charger"].ToString());}catch{};
			try{_remark =(string)dr["Remark"];}catch{};
			// The two basement expiry dates convert like the other dates, with no lower bound
			// applied, unlike the clamped dates in the card entity.
			try{_curbasementexpiry =Convert.ToDateTime(dr["CurBasementExpiry"].ToString());}catch{};
			try{_prvbasementexpiry =Convert.ToDateTime(dr["PrvBasementExpiry"].ToString());}catch{};
			try{_giftmonth =Convert.ToInt32(dr["GiftMonth"].ToString());}catch{};
			try{_chargeworkstationno =(string)dr["ChargeWorkStationNo"];}catch{};
			try{_invoice =Convert.ToInt32(dr["Invoice"].ToString());}catch{};
        }
        #endregion
        /// <summary>
        /// The properties are virtual, so a subclass can override them. ConvertEntity writes the
        /// backing fields directly and bypasses any such override.
        /// </summary>
        public virtual int MonthlyChargeID
        {
			 get{return  _monthlychargeid;}
			 set{_monthlychargeid=value;}
		}

        public virtual string CardNo
        {
			 get{return  _cardno;}
			 set{_cardno=value;}
		}

        public virtual int ChargeType
        {
			 get{return  _chargetype;}
			 set{_chargetype=value;}
		}

        public virtual DateTime PayDateTime
        {
			 get{return  _paydatetime;}
			 set{_paydatetime=value;}
		}

        public virtual decimal PayMonth
        {
			 get{return  _paymonth;}
			 set{_paymonth=value;}
		}

        public virtual DateTime CurExpiry
        {
			 get{return  _curexpiry;}
			 set{_curexpiry=value;}
		}

        public virtual int Preferential
        {
			 get{return  _preferential;}
			 set{_preferential=value;}
		}

        public virtual decimal Receivable
        {
			 get{return  _receivable;}
			 set{_receivable=value;}
		}

        public virtual decimal Paicl
        {
			 get{return  _paicl;}
			 set{_paicl=value;}
		}
    
        public virtual DateTime PreExpiry
        {
			 get{return  _preexpiry;}
			 set{_preexpiry=value;}
		}

        public virtual int CurrencyID
        {
			 get{return  _currencyid;}
			 set{_currencyid=value;}
		}

        public virtual int BankID
        {
			 get{return  _bankid;}
			 set{_bankid=value;}
		}

        public virtual int PaymentType
        {
			 get{return  _paymenttype;}
			 set{_paymenttype=value;}
		}

        public virtual string Account
        {
			 get{return  _account;}
			 set{_account=value;}
		}

        public virtual string Payer
        {
			 get{return  _payer;}
			 set{_payer=value;}
		}

        public virtual int Charger
        {
			 get{return  _charger;}
			 set{_charger=value;}
		}

        public virtual string Remark
        {
			 get{return  _remark;}
			 set{_remark=value;}
		}

        public virtual DateTime CurBasementExpiry
        {
			 get{return  _curbasementexpiry;}
			 set{_curbasementexpiry=value;}
		}

        public virtual DateTime PrvBasementExpiry
        {
			 get{return  _prvbasementexpiry;}
			 set{_prvbasementexpiry=value;}
		}

        public virtual int GiftMonth
        {
			 get{return  _giftmonth;}
			 set{_giftmonth=value;}
		}

        public virtual string ChargeWorkStationNo
        {
			 get{return  _chargeworkstationno;}
			 set{_chargeworkstationno=value;}
		}

        public virtual int Invoice
        {
			 get{return  _invoice;}
			 set{_invoice=value;}
		}
    }
}
