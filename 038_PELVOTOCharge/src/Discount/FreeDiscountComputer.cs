/*
 * Waives the whole charge for a free area by writing the full Amount as both the record's Discount
 * and its TotalDiscount.
 */
namespace PELVOTO.Charge.Discount
{
    /// <summary>
    /// 免费区域优免
    /// </summary>
    public class FreeDiscountComputer: AmountDiscountComputer
    {
        public FreeDiscountComputer(DiscountRecord record):base(record,0)
        {
            
        }
        protected override void DoCompute()
        {
          
           var amount = Amount;
            Record.Discount = amount;
            //优免总计
            Record.TotalDiscount = amount;

        }
    }
}
