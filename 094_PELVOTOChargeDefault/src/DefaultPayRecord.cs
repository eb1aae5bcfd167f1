using System;

namespace PELVOTO.Charge.Default
{
    /// <summary>
    /// Payment record for one parking fee. The setters do no checking, so keeping the fee, discount
    /// and pre-discount fee consistent with each other is up to the code that fills them.
    /// </summary>
    public class DefaultPayRecord : PayRecord
    {
        #region Properties

        private decimal _charge;
        /// <summary>
        /// Gets or sets the charge.
        /// </summary>
        /// <value>The charge.</value>
        public decimal Charge
        {
            get { return _charge; }
            set { _charge = value; }
        }

        /// <summary>
        /// Nullable, so null means no calculation start time has been recorded.
        /// </summary>
        private DateTime? _calcBeginTime;
        /// <summary>
        /// Gets or sets the calc begin time.
        /// </summary>
        /// <value>The calc begin time.</value>
        public DateTime? CalcBeginTime
        {
            get { return _calcBeginTime; }
            set { _calcBeginTime = value; }
        }

        private string _chargeWorkstationNo;
        /// <summary>
        /// Gets or sets the charge workstation no.
        /// </summary>
        /// <value>The charge workstation no.</value>
        public string ChargeWorkstationNo
        {
            get { return _chargeWorkstationNo; }
            set { _chargeWorkstationNo = value; }
        }

        /// <summary>
        /// Defaults to TimeSpan.Zero, so a record with no discounted parking time reads as zero
        /// rather than missing.
        /// </summary>
        private TimeSpan _discountParkTimeSpan;
        /// <summary>
        /// Gets or sets the discount park time span.
        /// </summary>
        /// <value>The discount park time span.</value>
        public TimeSpan DiscountParkTimeSpan
        {
            get { return _discountParkTimeSpan; }
            set { _discountParkTimeSpan = value; }
        }

        private decimal _discount;
        /// <summary>
        /// Gets or sets the discount.
        /// </summary>
        /// <value>The discount.</value>
        public decimal Discount
        {
            get { return _discount; }
            set { _discount = value; }
        }

        /// <summary>
        /// Holds the fee before the discount. Like the other decimal fields it starts at 0, so an
        /// unset value cannot be told apart from a genuine zero.
        /// </summary>
        private decimal _chargePreDiscount;
        /// <summary>
        /// Gets or sets the charge pre discount.
        /// </summary>
        /// <value>The charge pre discount.</value>
        public decimal ChargePreDiscount
        {
            get { return _chargePreDiscount; }
            set { _chargePreDiscount = value; }
        }

        private decimal _totalDiscount;
        /// <summary>
        /// Gets or sets the total discount.
        /// </summary>
        /// <value>The total discount.</value>
        public decimal TotalDiscount
        {
            get { return _totalDiscount; }
            set { _totalDiscount = value; }
        }

        #endregion 
    }
}
