/*
 * Holds the data for a refund request in the C-scans-B flow. It adds refundAmount and refundDesc
 * to the fields of the PosC2BRequest base class. Every constructor fixes the message type
 * "bills.refund" and InstMid "QRPAYDEFAULT". The short constructor passes a null msgSrc to the
 * base. PosC2BTradeBusiness.Refund casts its request to this type, signs it if needed, and
 * serializes it under the DataMember names.
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 移动支付中国银联C扫查询API，请求参数类。移动支付系统根据商户传送的退款交易信息发起微信或者支付宝渠道退款。
    /// </summary>
    [DataContract]
    public class PosC2BRefundRequest : PosC2BRequest
    {
        /// <summary>
        /// 获取或设置退款金额。
        /// </summary>
        [DataMember(Name = "refundAmount")]
        public int RefundAmount { get; set; }

        /// <summary>
        /// 获取或设置退款描述。
        /// </summary>
        [DataMember(Name = "refundDesc")]
        public string RefundDesc { get; set; }

        /// <summary>
        /// 初始化 <see cref="PosC2BRefundRequest"/> 类的新实例。
        /// </summary>
        public PosC2BRefundRequest()
        {
            // The parameterless constructor cannot hand these values to the base constructor, so
            // it sets them through the properties. This keeps the message type the same whichever
            // constructor is used.
            this.MsgType = "bills.refund";
            this.InstMid = "QRPAYDEFAULT";
        }

        /// <summary>
        /// 初始化 <see cref="PosC2BRefundRequest"/> 类的新实例。
        /// </summary>
        /// <param name="msgSrc">消息来源标识.</param>
        /// <param name="requestTimestamp">请求时间.</param>
        /// <param name="mid">商户代码.</param>
        /// <param name="tid">终端号.</param>
        /// <param name="billNo">订单号.</param>
        /// <param name="billDate">订单日期.</param>
        public PosC2BRefundRequest(
            string msgSrc, DateTime requestTimestamp,
            string mid, string tid, string billNo,
            DateTime billDate)
            : base(msgSrc,
                "bills.refund", requestTimestamp,
                mid, tid, "QRPAYDEFAULT",
                billNo, billDate)
        {
        }

        /// <summary>
        /// 初始化 <see cref="PosC2BRefundRequest"/> 类的新实例。
        /// </summary>
        /// <param name="requestTimestamp">请求时间.</param>
        /// <param name="mid">商户代码.</param>
        /// <param name="tid">终端号.</param>
        /// <param name="billNo">订单号.</param>
        /// <param name="billDate">订单日期.</param>
        public PosC2BRefundRequest(DateTime requestTimestamp,
            string mid, string tid, string billNo,
            DateTime billDate)
            : base(null, "bills.refund", requestTimestamp,
                mid, tid, "QRPAYDEFAULT",
                billNo, billDate)
        {
        }
    }
}
