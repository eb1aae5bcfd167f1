/*
 * Turns a coupon credential into a discount computer, checks that the coupon was not already
 * applied, and logs the applied discount. GetDiscountComputer and Valid both read the integer
 * DiscountId and BusinessId parameters from the credential. GetDiscountComputer looks up the
 * business's discount setting and fills a CouponDiscountRecord from the request context. Log
 * writes that record into Park_OutTollData. Valid counts those same rows by group, card, business
 * and discount to detect a repeat. All queries share the one DbContext taken from the connection
 * manager.
 */
using System;
using System.Dynamic;
using System.Linq;
using PELVOTO.Charge.Discount;
using TordeNia.Common.Data;

namespace PELVOTO.Charge.Default.Discount
{
    /// <summary>
    /// 折扣机折扣
    /// Create:2015-12-03
    /// </summary>
    public class CouponDiscountProvider : DiscountProviderBase
    {
        /// <summary>
        /// DiscountRate is null-coalesced to 0, and the left join leaves BusinessName null when no
        /// Park_BusinessSet row matches.
        /// </summary>
        const string SQL_TEMPLATE_DISCOUNT_COUPON = @"select A.AutoID,A.PresentType,A.DiscountID,A.MaxValue,isnull(A.DiscountRate,0) DiscountRate,A.BusinessID,C.BusinessName
                from Park_DiscountSet A
                left join Park_BusinessSet C on A.BusinessID=C.BusinessID
                where A.BusinessID='{0}' and A.DiscountID='{1}'";

        DbContext _db;

        public CouponDiscountProvider(Services.ConnectionManager cm)
        {
            _db = cm.GetDbContext();
        }

        /// <summary>
        /// 获取折扣代码
        /// </summary>
        /// <param name="credential"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public override IDiscountComputer GetDiscountComputer(DiscountCredential credential, RequestContext context)
        {
            // Credentials of any other category get null rather than an error.
            if (credential.Category != DiscountCategory.Coupon)
                return null;
            var discountId = credential.GetParam<int>("DiscountId");
            var businessId = credential.GetParam<int>("BusinessId");

            CouponDiscountRecord record = new CouponDiscountRecord();
            string sql = string.Format(SQL_TEMPLATE_DISCOUNT_COUPON, businessId, discountId);
            // Only the first matching setting is used, and no match means no computer is returned.
            var discount = _db.Query(sql).FirstOrDefault();
            if (discount == null)
                return null;

            // PresentType is cast directly to the DiscountType enum.
            record.Type = (DiscountType)discount.PresentType;
            record.BusinessId = discount.BusinessID;
            record.DiscountId = discountId;

            record.CardNo = context.IOContext.Card.CardNo;
            record.CardId = context.IOContext.Card.CardId;
            record.WorkstationNo = context.Parameters.Source;
            //单号记录车牌
            record.No = record.CardNo;
            //指定记录来源企业
            record.Source = discount.BusinessName;

            //对应的出场记录
            record.IORecordId = context.IOContext.Current.Id;
            // GroupId is later written as ParentID by Log and matched again in Valid's duplicate
            // count.
            record.GroupId = context.IOContext.GroupId;

            // DiscountRate is converted to decimal, while MaxValue is passed as stored.
            return CreateDiscountComputer(record, (decimal)discount.DiscountRate, discount.MaxValue);
        }
        /// <summary>
        /// 记录折扣明细
        /// </summary>
        /// <param name="record"></param>
        /// <param name="commitResult"></param>
        public override void Log(DiscountRecord record, CommitResult commitResult)
        {
            // Every field written below comes from the coupon record built in GetDiscountComputer.
            var couponDiscountRecord = record as CouponDiscountRecord;
            dynamic data = new ExpandoObject();
            data.ParentID = couponDiscountRecord.GroupId;
            data.CardInOutID = couponDiscountRecord.IORecordId;
            //折扣信息
            data.CardID = couponDiscountRecord.CardId;
            data.CardNo = couponDiscountRecord.CardNo;
            data.BusinessID = couponDiscountRecord.BusinessId;
            data.DiscountID = couponDiscountRecord.DiscountId;
            data.CalcAmount = couponDiscountRecord.CalcAmount;
            data.RealAmount = couponDiscountRecord.RealAmount;
            //计算信息
            data.CalcDatetime = commitResult.CommitTime;
            data.WorkstationNo = couponDiscountRecord.WorkstationNo;

            // Every coupon row gets ChargeSeqNo 0 and RecordType 4.
            data.ChargeSeqNo = 0;
            data.RecordType = 4;

            // A failed insert throws, so the caller cannot treat the discount as recorded.
            bool success = _db.Insert(data, table: "Park_OutTollData");
            if (!success)
                throw new Exception("写折扣机流水失败");
        }
        /// <summary>
        /// The inner join counts only log rows whose CardInOutID matches an AutoID in Park_InPark.
        /// </summary>
        const string SQL_TEMPLATE_DISCOUNT_COUPON_VALID = @"select COUNT(1)
                from Park_OutTollData A 
                inner join Park_InPark B on A.CardInOutID=B.AutoID
              where A.ParentID='{0}' and A.CardID='{1}' and A.BusinessID={2} and A.DiscountID={3}";

        public override bool Valid(DiscountCredential credential, RequestContext context)
        {
            if (credential.Category != DiscountCategory.Coupon)
                return false;

            var discountId = credential.GetParam<int>("DiscountId");
            var businessId = credential.GetParam<int>("BusinessId");

            // The two string values are quote-escaped, and the two integers are formatted as bare
            // numbers.
            var sql = string.Format(
                SQL_TEMPLATE_DISCOUNT_COUPON_VALID, EscapeSqlLiteral(context.IOContext.GroupId),
                EscapeSqlLiteral(context.IOContext.Card.CardId),
                businessId, discountId);
            var count = _db.GetSingle<int>(sql);
            if (count > 0)
            {
                // A repeat throws DiscountValidException instead of returning false; false is
                // returned only for a non-coupon category.
                throw new DiscountValidException(string.Format("折扣机折扣重复,BusinessId:{0},DiscountId:{1}", businessId, discountId));
            }

            return true;
        }

        static string EscapeSqlLiteral(string value)
        {
            // Doubling quotes turns O'Brien into O''Brien, and null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
