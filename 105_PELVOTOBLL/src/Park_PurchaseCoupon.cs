/*
 * Business wrapper for card discount records. Saves, existence checks and updates go to a data
 * object from the factory's CreateIPark_PurchaseCoupon method, and the data layer's int or bool
 * results come back with no logic added.
 */
using System;
using PELVOTO.Common;
namespace PELVOTO.BLL
{
    /// <summary>
    /// 卡片优惠记录表接口
    /// </summary>
    public class Park_PurchaseCoupon
    {

        public static Park_PurchaseCoupon Instance()
        {
            return new Park_PurchaseCoupon();
        }
        private readonly PELVOTO.Interface.IPark_PurchaseCoupon dal = PELVOTO.Factory.DataAccess.CreateIPark_PurchaseCoupon();
        public Park_PurchaseCoupon()
        { }
        #region  BasicMethod

        /// <summary>
        /// 卡片优惠记录表 - 保存
        /// </summary>
        public int SavePurchaseCoupon(PELVOTO.Entity.Park_PurchaseCoupon model)
        {
            return dal.SavePurchaseCoupon(model);
        }

        /// <summary>
        /// 卡片优惠记录表 - 是否已经存在订单
        /// </summary>
        public bool ExistsPurchaseRecord(int businessId, int presentType)
        {
            // A record is identified by the pair businessId and presentType, the same pair that
            // both update methods take.
            return dal.ExistsPurchaseRecord(businessId, presentType);
        }
        /// <summary>
        /// 卡片优惠记录表 - 更新折扣率
        /// </summary>
        public int UpdateDiscountRate(int businessId, int presentType, int discountRate)
        {
            return dal.UpdateDiscountRate(businessId, presentType, discountRate);

        }
        /// <summary>
        /// 卡片优惠记录表 - 次日 再充值
        /// </summary>
        public int UpdateSecondPurchasePurchase(int businessId, int presentType, int discountRate, int beforeNum, int laterNum, DateTime expireTime, int operID, string remark)
        {
            // All eight arguments, including expireTime, operID and remark, are forwarded in
            // order.
            return dal.UpdateSecondPurchasePurchase(businessId, presentType, discountRate, beforeNum, laterNum, expireTime, operID, remark);
        }



        #endregion
    }
}
