/*
 * Holds one card transaction record: the card number, the record type and time, the balance
 * before, the amount and the balance after, a remark, the charging operator and the PC number.
 * Every property is a plain pass-through to its field. TollConsumeCardCondition adds nothing to
 * OCSDemo_Emp beyond a new type name.
 */
#region Using Directives

using System;

#endregion //End Using Directives

namespace ELVENIX.Entity
{
    [Serializable]
    public class Toll_ChargeRecord
    {
        private long _autoid;
		private string _cardno;
		private int? _rectype;
		private DateTime? _recdatetime;
		/// <summary>
		/// The three balances are nullable decimals, and nothing here ties them together, so
		/// CurBalance holds whatever the caller stores rather than being computed from PrvBalance
		/// and Amount.
		/// </summary>
		private decimal? _prvbalance;
		private decimal? _amount;
		private decimal? _curbalance;
		private string _remark;
		private int? _charger;
		private string _chargepcno;

        public Toll_ChargeRecord()
        {
        }

		public long AutoID
		{
			get{ return _autoid;}
			set{_autoid = value;}
		}

		public string CardNo
		{
			get{ return _cardno;}
			set{_cardno = value;}
		}

		public int? RecType
		{
			get{ return _rectype;}
			set{_rectype = value;}
		}

		public DateTime? RecDateTime
		{
			get{ return _recdatetime;}
			set{_recdatetime = value;}
		}

		public decimal? PrvBalance
		{
			get{ return _prvbalance;}
			set{_prvbalance = value;}
		}

		public decimal? Amount
		{
			get{ return _amount;}
			set{_amount = value;}
		}

		public decimal? CurBalance
		{
			get{ return _curbalance;}
			set{_curbalance = value;}
		}

		public string Remark
		{
			get{ return _remark;}
			set{_remark = value;}
		}

		public int? Charger
		{
			get{ return _charger;}
			set{_charger = value;}
		}

		public string ChargePcNo
		{
			get{ return _chargepcno;}
			set{_chargepcno = value;}
		}


    }

    public class TollConsumeCardCondition : OCSDemo_Emp
    {
        public TollConsumeCardCondition()
        {
        }
    }
}
