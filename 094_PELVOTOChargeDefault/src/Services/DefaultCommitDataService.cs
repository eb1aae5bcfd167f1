/*
 * Writes the results of a charge commit to the database through the hooks of
 * CommitDataServiceBase. The transaction calls run on one DbContext that is taken once and held
 * for the service's lifetime. Each write method instead asks the ConnectionManager for a context
 * of its own. Discounts are logged by a provider chosen per category, and a stored-value card
 * payment adds a consumption row to Park_Recharge and upserts the card's balance. Repeated charges
 * go to Park_RepeatCharge, and the in/out detail row is updated by its AutoId.
 */
using PELVOTO.Charge.Cards;
using PELVOTO.Charge.Services;
using TordeNia.Common.Data;
using System;
using System.Linq;
using PELVOTO.Charge.Discount;
using PELVOTO.Charge.Default.Discount;
using System.Dynamic;
using TordeNia.Common;

namespace PELVOTO.Charge.Default.Services
{
    public class DefaultCommitDataService : CommitDataServiceBase, IDisposable
    {
        /// <summary>
        /// T-SQL MERGE that upserts one balance row keyed on CardNo. Placeholder {0} is the card
        /// number and {2} the balance time, both inside quotes, while {1} is the balance as a bare
        /// number, so the text is built with string.Format.
        /// </summary>
        const string SQL_TEMPLATE_UPDATE_SCARD_BALANCE = @"merge into Park_RechargeBalance as TGT
              using (select '{0}' as CardNo,{1} as Balance,'{2}' as BalanceDateTime) as SRC
	            on TGT.CardNo=SRC.CardNo
              when matched then
	            update set 
		            TGT.Balance=SRC.Balance,
		            TGT.BalanceDateTime=SRC.BalanceDateTime
              when not matched then
	            insert (CardNo,Balance,BalanceDateTime)
		            values(SRC.CardNo,SRC.Balance,SRC.BalanceDateTime);";


        protected ConnectionManager CM;
        /// <summary>
        /// Taken once in the constructor and used only by BeginTrans, Commit and Rollback; the
        /// write methods below call CM.GetDbContext() again rather than use this field.
        /// </summary>
        protected DbContext DbContext;

        public DefaultCommitDataService(ConnectionManager cm)
        {
            CM = cm;
            DbContext = cm.GetDbContext();
        }

        protected override DateTime CommitTime
        {
            get
            {
                //获取数据库最新事件
                var db = CM.GetDbContext();
                // The commit time comes from the database server's clock through getdate(), not
                // from the local machine.
                return db.GetSingle<DateTime>("select getdate()");
            }
        }
        protected override void BeginTrans()
        {
            DbContext.BeginTransaction();
        }
        protected override void Commit()
        {
            DbContext.Commit();
        }
        protected override void Rollback()
        {
            DbContext.Rollback();
        }

        public override void LogDiscounts()
        {
            var discounts = CommitResult.CalcResult.DiscountDetails;
            // An empty list returns before any provider is created.
            if (discounts.Count() == 0) return;
            IDiscountProvider discountProvider;

            foreach (DiscountRecord discount in discounts)
            {
                //根据折扣类型获取对应的折扣服务提供者
                discountProvider = GetDiscountProvider(discount.Category);
                // A category with no provider throws, and the message carries that record's
                // discount amount; records earlier in the loop have already been logged by then.
                if (discountProvider != null)
                    discountProvider.Log(discount, CommitResult);
                else
                    throw new Exception(string.Format("折扣记录保存出现异常:应折{0}", discount.Discount));
            }

        }

