/*
 * Describes a receipt discount that collects receipts through AddReceipt and derives its total
 * from them; its category is always Receipt.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Charge.Default.Discount
{
    public class ReceiptDiscountRecord : PELVOTO.Charge.Discount.DiscountRecord
    {
        private List<Receipt> _receipts;
        public virtual int DiscountId { get; set; }
        public virtual int BusinessId { get; set; }

        public int DiscountAutoId { get; set; }
        
        /// <summary>
        /// Sums the amounts of all added receipts: for example, 10.5 and 4.5 give 15.0, and with no
        /// receipts the total is 0.
        /// </summary>
        public virtual decimal TotalAmount 
        {
            get
            {
                return _receipts.Sum(i => i.Amount);
            }
        }

        public virtual long IORecordId { get; set; }
        public virtual string GroupId { get; set; }
        
        public virtual string CardId { get; set; }
        public virtual string CardNo { get; set; }

        public virtual PayType PayType { get; set; }
        public virtual string WorkstationNo { get; set; }

        /// <summary>
        /// Returns the backing list itself, so receipts added later through AddReceipt show up in
        /// it.
        /// </summary>
        public virtual IEnumerable<Receipt> Receipts
        {
            get
            {
                return _receipts;
            }
        }

        /// <summary>
        /// Creating the list here means TotalAmount and Receipts never find the list null.
        /// </summary>
        public ReceiptDiscountRecord()
        {
            _receipts = new List<Receipt>();
        }

        public virtual void AddReceipt(Receipt receipt)
        {
            _receipts.Add(receipt);
        }

        public override PELVOTO.Charge.Discount.DiscountCategory Category
        {
            get
            {
                return PELVOTO.Charge.Discount.DiscountCategory.Receipt;
            }
        }
    }
}
