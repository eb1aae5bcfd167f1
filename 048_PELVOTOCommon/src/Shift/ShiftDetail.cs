using System;
using System.Collections.Generic;
using System.Linq;

namespace PELVOTO.Common.Shift
{
    /// <summary>
    /// 班次明细：仅包含支付模块
    /// </summary>
    public class ShiftDetail
    {
        /// <summary>
        /// 班次主记录
        /// </summary>
        private ShiftMaster master;

        /// <summary>
        /// 交班ID
        /// </summary>
        private long exchangeWorkID;
        public long ExchangeWorkID { get => exchangeWorkID; set => exchangeWorkID = value; }

        /// <summary>
        /// 入场总次数
        /// </summary>
        private int inCardCount;
        public int InCardCount { get => inCardCount; set => inCardCount = value; }

        /// <summary>
        /// 出场总次数
        /// </summary>
        private int outCardCount;
        public int OutCardCount { get => outCardCount; set => outCardCount = value; }

        /// <summary>
        /// 免费出场次数
        /// </summary>
        private int freeCardCount;
        public int FreeCardCount { get => freeCardCount; set => freeCardCount = value; }

        /// <summary>
        /// 应收金额
        /// </summary>
        private decimal receivable;
        public decimal Receivable { get => receivable; set => receivable = value; }

        /// <summary>
        /// 实收金额
        /// </summary>
        private decimal realable;
        public decimal Realable { get => realable; set => realable = value; }

        /// <summary>
        /// 免费金额
        /// </summary>
        private decimal freeCharge;
        public decimal FreeCharge { get => freeCharge; set => freeCharge = value; }

        /// <summary>
        /// 打折/减免
        /// </summary>
        private decimal consume;
        public decimal Consume { get => consume; set => consume = value; }

        private int cardType;
        /// <summary>
        /// 卡片类型
        /// </summary>
        public int CardType { get => cardType; set => cardType = value; }

        private decimal ptfYXAmount;
        /// <summary>
        /// AT001付停付金额
        /// </summary>
        public decimal PTFYXAmount { get => ptfYXAmount; set => ptfYXAmount = value; }

        private decimal ptfAlipayAmount;
        /// <summary>
        /// AT002:付停付支付宝
        /// </summary>
        public decimal PTFAlipayAmount { get => ptfAlipayAmount; set => ptfAlipayAmount = value; }

        private decimal cashPayAmount;
        /// <summary>
        /// 现金支付
        /// </summary>
        public decimal CashPayAmount { get => cashPayAmount; set => cashPayAmount = value; }

        private decimal totalReceivable;
        /// <summary>
        /// 合计应收款
        /// </summary>
        public decimal TotalReceivable { get => totalReceivable; set => totalReceivable = value; }

        private decimal totalConsume;
        /// <summary>
        /// 合计已收款
        /// </summary>
        public decimal TotalConsume { get => totalConsume; set => totalConsume = value; }

        private decimal scoreCardDiscountReality;
        /// <summary>
        /// 积分打折实际支出
        /// </summary>
        public decimal ScoreCardDiscountReality { get => scoreCardDiscountReality; set => scoreCardDiscountReality = value; }

        /// <summary>
        /// The parameterless constructor leaves master unset and all totals at zero.
        /// </summary>
        public ShiftDetail()
        {
        }

        /// <summary>
        /// 实例化一项明细记录
        /// </summary>
        /// <param name="master">父班次实例</param>
        /// <param name="records">明细行</param>
        public ShiftDetail(ShiftMaster master, IEnumerable<dynamic> records)
        {
            this.master = master;
            // A rejected set leaves this instance with zero totals and not attached to the master,
            // though master is still stored.
            if (this.Valid(records))
            {
                this.Parse(records);
                // The detail is added to its shift only after all totals are filled, so the master
                // never sees a half-parsed line.
                master.Add(this);
            }
        }

