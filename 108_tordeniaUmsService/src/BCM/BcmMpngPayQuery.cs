/*
 * Response contracts for a transaction query in the BCM namespace, nested three deep:
 * BcmMpngPayQueryResponse holds the signature and the rsp_biz_content object; that object holds
 * the business state, response code and message plus a head and a body; the body holds the
 * transaction details. All amounts and states are kept as strings as received, and nothing here
 * parses, checks or verifies them, the sign value included. A head of type MpngRspheadData can
 * appear both at the biz-content level and inside the body, under the same rsp_head key.
 */
using System;
using System.Web;
using System.Runtime.Serialization;


namespace tordenia.UmsService.BCM
{
    /// <summary>
    /// 交易明细查询返回
    /// </summary>
    [Serializable]
    [DataContract]
    public class BcmMpngPayQueryResponse
    {
        /// <summary>
        /// Top-level payload; when the rsp_biz_content key is missing this stays null, and reading
        /// BizState or RspBody through it would throw.
        /// </summary>
        private BcmMpngPayQueryResponseData rspBizContent;
        /// <summary>
        /// Signature carried next to the payload; this class only stores it.
        /// </summary>
        private string sign;

        /// <summary>
        /// 查询包文返回对象
        /// </summary>
        [DataMember(Name = "rsp_biz_content")]
        public BcmMpngPayQueryResponseData RspBizContent
        {
            get { return rspBizContent; }
            set { rspBizContent = value; }
        }

        /// <summary>
        /// 数据签名
        /// </summary>
        [DataMember(Name = "sign")]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
    }

    /// <summary>
    /// 查询返回包
    /// </summary>
    [DataContract]
    public class BcmMpngPayQueryResponseData
    {
        /// <summary>
        /// These three status strings belong to the response as a whole, while the
        /// transaction-level state fields sit in RspBody.
        /// </summary>
        private string bizState;
        private string rspCode;
        private string rspMsg;
        /// <summary>
        /// Body and head are separate objects, and either stays null if its key is absent from the
        /// received data.
        /// </summary>
        private MpngQueryRspBodyData rspBody;
        private MpngRspheadData rspHead;

        /// <summary>
        /// 应答结果
        /// </summary>
        [DataMember(Name = "biz_state")]
        public string BizState
        {
            get { return bizState; }
            set { bizState = value; }
        }

        /// <summary>
        /// 应答码
        /// </summary>
        [DataMember(Name = "rsp_code")]
        public string RspCode
        {
            get { return rspCode; }
            set { rspCode = value; }
        }

        /// <summary>
        /// 应答信息
        /// </summary>
        [DataMember(Name = "rsp_msg")]
        public string RspMsg
        {
            get { return rspMsg; }
            set { rspMsg = value; }
        }

        /// <summary>
        /// 响应体（具体报文的响应结果）
        /// </summary>
        [DataMember(Name = "rsp_body")]
        public MpngQueryRspBodyData RspBody
        {
            get { return rspBody; }
            set { rspBody = value; }
        }

        /// <summary>
        /// 响应头（报文头的响应结果）
        /// </summary>
        [DataMember(Name = "rsp_head")]
        public MpngRspheadData RspHead
        {
            get { return rspHead; }
            set { rspHead = value; }
        }
    }


    /// <summary>
    /// 交易信息查询通知响应对象
    /// 报文体
    /// 客户网站只查询二维码纯扫交易。
    /// </summary>
    [Serializable]
    [DataContract]
    public class MpngQueryRspBodyData
    {
        /// <summary>
        /// Amount fields such as total_amount, buyer_pay_amount and refunded_amt are strings, so
        /// any arithmetic on them, for example total minus refunded, needs parsing first.
        /// </summary>
        private string merMemo;
        private string trdDsctAmount;
        private string tranState;
        private string currency;
        private string buyerPayAmount;
        private string tranStateCode;
        private string tranStateMsg;
        private string payMerTranNo;
        private string totalAmount;
        private string refundedAmt;
        private string tranContent;
        private string payDsctAmount;
        /// <summary>
        /// order_status is kept as a raw string, so comparisons against its single-letter codes are
        /// case- and whitespace-sensitive.
        /// </summary>
        private string orderStatus;
        /// <summary>
        /// This head is separate from the one on BcmMpngPayQueryResponseData; both map to rsp_head
        /// within their own object, so which one is read depends on the level a caller looks at.
        /// </summary>
        private MpngRspheadData rspHead;

