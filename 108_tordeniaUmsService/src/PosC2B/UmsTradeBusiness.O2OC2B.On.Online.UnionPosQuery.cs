/*
 * Holds the refund answer for the C-scan-B flow: a data contract that adds seven string fields to
 * PosC2BResponse, each exposed through a property whose DataMember name sets its serialized key.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using tordenia.Util;

namespace tordenia.UmsService.PosC2B
{
    #region 交易退款

    /// <summary>
    /// 交易退款应答类
    /// </summary>
    [DataContract]
    public class PosC2BRefundResponse : PosC2BResponse
    {
        /// <summary>
        /// Leaves every field null; values arrive only through the property setters.
        /// </summary>
        public PosC2BRefundResponse()
        {
        }

        /// <summary>
        /// All fields are plain strings with no checks, so statuses and order numbers are stored as
        /// text and nothing here parses or validates them.
        /// </summary>
        private string _billQRCode;
        private string _billStatus;
        private string _merOrderId;
        private string _refundOrderId;
        private string _refundTargetOrderId;
        /// <summary>
        /// The refund time is text too, so whatever date format is set passes through unchanged.
        /// </summary>
        private string _refundPayTime;
        private string _refundStatus;

        /// <summary>
        /// 账单二维码
        /// </summary>
        [DataMember(Name = "billQRCode")]
        public string BillQRCode { get { return _billQRCode; } set { _billQRCode = value; } }

        /// <summary>
        /// 账单状态
        /// </summary>
        [DataMember(Name = "billStatus")]
        public string BillStatus { get { return _billStatus; } set { _billStatus = value; } }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "merOrderId")]
        public string MerOrderId { get { return _merOrderId; } set { _merOrderId = value; } }

        /// <summary>
        /// 退款订单请求数据
        /// </summary>
        [DataMember(Name = "refundOrderId")]
        public string RefundOrderId { get { return _refundOrderId; } set { _refundOrderId = value; } }

        /// <summary>
        /// 退款目标订单请求数据
        /// </summary>
        [DataMember(Name = "refundTargetOrderId")]
        public string RefundTargetOrderId { get { return _refundTargetOrderId; } set { _refundTargetOrderId = value; } }

        /// <summary>
        /// 退款交易时间
        /// </summary>
        [DataMember(Name = "refundPayTime")]
        public string RefundPayTime { get { return _refundPayTime; } set { _refundPayTime = value; } }

        /// <summary>
        /// 退款状态
        /// </summary>
        [DataMember(Name = "refundStatus")]
        public string RefundStatus { get { return _refundStatus; } set { _refundStatus = value; } }

    }

    #endregion

}
