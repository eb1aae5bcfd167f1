/*
 * Builds one shift-handover summary from a sequence of dynamic per-row records: Create adds up
 * each money column into the totals and then groups the rows by card type, making one ShiftDetail
 * per group. The details are kept in a private list that only the internal Add fills and Items
 * exposes. Setting ExchangeWorkID pushes the same id into every detail already in that list, so it
 * should be set after Create has built the details.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Common.Shift
{
	/// <summary>
	/// 交接班明细
	/// </summary>       	
	public class ShiftMaster
	{
        private int s;
        private string u;
        private decimal w;
        private decimal z;
        private decimal aa;
        private decimal ab;
        private DateTime ac;
        private DateTime ad;
        private decimal ae;
        private decimal af;
        private int ag;
        private decimal ah;
        private decimal ai;
        private decimal aj;
        private decimal ak;
        private decimal al;
        private decimal am;
        private decimal an;
        private decimal ao;
        private long _exchangeWorkID;
        private string ap;

        /// <summary>
        /// Starts empty in the constructor and grows only through Add; Items hands out this same
        /// list, not a copy.
        /// </summary>
        private List<ShiftDetail> list;

        public int OperID
        {
            get { return this.s; }
            set { this.s = value; }
        }

        public string WorkstationNo
        {
            get { return this.u; }
            set { this.u = value; }
        }

        public decimal TotalReceivable
        {
            get { return this.w; }
            set { this.w = value; }
        }

        public decimal TotalRealable
        {
            get { return this.z; }
            set { this.z = value; }
        }

        public decimal TotalFreeCharge
        {
            get { return this.aa; }
            set { this.aa = value; }
        }

        public decimal TotalConsume
        {
            get { return this.ab; }
            set { this.ab = value; }
        }

        public DateTime WorkDate
        {
            get { return this.ac; }
            set { this.ac = value; }
        }

        public DateTime ExchangeDate
        {
            get { return this.ad; }
            set { this.ad = value; }
        }

        public decimal DiscountCount
        {
            get { return this.ae; }
            set { this.ae = value; }
        }

        public decimal DiscountCharge
        {
            get { return this.af; }
            set { this.af = value; }
        }

        public int DiscountParktime
        {
            get { return this.ag; }
            set { this.ag = value; }
        }

        public decimal DiscountReality
        {
            get { return this.ah; }
            set { this.ah = value; }
        }

        public decimal CardPayCharge
        {
            get { return this.ai; }
            set { this.ai = value; }
        }

        public decimal CardPayAmount
        {
            get { return this.aj; }
            set { this.aj = value; }
        }

        public decimal PTFYXAmount
        {
            get { return this.ak; }
            set { this.ak = value; }
        }

        public decimal PTFAlipayAmount
        {
            get { return this.al; }
            set { this.al = value; }
        }

        public decimal CashPayAmount
        {
            get { return this.am; }
            set { this.am = value; }
        }

        public decimal TotalAmount
        {
            get { return this.an; }
            set { this.an = value; }
        }

        public decimal ScoreCardDiscountReality
        {
            get { return this.ao; }
            set { this.ao = value; }
        }

		/// <summary>
		/// The setter copies the new id onto each detail present at that moment; a detail added
		/// afterwards keeps its own value until the id is set again.
		/// </summary>
		public long ExchangeWorkID
		{
			get
			{
				return this._exchangeWorkID;
			}
			set
			{
				this._exchangeWorkID = value;
                foreach (ShiftDetail detail in this.list)
                {
                    detail.ExchangeWorkID = value;
                }
			}
		}
        public string ExchangeID
        {
            get { return this.ap; }
            set { this.ap = value; }
        }

        public IEnumerable<ShiftDetail> Items
        {
            get { return this.list; }
        }

        public ShiftMaster()
        {
            list = new List<ShiftDetail>();
        }

        /// <summary>
        /// The input is enumerated twice, once for the totals and once for the grouping, so it must
        /// give the same rows each time. Each row needs every member read below, or the dynamic
        /// call throws a RuntimeBinderException. An empty input gives zero totals and no details.
        /// Operator, workstation, dates, card-pay and discount count, charge and park-time fields
        /// are left at their defaults.
        /// </summary>
        public static ShiftMaster Create(IEnumerable<dynamic> list)
        {
            decimal freeCharge = 0;
            decimal amount = 0;
            decimal discountReality = 0;
            decimal pTFYXAmount = 0;
            decimal pTFAlipayAmount = 0;
            decimal cashPayAmount = 0;
            decimal totalReceivable = 0;
            decimal totalAmount = 0;
            decimal totalConsume = 0;
            decimal scoreCardDiscountReality = 0;

            foreach (var i in list)
            {
                // Each sum goes through dynamic addition and is cast back to decimal. For example,
                // rows with Amount 10 and 5 and CashPayAmount 8 and 5 give TotalAmount 15 and
                // CashPayAmount 13.
                amount = (decimal)(amount + i.Amount);
                freeCharge = (decimal)(freeCharge + i.FreeCharge);
                discountReality = (decimal)(discountReality + i.Discount);
                pTFYXAmount = (decimal)(pTFYXAmount + i.PTFYXAmount);
                pTFAlipayAmount = (decimal)(pTFAlipayAmount + i.PTFAlipayAmount);
                cashPayAmount = (decimal)(cashPayAmount + i.CashPayAmount);
                // The receivable total reads the member named Aeceivable, so the rows must carry
                // that exact name.
                totalReceivable = (decimal)(totalReceivable + i.Aeceivable);
                totalAmount = (decimal)(totalAmount + i.Amount);
                totalConsume = (decimal)(totalConsume + i.DiscountMoney);
                scoreCardDiscountReality = (decimal)(scoreCardDiscountReality + i.ScoreDiscount);
            }
            var theMaster = new ShiftMaster();
            // TotalRealable takes the cash-pay sum, so it always equals CashPayAmount after
            // Create.
            theMaster.TotalRealable = cashPayAmount;
            theMaster.TotalFreeCharge = freeCharge;
            theMaster.DiscountReality = discountReality;
            theMaster.PTFYXAmount = pTFYXAmount;
            theMaster.PTFAlipayAmount = pTFAlipayAmount;
            theMaster.CashPayAmount = cashPayAmount;
            theMaster.TotalReceivable = totalReceivable;
            theMaster.TotalAmount = totalAmount;
            theMaster.TotalConsume = totalConsume;
            theMaster.ScoreCardDiscountReality = scoreCardDiscountReality;

            // Rows are keyed by CardType cast to int, so rows with CardType 1, 1 and 2 form two
            // groups and lead to two details.
            var result = from i in list
                         group i by (int)i.CardType into groupRes
                         select groupRes;

            foreach (var item in result)
            {
                // The new detail is not stored here; it shows up in Items only if the ShiftDetail
                // constructor passes itself to this master's Add.
                new ShiftDetail(theMaster, item);
            }


            return theMaster;
        }
        /// <summary>
        /// Internal, so only code in this assembly can attach details; no check is made for null or
        /// for the same detail being added twice.
        /// </summary>
        internal void Add(ShiftDetail detail)
        {
            this.list.Add(detail);
        }
    }
}
