/*
 * Extends and rolls back the expiry date of a monthly parking card. Charge checks the requested
 * prior expiry and an optional limit on how far ahead expiry may go, then works out the new expiry
 * and sets it to 23:59:59. It writes that expiry to Park_CardInfo and inserts a Park_MonthlyCharge
 * row, whose identity becomes the returned record's FlowId. ResetCharge undoes the newest charge:
 * it restores the expiry from the charge before it and moves the newest row into
 * Park_MonthlyChargeAbnormal. Both rely on the Card, Context and Db set by the constructor.
 */
using PELVOTO.Recharge.Cards;
using TordeNia.Common.Data;
using System;
using System.Linq;
using PELVOTO.Entity;
using PELVOTO.BLL;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.Recharge.Chargers
{
    public class MCharger : MChargerBase
    {
        /// <summary>
        /// Charge and ResetCharge read all three base properties, so a charger built any other way
        /// has nothing to work on.
        /// </summary>
        public MCharger(MCard card, ChargeContext context, DbContext db)
        {
            base.Card = card;
            base.Context = context;
            base.Db = db;
        }

        /// <summary>
        /// 某个日期变为当天时间的最后时间，即23点59分59秒
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        protected DateTime ToH235959(DateTime dt)
        {
            // Seconds past 59 and milliseconds are dropped, and the result has
            // DateTimeKind.Unspecified whatever the kind of dt.
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
        }

        public override MChargeRecord Charge(int chargeType, DateTime preExpire, int days, int months, decimal receivable, decimal pay, decimal discount, string billSN = "", bool byNaturalMonths = false, int uploadStatus = 0)
        {
            // The caller supplies preExpire. It may equal or pass the card's current expiry but
            // never fall before it.
            if (Card.ExpireDate > preExpire)
            {
                throw new Exception("延期前的日期不能小于卡片当前过期时间");
            }
            // Days are added before months, so 2015-01-31 with days 1 and months 1 gives
            // 2015-02-01 and then 2015-03-01.
            DateTime postExpire = preExpire.AddDays(days).AddMonths(months);

            PELVOTO.Entity.Sys_InfoSet tyMaxExten_model = PELVOTO.BLL.Sys_InfoSet.Instance().GetModelByItemName("Parking", "MaxNaturalDaysForMonthCardExtension");
            if (tyMaxExten_model != null && !string.IsNullOrWhiteSpace(tyMaxExten_model.ItemValue))
            {
                if(tyMaxExten_model.ItemValue != "0")//0为禁用此项控制
                {
                    var tyTimeSpan = postExpire.Subtract(DateTime.Now);
                    // A setting that is not a whole number makes int.Parse throw here. With a
                    // setting of 400, a postExpire about 401 days from now fails, while 399.5 days
                    // passes.
                    if (tyTimeSpan.TotalDays > int.Parse(tyMaxExten_model.ItemValue))
                    {
                        throw new Exception(string.Format("月卡有效期不得大于当前{0}个自然日", tyMaxExten_model.ItemValue));
                    }
                }
            }

            //月卡在每月的最后一天延期其有效日期必须都是往后延1个月（以当月的最后一天为有效期，而非28日，29日，30日）
            {
                // If preExpire is the last day of its month and months are added, postExpire is
                // moved to the last day of its own month. For example, 2015-02-28 plus 1 month
                // gives 2015-03-28, which becomes 2015-03-31.
                DateTime tyLastDay = Convert.ToDateTime(preExpire.ToString("yyyy-MM-01 00:00:00"));
                tyLastDay = tyLastDay.AddMonths(1);
                tyLastDay = tyLastDay.AddDays(-1);
                int curMonthLastDay = tyLastDay.Day;
                int preDay = preExpire.Day;
                if (curMonthLastDay == preDay && months > 0)
                {
                    tyLastDay = Convert.ToDateTime(postExpire.ToString("yyyy-MM-01 00:00:00"));
                    tyLastDay = tyLastDay.AddMonths(1);
                    postExpire = tyLastDay.AddDays(-1);
                }
            }
            // This branch discards the result above and adds months first, then days.
            // AddNaturalMonths does its own month-end handling: 2015-01-31 with months 1 and days
            // 1 gives 2015-02-28, then 2015-03-01.
            if (byNaturalMonths)
            {
                DateTime tyTmp = this.AddNaturalMonths(preExpire, months);
                postExpire = tyTmp.AddDays(days);
            }
            postExpire = this.ToH235959(postExpire);
            MChargeRecord record = new MChargeRecord
            {
                OperId = Context.OperId,
                CardNo = Card.CardNo,
                PayAmount = pay,
                PostExpire = postExpire,
                PreExpire = preExpire,
                Receivable = receivable,
                ChargeTime = DateTime.Now
            };
            {
                #region update card
                dynamic obj = new
                {
                    CardNo = record.CardNo,
                    CurExpiry = postExpire
                };
                // The card row is updated before the history row is inserted, matching it on
                // CardNo.
                Db.Update(obj, new[] { "CardNo" }, table: "Park_CardInfo");
                #endregion
            }
            #region save record

            // Column names differ from the record's: Paicl holds the paid amount, Source takes
            // Context.InvoiceType and PayType takes Context.Source. Preferential, GiftMonth,
            // CurrencyID and CurBasementExpiry are always zero.
            dynamic tyChargeRecord = new
            {
                CardNo = record.CardNo,
                ChargeType = chargeType,
                PayDateTime = record.ChargeTime,
                PayMonth = months,
                PayDay = days,
                PreExpiry = record.PreExpire,
                CurExpiry = record.PostExpire,
                Preferential = (short)0,
                Receivable = record.Receivable,
                Paicl = record.PayAmount,
                CurrencyID = 0,
                BankID = Context.PayType,
                PaymentType = Context.InvoicePayer,
                Charger = record.OperId,
                Remark = Context.Memo,
                GiftMonth = 0,
                CurBasementExpiry = 0,
                ChargeWorkStationNo = Context.WorkstationNo,
                Source = Context.InvoiceType,
                PayType = Context.Source,
                BillSN = billSN,
                UploadStatus = uploadStatus,
                PayTypeName = CardFactory.GetPayTypeName((PayType)Context.PayType)
            };
            string sql = Db.BuildInsertSql(tyChargeRecord, table: "Park_MonthlyCharge");
            // SCOPE_IDENTITY in the same batch returns the identity created by this insert.
            sql += ";select SCOPE_IDENTITY()";
            decimal? tyRecID = Db.GetSingle<decimal?>(sql);
            // A null result leaves FlowId at 0. Otherwise the decimal identity is cast to long.
            record.FlowId = tyRecID is decimal ? (long)tyRecID : 0;
            #endregion
            return record;
        }

        /// <summary>
        /// Fetches the newest charge for the card, the one with the highest MonthlyChargeID.
        /// Placeholder {0} must already have its quotes doubled.
        /// </summary>
        protected static readonly string SQL_SELECT_LAST_FIRST = @"select MonthlyChargeID,CardNo,ChargeType,PayDateTime,PayMonth
                    ,CurExpiry,Preferential,Receivable,Paicl,PreExpiry
                    ,CurrencyID,BankID,PaymentType,Account,Payer
                    ,Charger,GiftMonth,CurBasementExpiry,PrvBasementExpiry,ChargeWorkStationNo
                    ,Invoice,HasSend,PayDay,Berth,Source,PayType,Remark
                From Park_MonthlyCharge
               Where CardNo='{0}'
                 And MonthlyChargeID in (select MAX(MonthlyChargeID) from Park_MonthlyCharge where CardNo='{0}')";

        /// <summary>
        /// Fetches the newest charge other than the one with id {1}, which is the charge just
        /// before the newest.
        /// </summary>
        protected static readonly string SQL_SELECT_LAST_SECOND = @"select MonthlyChargeID,CardNo,ChargeType,PayDateTime,PayMonth
                    ,CurExpiry,Preferential,Receivable,Paicl,PreExpiry
                    ,CurrencyID,BankID,PaymentType,Account,Payer
                    ,Charger,GiftMonth,CurBasementExpiry,PrvBasementExpiry,ChargeWorkStationNo
                    ,Invoice,HasSend,PayDay,Berth,Source,PayType,Remark
                From Park_MonthlyCharge
               Where CardNo='{0}'
                 And MonthlyChargeID in (select MAX(MonthlyChargeID) from Park_MonthlyCharge where CardNo='{0}' and MonthlyChargeID<>{1})";

        /// <summary>
        /// Copies the row into the abnormal table with AbnormalType 1, the server's current time
        /// and operator {1}, and then deletes it from Park_MonthlyCharge in the same batch.
        /// </summary>
        protected static readonly string SQL_MOVE_TO_ABNORMAL = @"insert into Park_MonthlyChargeAbnormal(MonthlyChargeID,CardNo,ChargeType,PayDateTime,PayMonth
                    ,CurExpiry,Preferential,Receivable,Paicl,PreExpiry
                    ,CurrencyID,BankID,PaymentType,Account,Payer
                    ,Charger,GiftMonth,CurBasementExpiry,PrvBasementExpiry,ChargeWorkStationNo
                    ,Invoice,HasSend,PayDay,Berth,Source,PayType,Remark
                    ,AbnormalType,AbnormalOccurTime,AbnormalOpUserID)
               select MonthlyChargeID,CardNo,ChargeType,PayDateTime,PayMonth
                    ,CurExpiry,Preferential,Receivable,Paicl,PreExpiry
                    ,CurrencyID,BankID,PaymentType,Account,Payer
                    ,Charger,GiftMonth,CurBasementExpiry,PrvBasementExpiry,ChargeWorkStationNo
                    ,Invoice,HasSend,PayDay,Berth,Source,PayType,Remark
	                ,1,GETDATE(),{1} 
                From Park_MonthlyCharge
               Where MonthlyChargeID={0};
         delete from Park_MonthlyCharge
               Where MonthlyChargeID={0};";

        /// <summary>
        /// Rolls back the newest charge for the card. It throws when the card has no charges. It
        /// returns a record built from the charge before the newest, or null when the newest was
        /// the only one.
        /// </summary>
        public override MChargeRecord ResetCharge()
        {
            DateTime postExpire = new DateTime(1970, 1, 1);
            postExpire = ToH235959(postExpire);
            MChargeRecord re = null;
            // Single quotes are doubled because the card number is placed inside quoted literals
            // in the SQL templates.
            string cardNo = (Card.CardNo ?? string.Empty).Replace("'", "''");
            var first = Db.Query(string.Format(SQL_SELECT_LAST_FIRST, cardNo)).FirstOrDefault();
            if (first == null)
            {
                throw new Exception(BasePage.T("不存在充值记录"));
            }
            int id = first.MonthlyChargeID;
            var second = Db.Query(string.Format(SQL_SELECT_LAST_SECOND, cardNo, id)).FirstOrDefault();
            if (second != null)
            {
                //卡片的过期时间只能根据上一条记录的过期时间来设置
                postExpire = second.CurExpiry;
                postExpire = ToH235959(postExpire);
                re = new MChargeRecord();
                re.OperId = Context.OperId;
                re.CardNo = Card.CardNo;
                re.PayAmount = second.Paicl;
                re.PostExpire = postExpire;
                re.PreExpire = second.PreExpiry;
                re.Receivable = second.Receivable;
                re.ChargeTime = second.PayDateTime;
                re.FlowId = second.MonthlyChargeID;
            }
            else
            {
                // With a single charge, expiry returns to the value it had before that charge.
                postExpire = first.PreExpiry;
                postExpire = ToH235959(postExpire);
            }

            #region update card
            dynamic obj = new
            {
                CardNo = Card.CardNo,
                CurExpiry = postExpire
            };
            Db.Update(obj, new[] { "CardNo" }, table: "Park_CardInfo");
            #endregion

            #region move record to abnormal table
            // The move runs only after the card row is updated, and its row count is not checked.
            string sql = string.Format(SQL_MOVE_TO_ABNORMAL, id, Context.OperId);
            int ret = Db.Excute(sql);
            #endregion

            return re;
        }

        /// <summary>
        /// 添加月数，特「自然月」概念，如2015-02-17（日）后添加一个月则是2015-03-17（日），添加一天则是2015-03-18（日)
        /// </summary>
        /// <param name="sDate"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected DateTime AddNaturalMonths(DateTime sDate, int num)
        {
            // The result keeps sDate's date part only, so the time of day is lost. startMonth +
            // num must stay at least 1, or the DateTime constructor throws.
            int startYear = sDate.Year;
            int startMonth = sDate.Month;
            int startDay = sDate.Day;

            DateTime tyTmp = new DateTime(startYear, startMonth, 1);
            tyTmp = tyTmp.AddMonths(1);
            DateTime startMonthLastday = tyTmp.AddDays(-1);

            int endYear = startYear;
            int endMonth = startMonth + num;
            int endDay = startDay;
            // Moves the year forward when the month overflows. For example, 2015-11 plus 3 gives
            // month 14, which becomes 2016-02.
            while (endMonth > 12)
            {
                endYear += 1;
                endMonth -= 12;
            }
            tyTmp = new DateTime(endYear, endMonth, 1);
            DateTime endTime = tyTmp.AddDays(endDay - 1);
            // A day missing from the target month walks back to that month's last day. 2015-01-30
            // plus 1 first lands on 2015-03-02, then steps back to 2015-02-28.
            while (endTime.Month != endMonth)
            {
                endTime = endTime.AddDays(-1);
            }

            // A start on its month's last day always ends on the target month's last day.
            // 2015-02-28 plus 1 gives 2015-03-31, not 2015-03-28.
            if (startMonthLastday.Day == startDay)
            {
                tyTmp = new DateTime(endYear, endMonth, 1);
                tyTmp = tyTmp.AddMonths(1);
                endTime = tyTmp.AddDays(-1);
            }
            return endTime;
        }

    }
}
