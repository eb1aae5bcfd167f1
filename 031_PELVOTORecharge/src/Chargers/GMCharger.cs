/*
 * Extends and rolls back expiry for a group-type card, writing the new expiry to every card row in
 * the card's user group and keeping a history in Park_MonthlyCharge. Charge computes the new
 * expiry, updates the group's cards and then inserts a history row whose identity becomes the
 * record's FlowId. ResetCharge undoes the newest history row: it restores the expiry that the row
 * before it set, or the newest row's own PreExpiry if there is none, and then passes the newest
 * row to SQL_MOVE_TO_ABNORMAL.
 */
using System;
using System.Linq;
using TordeNia.Common.Data;
using PELVOTO.Recharge.Cards;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.Recharge.Chargers
{
    public class GMCharger : MCharger
    {
        /// <summary>
        /// Filters on the user group and fixed type values rather than on a card number, so a
        /// single update changes expiry for every matching card in that group.
        /// </summary>
        private static readonly string SQL_TEMPLATE_UPDATE_EXPIRYDATE =
           "update Park_CardInfo set ExpiryDate='{0}' where ParkCardTypeID=26 and CardGroupType=1 and UserGroupID={1}";

        public GMCharger(GMCard card,
            ChargeContext context,
            DbContext db)
            : base(card, context, db)
        {
        }


        public override MChargeRecord Charge(int chargeType, DateTime preExpire, int days, int months, decimal receivable, decimal pay,
            decimal discount, string billSN = "", bool byNaturalMonths=false, int uploadStatus=0)
        {
            // An equal expiry passes; only a current expiry later than preExpire is rejected.
            if (Card.ExpireDate > preExpire)
            {
                throw new Exception(BasePage.T("延期前的日期不能小于卡片当前过期时间"));
            }

            // By default days are added before months: with days=3 and months=1, three days are
            // added first and the month is added to that result.
            DateTime postExpire = preExpire.AddDays(days).AddMonths(months);
            
            // In natural-month mode the order is reversed: months are added by AddNaturalMonths
            // first, then days.
            if (byNaturalMonths)
            {
                postExpire = AddNaturalMonths(preExpire, months);
                postExpire = postExpire.AddDays(days);
            }

            postExpire = ToH235959(postExpire);

            MChargeRecord record = new MChargeRecord()
            {
                OperId = Context.OperId,
                CardNo = this.Card.CardNo,
                PayAmount = pay,
                PostExpire = postExpire,
                PreExpire = preExpire,
                Receivable = receivable,
                ChargeTime = DateTime.Now,
                Berth = this.Card.Berth,
            };


            // Column names match Park_MonthlyCharge; Preferential and GiftMonth are always written
            // as zero.
            dynamic param = new
            {
                CardNo = record.CardNo,
                ChargeType = chargeType,
                PayDateTime = record.ChargeTime,
                PayMonth = months,
                PayDay = days,
                Berth = record.Berth,
                PreExpiry = record.PreExpire,
                CurExpiry = record.PostExpire,
                Preferential = (short)0,
                Receivable = record.Receivable,
                Paicl = record.PayAmount,
                CurrencyID = 0,
                BankID = this.Context.PayType,
                PaymentType = this.Context.InvoicePayer,
                Charger = record.OperId,
                Remark = this.Context.Memo,
                GiftMonth = 0,
                ChargeWorkStationNo = this.Context.WorkstationNo,
                Source = this.Context.InvoiceType,
                PayType = this.Context.Source,
                BillSN = billSN,
                UploadStatus = uploadStatus,
                PayTypeName= CardFactory.GetPayTypeName((PayType)this.Context.PayType),

            };

            // The expiry update runs as its own call before the history insert.
            var sql = string.Format(SQL_TEMPLATE_UPDATE_EXPIRYDATE, postExpire, ((GMCard)this.Card).GroupId);
            this.Db.Excute(sql);

            sql = this.Db.BuildInsertSql(param, table: "Park_MonthlyCharge");
            // Appending SCOPE_IDENTITY returns the new row's identity in the same batch; SQL
            // Server returns it as a decimal, and a null result leaves FlowId at 0.
            sql += ";select SCOPE_IDENTITY()";

            var obj = this.Db.GetSingle<Decimal?>(sql);
            record.FlowId = !obj.HasValue ? 0 : (long)obj.Value;
            
            return record;
        }

        public override MChargeRecord ResetCharge()
        {
            DateTime postExpire = new DateTime(1970, 1, 1,0,0,0);
            postExpire = ToH235959(postExpire);

            MChargeRecord record = null;

            // Single quotes are doubled so the card number can sit inside a quoted SQL literal.
            var lastFirst = this.Db.Query(string.Format(MCharger.SQL_SELECT_LAST_FIRST, Card.CardNo.Replace("'", "''"))).FirstOrDefault();

            if (lastFirst == null)
            {
                throw new Exception(BasePage.T("不存在充值记录"));
            }

            int monthlyChargeId = lastFirst.MonthlyChargeID;

            // Fetches the charge recorded before the newest one, identified by the newest row's
            // MonthlyChargeID.
            var lastSecond = this.Db.Query(string.Format(MCharger.SQL_SELECT_LAST_SECOND, Card.CardNo.Replace("'", "''"), monthlyChargeId)).FirstOrDefault();

            if (lastSecond != null)
            {
                DateTime curExpiry = lastSecond.CurExpiry;

                postExpire = ToH235959(curExpiry);

                record = new MChargeRecord()
                {
                    OperId = Context.OperId,
                    CardNo = this.Card.CardNo,
                    PayAmount = lastSecond.Paicl,
                    PostExpire = postExpire,
                    PreExpire = lastSecond.PreExpiry,
                    Receivable = lastSecond.Receivable,
                    ChargeTime = lastSecond.PayDateTime,
                    FlowId = lastSecond.MonthlyChargeID,
                };
            }
            else
            {
                // With only one charge on record, the expiry goes back to what it was before that
                // charge.
                postExpire = lastFirst.PreExpiry;
                postExpire = ToH235959(postExpire);
            }

            var gmCard = (GMCard)this.Card;
            var sql = string.Format(SQL_TEMPLATE_UPDATE_EXPIRYDATE, postExpire, gmCard.GroupId);

            this.Db.Excute(sql);

            // The undone row is passed to SQL_MOVE_TO_ABNORMAL together with the operator who
            // reset it.
            sql = string.Format(SQL_MOVE_TO_ABNORMAL, lastFirst.MonthlyChargeID, Context.OperId);

            int ret = this.Db.Excute(sql);

            // Returns null when no earlier charge existed; otherwise the record describes the
            // earlier charge.
            return record;
        }

    }
}
