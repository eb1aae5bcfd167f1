/*
 * Holds the text shown on a printed ticket. Every value is a string, so formatting happens before
 * values arrive here and the printing side receives them as they are. The record-and-order
 * constructor fills part of the ticket from a Park_SelfchargeRecord and a Model_PayCostRocord. The
 * remaining text fields stay null, IsFoCoins stays false, and PrintType and Contype stay 0 until a
 * caller sets them.
 */
namespace TordeNia.Touch.Models
{
    /// <summary>
    /// 打印数像
    /// </summary>
    public class PrintClass
    {
        /// <summary>
        /// /卡号
        /// </summary>
        private string _CardNumber;

        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }
        /// <summary>
        /// /车牌号码
        /// </summary>
        private string _CarNumber;

        public string CarNumber
        {
            get { return _CarNumber; }
            set { _CarNumber = value; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        private string _StartTime;

        public string StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }
        /// <summary>
        /// 收费时间
        /// </summary>
        private string _ChargeTime;

        public string ChargeTime
        {
            get { return _ChargeTime; }
            set { _ChargeTime = value; }
        }
        /// <summary>
        /// 停车场收费
        /// </summary>
        private string _BrForPrice;

        public string BrForPrice
        {
            get { return _BrForPrice; }
            set { _BrForPrice = value; }
        }
        /// <summary>
        /// 商铺折扣
        /// </summary>
        private string _ShopPrice;

        public string ShopPrice
        {
            get { return _ShopPrice; }
            set { _ShopPrice = value; }
        }
        /// <summary>
        /// /会员折扣
        /// </summary>
        private string _MemberPrice;

        public string MemberPrice
        {
            get { return _MemberPrice; }
            set { _MemberPrice = value; }
        }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        private string _ReceiptsPrice;

        public string ReceiptsPrice
        {
            get { return _ReceiptsPrice; }
            set { _ReceiptsPrice = value; }
        }
        /// <summary>
        /// 优惠券
        /// </summary>
        private string _FoldPrice;

        public string FoldPrice
        {
            get { return _FoldPrice; }
            set { _FoldPrice = value; }
        }
        /// <summary>
        /// 应收款
        /// </summary>
        private string _ReceivablesPrice;

        public string ReceivablesPrice
        {
            get { return _ReceivablesPrice; }
            set { _ReceivablesPrice = value; }
        }

        /// <summary>
        /// 应收
        /// </summary>
        private string _ShouldPrice;

        public string ShouldPrice
        {
            get { return _ShouldPrice; }
            set { _ShouldPrice = value; }
        }
        /// <summary>
        /// 使用余额
        /// </summary>
        private string _RealPrice;
        public string RealPrice
        {
            get { return _RealPrice; }
            set { _RealPrice = value; }
        }
        /// <summary>
        /// 记录的唯一号码
        /// </summary>
        private string _OnlyNumber;
        public string OnlyNumber
        {
            get { return _OnlyNumber; }
            set { _OnlyNumber = value; }
        }
        /// <summary>
        /// 是否可以找零
        /// </summary>
        private bool _IsFoCoins;
        /// <summary>
        /// 提示显示
        /// </summary>
        private string _StrShowText;
        public string StrShowText
        {
            get { return _StrShowText; }
            set { _StrShowText = value; }
        }
        public bool IsFoCoins
        {
            get { return _IsFoCoins; }
            set { _IsFoCoins = value; }
        }

        // Written for the build: the cash page (118 SeparateCashPayment.TicketsAndCoinChange) makes its ticket from the payment row and the
        // order, and marks the print kind and the connection.
        public PrintClass() { }

        /// <summary>
        /// If either argument is null, the constructor throws NullReferenceException at the first
        /// member access on it. Dates use yyyy-MM-dd HH:mm:ss with a 24-hour clock. Amounts use the
        /// current culture's ToString, so 3.5 becomes 3,5 under a decimal-comma culture.
        /// </summary>
        public PrintClass(Park_SelfchargeRecord record, Model_PayCostRocord order)
        {
            CardNumber = record.CardNo;
            CarNumber = order.carno;
            StartTime = order.entertime.ToString("yyyy-MM-dd HH:mm:ss");
            ChargeTime = record.ChargeTime.ToString("yyyy-MM-dd HH:mm:ss");
            // The order's parkcost is the only order amount copied, and it goes to FoldPrice;
            // BrForPrice, ShopPrice, MemberPrice and ReceiptsPrice are left unset.
            FoldPrice = order.parkcost.ToString();
            // The three record amounts map in order: ActAmount to ReceivablesPrice, DipenseAmount
            // to ShouldPrice, and ActDispenseAmount to RealPrice.
            ReceivablesPrice = record.ActAmount.ToString();
            ShouldPrice = record.DipenseAmount.ToString();
            RealPrice = record.ActDispenseAmount.ToString();
            // OnlyNumber is set from the record's WorkStationNo, so tickets built here from
            // records of one workstation share the same OnlyNumber.
            OnlyNumber = record.WorkStationNo;
        }

        /// <summary>打印类型 (1 小票)</summary>
        public int PrintType { get; set; }

        /// <summary>连接类型</summary>
        public int Contype { get; set; }
    }
}