        /// <summary>
        /// 有效记录
        /// </summary>
        /// <param name="records">本班次累积明细</param>
        /// <returns></returns>
        private bool Valid(IEnumerable<dynamic> records)
        {
            // 3：非卡类出场；6：临时卡入场; 26：无码出场
            var FeeTypes = new int[] { 3, 6, 26 };
            foreach (dynamic rcd in records)
            {
                // The cast goes through the dynamic binder; a record without CardType, or one
                // whose value cannot convert to int, throws at run time instead of returning
                // false.
                if (!FeeTypes.Contains((int)rcd.CardType))
                {
                    // One record outside 3, 6 or 26 rejects the whole set, so no part of it is
                    // parsed or added to the shift.
                    return false;
                }
            }
            // An empty set passes, so an all-zero detail line is still added to the shift.
            return true;
        }

        /// <summary>
        /// 解析行记录，进行汇总型统计
        /// 行属性：
        /// 1.IOType：为1时计入入场次数，否则计入出场次数
        /// 2.CardCount
        /// 3.FreeCount
        /// 4.Amount
        /// 5.FreeCharge
        /// 6.CardType：3非卡出场，6临时卡入场，26无码出场
        /// 7.DiscountMoney
        /// 8.Aeceivable
        /// 9.CashPayAmount，现金出纳
        /// 10.PTFAlipayAmount，支付宝
        /// 11.PTFYXAmount，银联手机
        /// 12.ScoreDiscount
        /// </summary>
        /// <param name="records">明细行集合</param>
        private void Parse(IEnumerable<dynamic> records)
        {
            // 免费时长
            int freeTime = 0;

            // 应付款
            decimal receivable = 0;

            // 实收款
            decimal realable = 0;

            // 免费金额
            decimal freeCharge = 0;

            // AT002
            decimal PTFAlipayAmount = 0;

            // AT001
            decimal PTFYXAmount = 0;

            // 现金支付
            decimal CashPayAmount = 0;

            // 合计应收款
            decimal TotalReceivable = 0;

            // 合计已收款
            decimal TotalConsume = 0;

            // 积分打折实际支出
            decimal ScoreCardDiscountReality = 0;

            foreach (dynamic rcd in records)
            {
                if (rcd.IOType == 1)
                {
                    // The CardCount of every record with IOType 1 is summed into InCardCount.
                    this.InCardCount += Convert.ToInt32(rcd.CardCount);
                }
                else
                {
                    // Any IOType other than 1, including a missing or zero value, counts as an
                    // exit; its CardCount is summed into OutCardCount.
                    this.OutCardCount += Convert.ToInt32(rcd.CardCount);
                }
                // FreeCount values are summed into FreeCardCount, like the entry and exit counts
                // above.
                freeTime += rcd.FreeCount;
                // Amount due is what was paid plus what was waived, e.g. Amount 8 and FreeCharge 2
                // give 10 due and 8 paid.
                receivable += rcd.Amount + rcd.FreeCharge;
                realable += rcd.Amount;
                freeCharge += rcd.FreeCharge;
                PTFAlipayAmount += rcd.PTFAlipayAmount;
                PTFYXAmount += rcd.PTFYXAmount;
                CashPayAmount += rcd.CashPayAmount;
                // 合计应收款
                TotalReceivable += rcd.Aeceivable;
                // 合计已收款
                TotalConsume += rcd.DiscountMoney;
                // 积分打折实际支出
                ScoreCardDiscountReality += rcd.ScoreDiscount;

                // CardType ends as the last record's type, so a mixed set of 3, 6 and 26 reports
                // only one of them.
                this.CardType = rcd.CardType;
            }

            // The remaining totals are summed in locals and copied here only after the loop; a
            // record that throws mid-loop leaves those totals on this instance at zero.
            this.FreeCardCount = freeTime;
            this.Receivable = receivable;
            this.Realable = realable;
            this.FreeCharge = freeCharge;
            this.PTFAlipayAmount = PTFAlipayAmount;
            this.PTFYXAmount = PTFYXAmount;
            this.CashPayAmount = CashPayAmount;
            this.TotalReceivable = TotalReceivable;
            this.TotalConsume = TotalConsume;
            this.ScoreCardDiscountReality = ScoreCardDiscountReality;
        }
    }
}