        /// <summary>
        /// Builds a new provider on every call, each sharing CM; any category not listed here gives
        /// null.
        /// </summary>
        private IDiscountProvider GetDiscountProvider(DiscountCategory category)
        {
            switch (category)
            {
                case DiscountCategory.Device:
                    return new DeviceDiscountProvider(CM);

                case DiscountCategory.VIP:
                    return new VIPDiscountProvider(CM);

                case DiscountCategory.Receipt:
                    return new ReceiptDiscountProvider(CM);

                case DiscountCategory.Coupon:
                    return new CouponDiscountProvider(CM);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Does nothing unless a card is present, the card is IStorable and the pay type is
        /// Storage.
        /// </summary>
        public override void LogDeducted()
        {
            //如果车补卡不为空，对车补卡进行扣费
            if (Context.IOContext.Card != null)
            {
                //卡存在,并且是储蓄卡
                //DeductMoney可能是负数，如果公交卡的储值金额不够抵扣，则数值上等于卡上余额，符号为负数
                if (Context.IOContext.Card is IStorable
                    && (Context.Parameters as CommitParameters).PayType == PayType.Storage)
                {
                    //更新金额
                    var db = CM.GetDbContext();
                    dynamic data = new ExpandoObject();

                    data.CardNo = Context.IOContext.CardNo;
                    data.BuildDateTime = this.CommitResult.CommitTime;
                    // Consumption amounts are stored as negatives. For example, TotalAmount 12,
                    // PayAmount 10 and balance 50 give BuildMoney -12, ActualMoney -10,
                    // BeforeMoney 50 and AfterMoney 40.
                    data.BuildMoney = -this.CommitResult.CalcResult.TotalAmount;
                    data.PresentMoney = 0;
                    data.ActualMoney = -this.Parameters.PayAmount;
                    // The balance before payment is read from the in-memory card object, not from
                    // the database.
                    var beforemoney = ((IStorable)Context.IOContext.Card).Balance;
                    data.BeforeMoney = beforemoney;
                    data.AfterMoney = beforemoney - this.Parameters.PayAmount;
                    data.Charger = this.Parameters.OperId;//收费员ID
                    data.ChargeWorkStationNo = this.Parameters.Source; //收费工作站
                    data.RechargeMemo = "";
                    data.BuildType = StorableActionType.消费;

                    db.Insert(data, table: "Park_Recharge");

                    //更新卡上余额
                    dynamic balance = new ExpandoObject();
                    balance.CardNo = Context.IOContext.CardNo;
                    balance.Balance = beforemoney - this.Parameters.PayAmount;
                    balance.BalanceDatetime = this.CommitResult.CommitTime;

                    // The card number has its single quotes doubled and a null becomes empty,
                    // because the value is inlined into the MERGE text.
                    string sql = string.Format(SQL_TEMPLATE_UPDATE_SCARD_BALANCE
                                    , ((string)balance.CardNo ?? string.Empty).Replace("'", "''")
                                    , balance.Balance
                                    , balance.BalanceDatetime);

                    db.Excute(sql);
                }
            }
        }


        public override void LogRepeatCharge()
        {
            // Writes a row only when the calculation flagged the charge as repeated.
            if (CommitResult.CalcResult.IsRepeated)
            {
                // Requires the current IO record to be a DefaultIORecord whose Current is a
                // DefaultPayRecord; otherwise these as-casts give null and the field reads below
                // fail.
                var currentIO = base.Context.IOContext.Current as DefaultIORecord;
                var payRecord = currentIO.Current as DefaultPayRecord;

                dynamic data = new ExpandoObject();
                data.CardNo = Context.IOContext.CardNo;
                data.ParentID = Context.IOContext.GroupId;
                data.ChargeDateTime = payRecord.PayDateTime;
                data.ChargeWorkStationNo = payRecord.ChargeWorkstationNo;
                data.Source = payRecord.Source;
                data.SourceType = (int)payRecord.SourceType;
                data.CardInId = Context.IOContext.Current.Id;
                data.ChargeInDateTime = payRecord.CalcBeginTime;
                data.ChargeOutDateTime = payRecord.CalcEndTime;
                // Minutes are stored as a fractional double, unlike the whole minutes in UpdateIO.
                data.ChargeTime = payRecord.PayParkSpan.TotalMinutes;
                data.Charge = payRecord.Charge;
                data.Amount = payRecord.PayAmount;
                data.DiscountParktime = payRecord.DiscountParkTimeSpan.TotalMinutes;
                data.DiscountMoney = payRecord.Discount;
                data.Discount = payRecord.TotalDiscount;
                data.Charger = payRecord.ChargerId; //描述:收费员工号,如果是系统自动处理则为-1
                data.PayType = (short)payRecord.PayType;//描述:支付类型:现金支付,记账签购,刷卡支付
                data.Aeceivable = payRecord.ChargePreDiscount; //应收金额
                data.AreaID = Context.IOContext.Current.AreaId;//收费区间ID

                var db = CM.GetDbContext();
                db.Insert(data, table: "Park_RepeatCharge");
            }
        }

        public override void UpdateIO()
        {
            var calcResult = CommitResult.CalcResult;
            dynamic data = new ExpandoObject();
            data.AutoId = Context.IOContext.Current.Id;
            // Truncated to whole minutes, so a span of 90.7 minutes is stored as 90.
            data.ChargeTime = (int)(calcResult.CalcEndTime- calcResult.CalcBeginTime).TotalMinutes; //计费时长
            data.PresentTime = calcResult.DiscountTimeSpan;
            data.Charge = calcResult.TotalAmount; //金额
            data.Amount = Parameters.PayAmount;//实收金额
            data.Source = Context.Parameters.Source;
            data.SourceType = (int)Parameters.SourceType;
            data.StDateTime = calcResult.CalcBeginTime;//计费开始时间
            data.EndDateTime = calcResult.CalcEndTime;//计费结束时间
            data.Charger = Parameters.OperId;
            data.ChargeDateTime = Parameters.CalcEndTime;//记费结束时间
            data.ChargeWorkStationNo = Parameters.Source;
            data.PayType = (short)Parameters.PayType; //支付类型:现金支付,记账签购,刷卡支付
            data.DiscountParktime = calcResult.DiscountTimeSpan; //享受优惠停车时间
            // VIP discounts are left out of this sum. For example, Device 3 plus VIP 2 stores 3.
            data.DiscountMoney = calcResult.DiscountDetails.Where(i => i.Category != DiscountCategory.VIP).Sum(i => i.Discount); //享受优惠金额
            data.Discount = calcResult.DiscountAmount;  //器械优惠金金额 (设备优惠＋ctomer存的类型优惠）
            data.Aeceivable = calcResult.Amount;  //现金额 (原记费信息表的Aeceivable改名为  Amount更符合语义需要)

            var db = CM.GetDbContext();
            // AutoId is the key column, so only the detail row with the current IO record's Id is
            // changed.
            db.Update(data, new string[] { "AutoId" }, table: "Park_InOutDataDetail");
        }

        /// <summary>
        /// Disposes the held context before the connection manager, and nulls each one so that a
        /// second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (DbContext != null) { DbContext.Dispose(); DbContext = null; }
            if (CM != null) { CM.Dispose(); CM = null; }
        }
    }
}
