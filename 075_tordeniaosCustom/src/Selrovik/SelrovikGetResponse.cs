using System;

namespace tordenia.os.Custom.Selrovik
{
    /// <summary>
    /// 交付HIS(Get返回参数)
    /// </summary>
    public class SelrovikGetResponse
    {
        /// <summary>
        /// 结果码 007001:HIS返回停车缴费异常，请联系医院管理人员 007002:已支付 007003:未支付
        /// </summary>
        public string ResultCode { get; set; }

        /// <summary>
        /// The result code above selects the case; charge flag and time are only meaningful when
        /// the code reports a payment.
        /// </summary>
        public string ResultAttach { get; set; }

        /// <summary>
        /// 缴费状态 0:未支付，1: 已支付
        /// </summary>
        public int ChargeFlag { get; set; }

        /// <summary>
        /// 缴费时间
        /// </summary>
        public DateTime ChargeTime { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelrovikGetResponse(string resultCode, string resultAttach, int chargeFlag, DateTime chargeTime)
        {
            this.ResultCode = resultCode;
            this.ResultAttach = resultAttach;
            // Stored without checking that it is 0 or 1.
            this.ChargeFlag = chargeFlag;
            this.ChargeTime = chargeTime;
        }
    }
}
