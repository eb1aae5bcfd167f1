/*
 * Builds discount computers for device-category credentials from the discount settings of a toll
 * device, writes each applied discount as a row in Park_OutTollData, and refuses a repeat of the
 * same device discount. GetDiscountComputer and Valid both read DiscountId and DeviceId from the
 * credential. Valid counts the rows that Log has written, so once a discount is logged, a later
 * Valid call for the same group, card, device and discount throws. All three methods share the one
 * DbContext taken at construction.
 */
using PELVOTO.Charge.Discount;
using System;
using System.Data.Common;
using System.Dynamic;
using System.Linq;
using TordeNia.Common.Data;

namespace PELVOTO.Charge.Default.Discount
{
    public class DeviceDiscountProvider : DiscountProviderBase
    {
        /// <summary>
        /// The device id is matched against B.Address rather than a key column, and a null
        /// DiscountRate is read as 0.
        /// </summary>
        private const string SQL_TEMPLATE_DISCOUNT_DEVICE = @"select A.PresentType,A.DiscountID,A.MaxValue,isnull(A.DiscountRate,0) DiscountRate,A.BusinessID,C.BusinessName
                from Park_DiscountSet A
                inner join Park_TollDevice B on A.BusinessID=B.BusinessID
				left join Park_BusinessSet C on A.BusinessID=C.BusinessID
                where B.Address={0} and A.DiscountID={1}";

        private TordeNia.Common.Data.DbContext _db;

        public DeviceDiscountProvider(Services.ConnectionManager cm)
        {
            _db = cm.GetDbContext();
        }

        public override IDiscountComputer GetDiscountComputer(DiscountCredential credential, RequestContext context)
        {
            // Any other category returns null, meaning this provider offers no computer for it.
            if (credential.Category != DiscountCategory.Device) return null;

            int discountId = credential.GetParam<int>("DiscountId");
            int deviceId = credential.GetParam<int>("DeviceId");

            DeviceDiscountRecord record = new DeviceDiscountRecord();

            // Only the first matching row is used; when nothing matches, no computer is returned.
            var row = _db.Query(string.Format(SQL_TEMPLATE_DISCOUNT_DEVICE, deviceId, discountId)).FirstOrDefault();

            if (row == null) return null;

            record.Type = (DiscountType)row.PresentType;
            record.BusinessId = row.BusinessID;

            record.DeviceId = deviceId;
            record.DiscountId = discountId;
            record.CardNo = context.IOContext.Card.CardNo;
            record.CardId = context.IOContext.Card.CardId;
            record.WorkstationNo = context.Parameters.Source;
            // No is set to the card number, not to a separate identifier.
            record.No = record.CardNo;
            record.Source = row.BusinessName;
            record.GroupId = context.IOContext.GroupId;
            record.IORecordId = context.IOContext.Current.Id;

            // The base class turns the record, rate and MaxValue into the computer.
            return CreateDiscountComputer(record, (decimal)row.DiscountRate, row.MaxValue);
        }

        public override void Log(DiscountRecord record, CommitResult commitResult)
        {
            DeviceDiscountRecord target = record as DeviceDiscountRecord;

            dynamic row = new ExpandoObject();

            row.ParentID = target.GroupId;
            row.CardInOutID = target.IORecordId;
            row.CardID = target.CardId;
            row.CardNo = target.CardNo;
            row.BusinessID = target.BusinessId;
            row.DiscountID = target.DiscountId;
            row.CalcAmount = target.CalcAmount;
            row.RealAmount = target.RealAmount;
            row.TollDevID = target.DeviceId;
            row.CalcDatetime = commitResult.CommitTime;
            row.WorkstationNo = target.WorkstationNo;
            // ChargeSeqNo and RecordType are fixed values written on every row this provider logs.
            row.ChargeSeqNo = 0;
            row.RecordType = 1;

            var db = this._db;
            // A false result from Insert is raised as an exception, so a failed write reaches the
            // caller.
            if (false == db.Insert(row, table: "Park_OutTollData")) throw new Exception("写折扣机流水失败");
        }

        /// <summary>
        /// The join with Park_InPark counts only log rows whose CardInOutID matches an AutoID
        /// there.
        /// </summary>
        private static string SQL_TEMPLATE_DISCOUNT_DEVICE_VALID = @"select COUNT(1)
                from Park_OutTollData A 
                inner join Park_InPark B on A.CardInOutID=B.AutoID
              where A.ParentID='{0}' and A.CardID='{1}' and A.TollDevID={2} and A.DiscountID={3}";

        public override bool Valid(DiscountCredential credential, RequestContext context)
        {
            if (credential.Category != DiscountCategory.Device) return false;

            int discountId = credential.GetParam<int>("DiscountId");
            int deviceId = credential.GetParam<int>("DeviceId");

            // GroupId and CardId go in as quoted strings with single quotes doubled, and the two
            // ids are inserted as plain numbers.
            string sql = string.Format(SQL_TEMPLATE_DISCOUNT_DEVICE_VALID, EscapeSqlLiteral(context.IOContext.GroupId), EscapeSqlLiteral(context.IOContext.Card.CardId), deviceId, discountId);
            var db = this._db;
            var count = db.GetSingle<int>(sql);

            // A duplicate throws instead of returning false. False is returned only for other
            // categories.
            if (count > 0) throw new DiscountValidException($"折扣机折扣重复,DeviceId:{deviceId},DiscountId:{discountId}");

            return true;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // For example, O'Neil becomes O''Neil. Null stays null, which string.Format renders as
            // empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
