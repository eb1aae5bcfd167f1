/*
 * WCF contract for coupons. It covers querying issued coupons locally or from a park's area, and
 * reading and updating the daily maximum number. It also covers issuing a batch and attaching a
 * coupon to a car.
 */
using tordenia.os.Common;
using tordenia.os.Park.Coupon;
using tordenia.os.Util;
using System;
using System.ServiceModel;

namespace tordenia.os.CATone.Coupon
{
    [ServiceContract]
    [ServiceKnownType(typeof(CouponModel))]
    [ServiceKnownType(typeof(CouponIssueResult))]
    public interface CouponService
    {
        [OperationContract]
        ResResult GetCouponIssueList(CouponConditionModel condition, DBQueryFormat queryFormat);
        [OperationContract]
        ResResult GetCouponListFromArea(int parkId,CouponConditionModel condition,DBQueryFormat queryFormat);
        [OperationContract]
        ResResult GetCouponIssueInfo(long couponId);

        [OperationContract]
        ResResult GetEveryDayMaxNo(int parkId, int spaceDay);
        [OperationContract]
        ResResult UpdateEveryDayMaxNo(int parkId, int spaceDay, DateTime printDate, int everyDayMaxNo);
        /// <summary>
        /// issueNum sets how many coupons one call issues, and usageCount is passed separately from
        /// it.
        /// </summary>
        [OperationContract]
        ResResult IssueCoupon(int parkId, int businessID, int discountID, string header, string remark, string discountName, 
            DateTime expireDate, int issueNum, int usageCount);

        /// <summary>
        /// The car is identified by credentialType plus credential; barcode, wsNo, recordType and
        /// operId are passed with it.
        /// </summary>
        [OperationContract]
        ResResult AddCoupon4Car(int parkId, int credentialType, string credential, string barcode, string wsNo,
            int recordType,int operId);
    }
}