        /// <summary>
        /// 商家备注
        /// </summary>
        [DataMember(Name = "mer_memo")]
        public string MerMemo
        {
            get { return merMemo; }
            set { merMemo = value; }
        }

        /// <summary>
        /// 商家优惠金额
        /// </summary>
        [DataMember(Name = "trd_dsct_amount")]
        public string TrdDsctAmount
        {
            get { return trdDsctAmount; }
            set { trdDsctAmount = value; }
        }

        /// <summary>
        /// 交易状态
        /// </summary>
        [DataMember(Name = "tran_state")]
        public string TranState
        {
            // tran_state, tran_state_code and tran_state_msg are three independent fields; nothing
            // here keeps them consistent with each other or with order_status.
            get { return tranState; }
            set { tranState = value; }
        }

        /// <summary>
        /// 货币类型
        /// </summary>
        [DataMember(Name = "currency")]
        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        /// <summary>
        /// 买家实际支付金额
        /// </summary>
        [DataMember(Name = "buyer_pay_amount")]
        public string BuyerPayAmount
        {
            get { return buyerPayAmount; }
            set { buyerPayAmount = value; }
        }

        /// <summary>
        /// 交易结果码
        /// </summary>
        [DataMember(Name = "tran_state_code")]
        public string TranStateCode
        {
            get { return tranStateCode; }
            set { tranStateCode = value; }
        }

        /// <summary>
        /// 交易结果描述
        /// </summary>
        [DataMember(Name = "tran_state_msg")]
        public string TranStateMsg
        {
            get { return tranStateMsg; }
            set { tranStateMsg = value; }
        }

        /// <summary>
        /// 商家交易流水号
        /// </summary>
        [DataMember(Name = "pay_mer_tran_no")]
        public string PayMerTranNo
        {
            get { return payMerTranNo; }
            set { payMerTranNo = value; }
        }

        /// <summary>
        /// 交易总金额
        /// </summary>
        [DataMember(Name = "total_amount")]
        public string TotalAmount
        {
            get { return totalAmount; }
            set { totalAmount = value; }
        }

        /// <summary>
        /// 已退款金额
        /// </summary>
        [DataMember(Name = "refunded_amt")]
        public string RefundedAmt
        {
            get { return refundedAmt; }
            set { refundedAmt = value; }
        }

        /// <summary>
        /// 交易内容
        /// </summary>
        [DataMember(Name = "tran_content")]
        public string TranContent
        {
            get { return tranContent; }
            set { tranContent = value; }
        }

        /// <summary>
        /// 买家优惠金额
        /// </summary>
        [DataMember(Name = "pay_dsct_amount")]
        public string PayDsctAmount
        {
            get { return payDsctAmount; }
            set { payDsctAmount = value; }
        }

        /// <summary>
        /// 订单状态
        /// C：已完成。表示交易已成功结束
        /// D：掉单终态。若查询状态为此，
        /// 则请商户按照原交易流水号重
        /// 发消费或撤销交易。
        /// O：其它状态。则稍后查询。
        /// </summary>
        [DataMember(Name = "order_status")]
        public string OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }

        /// <summary>
        /// 响应报文头
        /// </summary>
        [DataMember(Name = "rsp_head")]
        public MpngRspheadData RspHead
        {
            get { return rspHead; }
            set { rspHead = value; }
        }
    }
}
