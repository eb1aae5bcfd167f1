/*
 * Holds one receipt's barcode, amount and date for receipt discounts.
 */
using System;

namespace PELVOTO.Charge.Default.Discount
{
    public class Receipt
    {
        public virtual string Barcode { get; set; }
        public virtual decimal Amount { get; set; }
        public virtual DateTime Date { get; set; }
    }
}
