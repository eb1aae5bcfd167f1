/*
 * Saves a coupon print record, then fetches the main id matched by its business, discount and
 * print date. If the insert returns zero or less, the result is 0.
 */
using PELVOTO.Entity;
namespace PELVOTO.BLL
{
    public class Park_PrintBarcodeDiscountSet
    {
        private readonly PELVOTO.Interface.IPark_PrintBarcodeDiscount dal = PELVOTO.Factory.DataAccess.CreatePark_PrintBarcodeDiscount();
        public Park_PrintBarcodeDiscountSet() { }
        #region Coupon/Privilige Print
        public int AddCouponPrint(PELVOTO.Entity.Park_PrintBarcodeDiscount model)
        {
            int i = dal.Add(model);
            if (i > 0)
            {
                // BusinessId, DiscountId and PrintDate must all be set, since .Value throws on
                // null.
                return dal.GetMainIdToBusiness(model.BusinessId.Value, model.DiscountId.Value, model.PrintDate.Value);
            }
            return 0;
        }

        #endregion
    }
}
