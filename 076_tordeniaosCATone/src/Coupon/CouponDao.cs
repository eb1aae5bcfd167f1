/*
 * Data access for issued coupons and coupon printing, plus a per-park daily maximum number keyed
 * by a day span.
 */
using tordenia.os.Park.Coupon;
using tordenia.os.Util;
using System;
using System.Data.SqlClient;
using tordenia.os.Common;

namespace tordenia.os.CATone.Coupon
{
    public interface CouponDao
    {
        DBQueryResult<CouponModel> GetCouponIssueList(CouponConditionModel condition, DBQueryFormat queryFormat);
        CouponModel GetCouponIssueInfo(long couponId);
        int GetEveryDayMaxNo(int parkId, int spaceDay);
        /// <summary>
        /// Writes the maximum for the park and spaceDay pair read by GetEveryDayMaxNo, together
        /// with a print date.
        /// </summary>
        int UpdateEveryDayMaxNo(int parkId, int spaceDay, DateTime printDate, int everyDayMaxNo);
        int AddCoupon(CouponModel coupon);
        /// <summary>
        /// Returns a long, unlike AddCoupon's int.
        /// </summary>
        long AddCouponPrint(CouponPrintModel couponPrint);
    }
}
