/*
 * Builds a query request with the message type fixed to bills.query and the institution field
 * fixed to QRPAYDEFAULT, whichever of the three constructors is used. All other fields are handed
 * to the base request.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 银商聚合扫码支付查询请求信息
    /// </summary>
    [DataContract]
    public class PosC2BQueryRequest : PosC2BRequest
    {
        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public PosC2BQueryRequest()
            : base()
        {
            // The base default constructor leaves every field null, so these two values are the
            // only ones populated until the caller assigns more.
            base.MsgType = "bills.query";
            base.InstMid = "QRPAYDEFAULT";
        }

        /// <summary>
        /// 带参数的构造函数
        /// </summary>
        public PosC2BQueryRequest(string msgSrc, DateTime requestTimestamp,
            string mid, string tid,
            string billNo, DateTime billDate)
            : base(msgSrc, "bills.query",
            requestTimestamp, mid, tid, "QRPAYDEFAULT",
            billNo, billDate)
        {
        }

        /// <summary>
        /// 带参数的构造函数（没有msgSrc）
        /// </summary>
        public PosC2BQueryRequest(DateTime requestTimestamp,
            string mid, string tid,
            string billNo, DateTime billDate)
            : base(null, "bills.query",
            requestTimestamp, mid, tid, "QRPAYDEFAULT",
            billNo, billDate)
        {
        }
        #endregion 构造函数
    }
}
