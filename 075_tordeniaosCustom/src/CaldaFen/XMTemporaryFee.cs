using System.Security.Cryptography;

namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// Plain public fields with no serialization attributes, so field names double as whatever keys
    /// a name-based serializer emits.
    /// </summary>
    public class XMTemporaryFee
    {
        /// <summary>
        /// 停车费用单号
        /// </summary>
        public string ID = "";
        /// <summary>
        /// 无牌车场要使用卡号
        /// </summary>
        public string plate;
        /// <summary>
        /// 费用金额（元）
        /// </summary>
        public uint Ifee = 0;
        /// <summary>
        /// 费用产生时间戳（从1970开始）
        /// </summary>
        public ulong timestamp = 0;
        /// <summary>
        /// 应缴月租现金
        /// </summary>
        public uint Ipresent = 0;
        /// <summary>
        /// 停车时间（分钟）
        /// </summary>
        public uint Iduration = 0;
        /// <summary>
        /// 免费时间（分钟）
        /// </summary>
        public uint Ifree = 0;
        /// <summary>
        /// 月租减免
        /// </summary>
        public uint Imonthly = 0;
        /// <summary>
        /// 优惠减免（分钟）
        /// </summary>
        public uint Idiscount = 0;
        /// <summary>
        /// 实际支付费用（元）
        /// </summary>
        public uint Iactualfee = 0;
        /// <summary>
        /// The req-prefixed fields are doubles and a flag, separate from the uint amounts above, so
        /// fractional request values are not truncated into them.
        /// </summary>
        public double reqDdiscount = 0;
        public double reqDduration = 0;
        public bool reqIsDiscountTemporaryFee = false;
    }
}
