/*
 * Supplies VIP-category discounts for the charge pipeline. GetDiscountComputer gets the member
 * level from a provider made by the factory, reads the discount rule set for that level and builds
 * a computer from a filled VIPDiscountRecord. Valid rejects a credential number already recorded
 * in Park_OutScoreData for the same group, and Log writes that row after commit. Together they
 * stop one credential being used twice in a group, and every query goes through the single
 * DbContext taken at construction.
 */
using System;
using System.Linq;
using PELVOTO.Charge;
using PELVOTO.Charge.Discount;
using TordeNia.Common.Data;
using System.Dynamic;

namespace PELVOTO.Charge.Default.Discount
{
    /// <summary>
    /// 会员折扣提供者
    /// </summary>
    public class VIPDiscountProvider : DiscountProviderBase
    {
        /// <summary>
        /// The {0} placeholder takes the level returned by the VIP provider; isnull turns a missing
        /// rate into 0, so the decimal cast at the end of GetDiscountComputer never meets a null
        /// rate.
        /// </summary>
        private const string SQL_TEMPLATE_DISCOUNT_VIP = @"select A.PresentType,A.DiscountID,A.MaxValue,isnull(A.DiscountRate,0) DiscountRate,A.BusinessID,C.BusinessName
                from Park_DiscountSet A
                inner join Park_VipSet B on A.AutoID=B.DiscountAutoID
                inner join Park_BusinessSet C on A.BusinessID=C.BusinessID
                where B.Type={0}";

        /// <summary>
        /// Counts logged rows for a group ({0}) and credential number ({1}); the inner join counts
        /// only rows whose CardInOutID matches a Park_InPark row.
        /// </summary>
        private static string SQL_TEMPLATE_DISCOUNT_VIP_VALID = @"select COUNT(1)
                from Park_OutScoreData A 
                inner join Park_InPark B on A.CardInOutID=B.AutoID
              where A.ParentID='{0}' and A.ScoreCardId='{1}' ";

        private DbContext _db;
        public VIPDiscountProvider(Services.ConnectionManager cm) 
        {
            _db = cm.GetDbContext();
        }

        public override IDiscountComputer GetDiscountComputer(DiscountCredential credential, RequestContext context)
        {
            if(credential.Category != DiscountCategory.VIP)
                return null;

            var no = credential.GetParam<string>("Credential");
            // A null factory result is treated as missing configuration and throws, rather than
            // skipping the discount.
            var provider = VIPProviderFactory.CreateVIPProvider();
            if(provider == null)
                throw new Exception("未配置会员折扣提供者");

            var level = provider.GetLevel(credential);
            var record=new VIPDiscountRecord();

            var sql=string.Format(SQL_TEMPLATE_DISCOUNT_VIP, level);
            // Only the first matching rule is used; any further rows for the same level are
            // ignored.
            dynamic result = _db.Query(sql).FirstOrDefault();

            //无此卡类会员折扣规则
            if (result == null)
                return null;

            record.Type = (DiscountType)result.PresentType;
            record.BusinessId = result.BusinessID;
            record.DiscountId = result.DiscountID;
            record.IORecordId = context.IOContext.Current.Id;
            record.CardNo = context.IOContext.Card.CardNo;
            record.CardId = context.IOContext.Card.CardId;
            record.WorkstationNo = context.Parameters.Source;
            record.No = no;
            record.VIPLevel = level;
            record.Source = result.BusinessName;
            record.GroupId = context.IOContext.GroupId;
            // OperId is filled only for commit parameters; for any other parameter type it keeps
            // its default.
            if (context.Parameters is CommitParameters)
                record.OperId = ((CommitParameters)context.Parameters).OperId;

            // Rate and MaxValue are handed to the base class's CreateDiscountComputer, which
            // builds the computer that works out the discount.
            return CreateDiscountComputer(record, (decimal)result.DiscountRate, result.MaxValue);
        }


        public override void Log(DiscountRecord record, CommitResult commitResult)
        {
            var r=record as VIPDiscountRecord;
            if(r==null)
                throw new ArgumentNullException("必须是会员折扣记录");

            dynamic fields = new ExpandoObject();
            fields.CardInOutId = r.IORecordId;
            fields.CardID = r.CardId;
            fields.CardNo = r.CardNo;
            fields.ScoreCardId = r.No;
            fields.ScorecardType = r.VIPLevel;
            // Time-span discounts store the discount as parking time through an int cast; every
            // other type stores both the discount and the total.
            if (r.Type == DiscountType.TimeSpan)
                fields.ExchangeParktime = (int)r.Discount;
            else
            {
                fields.ExchangeCharge = r.Discount;
                fields.RealAmount = r.TotalDiscount;
            }
            fields.WorkStationNo = r.WorkstationNo;
            fields.OperId = r.OperId;
            fields.UseDatetime = commitResult.CommitTime;
            fields.ParentID=r.GroupId;
            // A failed insert becomes an exception, so the commit caller sees it.
            bool result = _db.Insert(fields, table: "Park_OutScoreData");
            if (!result)
                throw new Exception("写会员折扣流水失败");
        }

        public override bool Valid(DiscountCredential credential, RequestContext context)
        {
            if(credential.Category != DiscountCategory.VIP)
                return false;

            var no = credential.GetParam<string>("Credential");
            // Both values have their single quotes doubled before they go into the quoted
            // literals.
            var sql = string.Format(SQL_TEMPLATE_DISCOUNT_VIP_VALID, EscapeSqlLiteral(context.IOContext.GroupId), EscapeSqlLiteral(no));

            var cnt=_db.GetSingle<int>(sql);
            // A duplicate throws DiscountValidException instead of returning false; false means
            // only that the credential is not VIP.
            if(cnt>0)
                throw new DiscountValidException(string.Format("会员折扣重复,会员凭证号:{0}", no));

            return true;
        }

        /// <summary>
        /// Null passes through unchanged; for example, a'b becomes a''b.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
