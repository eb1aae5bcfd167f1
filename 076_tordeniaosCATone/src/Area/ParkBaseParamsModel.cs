/*
 * A serializable set of per-car-park settings: free and charging time units, the price rule,
 * business hours, and invoice and monthly-card limits. Every value is a plain field behind a
 * get/set property marked [DataMember], with no parsing or validation in this class. Several
 * settings that are numbers or yes/no flags by meaning are held as text, so whoever reads them
 * must convert them, and whoever writes them must format them.
 */
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// 停车场车场实施状态参数
    /// </summary>
    [DataContract]
    public class ParkBaseParamsModel : ResultData
    {
        /// <summary>
        /// The three minute and hour settings are ints that default to 0 when never set, so an
        /// unfilled object reads as zero free time and zero charge unit.
        /// </summary>
        private int freeLeaveMinutes;
        private int freeMinutes;
        private int hourCharged;
        private string parkPriceRule;
        private string businessHours;

        /// <summary>
        /// These settings are kept as raw strings, so no format is enforced on assignment; for
        /// example, "True" versus "true" for the month-only flag is left to whatever parses it.
        /// </summary>
        private string invoiceOnlyForCurrentMonth;
        private string einvoiceExpirationData;
        /// <summary>
        /// Plain ints default to 0, which the ranges documented below allow, but the setters accept
        /// negative values too, so the non-negative rule must be checked by callers.
        /// </summary>
        private int mcardExtensionMaxMonths;
        private int restrictDaysToMCardExpiration;
        /// <summary>
        /// The amount is text, so a value such as "500.00" keeps its two decimals exactly as
        /// supplied; any comparison with an order total needs a decimal parse first.
        /// </summary>
        private string maxEInvoinceOpenAmount;
        private string maxOrderQtyInEveryEInvoince;
        private string mcarChargeWithoutTempFee;


        /// <summary>
        /// 离场允许滞留时长，单位分钟。
        /// </summary>
        [DataMember]
        public int FreeLeaveMinutes
        {
            get { return freeLeaveMinutes; }
            set { freeLeaveMinutes = value; }
        }

        /// <summary>
        /// 免费停车时长。
        /// </summary>
        [DataMember]
        public int FreeMinutes
        {
            get { return freeMinutes; }
            set { freeMinutes = value; }
        }

        /// <summary>
        /// 收费单位时长。
        /// </summary>
        [DataMember]
        public int HourCharged
        {
            get { return hourCharged; }
            set { hourCharged = value; }
        }

        /// <summary>
        /// 车场收费规则。
        /// </summary>
        [DataMember]
        public string ParkPriceRule
        {
            get { return parkPriceRule; }
            set { parkPriceRule = value; }
        }

        /// <summary>
        /// 营业时间
        /// </summary>
        [DataMember]
        public string BusinessHours
        {
            get { return businessHours; }
            set { businessHours = value; }
        }



        /// <summary>
        /// 临停开具发票,仅本月
        ///TrueOrFalse(True、False)
        /// </summary>
        [DataMember]
        public string InvoiceOnlyForCurrentMonth
        {
            get { return invoiceOnlyForCurrentMonth; }
            set { invoiceOnlyForCurrentMonth = value; }
        }

        /// <summary>
        /// 电子发票-开票截止日期
        /// </summary>
        [DataMember]
        public string EinvoiceExpirationData
        {
            get { return einvoiceExpirationData; }
            set { einvoiceExpirationData = value; }
        }

        /// <summary>
        /// 月卡延期最大月数
        ///Int类型，非负
        ///大于等于0的整数，包括0
        /// </summary>
        [DataMember]
        public int MCardExtensionMaxMonths
        {
            get { return mcardExtensionMaxMonths; }
            set { mcardExtensionMaxMonths = value; }
        }

        /// <summary>
        /// 月卡到期前充值限制天数
        ///Int类型，非负
        ///大于等于0的整数，包括0
        /// </summary>
        [DataMember]
        public int RestrictDaysToMCardExpiration
        {
            get { return restrictDaysToMCardExpiration; }
            set { restrictDaysToMCardExpiration = value; }
        }

        /// <summary>
        /// 电子发票：开票最高金额
        ///Float，保持两位小数
        ///大于0的浮点数
        /// </summary>
        [DataMember]
        public string MaxEInvoinceOpenAmount
        {
            // Returns the stored text unchanged; an empty or null value is passed through and not
            // replaced with a default amount.
            get { return maxEInvoinceOpenAmount; }
            set { maxEInvoinceOpenAmount = value; }
        }

        /// <summary>
        /// 电子发票：每张电子发票最大可含订单数量
        ///int类型 正整数
        ///大于0的整数
        /// </summary>
        [DataMember]
        public string MaxOrderQtyInEveryEInvoince
        {
            // Declared as string although the documented range is a positive int, so a consumer
            // must parse it, and "0" or non-digits would only be rejected there.
            get { return maxOrderQtyInEveryEInvoince; }
            set { maxOrderQtyInEveryEInvoince = value; }
        }

        /// <summary>
        /// 月卡续费不收临时费
        /// </summary>
        [DataMember]
        public string MCarChargeWithoutTempFee
        {
            // Text flag with no documented value set here, so its accepted spellings are decided
            // by the code that reads it.
            get { return mcarChargeWithoutTempFee; }
            set { mcarChargeWithoutTempFee = value; }
        }

    }
}
