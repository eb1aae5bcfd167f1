/*
 * A payment confirmation message in three nested layers. ZenrerioConfirmPayResult holds data,
 * which carries a success flag, a request id and a params model with the bill details. The members
 * carry no explicit names, so they serialize under their lower-case property names, and @params
 * appears as params.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// 支付成功请求
    /// </summary>
    [DataContract]
    public class ZenrerioConfirmPayResult : ZenrerioRequest
    {
        private ConfirmPayResultData _data;
        [DataMember]
        public ConfirmPayResultData data
        {
            get => _data;
            set => _data = value;
        }
    }

    [DataContract]
    public class ConfirmPayResultData
    {
        private bool _success;
        private long _requestId;
        private ConfirmPayResultModel _params;
        [DataMember]
        public bool success
        {
            get => _success;
            set => _success = value;
        }
        [DataMember]
        public long requestId
        {
            get => _requestId;
            set => _requestId = value;
        }
        /// <summary>
        /// The @ prefix only lets the keyword params serve as a property name; the member name is
        /// still params.
        /// </summary>
        [DataMember]
        public ConfirmPayResultModel @params
        {
            get => _params;
            set => _params = value;
        }
    }

    [DataContract]
    public class ConfirmPayResultModel
    {
        private string _plateNo;
        private string _billID;
        private string _billTime;
        /// <summary>
        /// Amounts are ints in the smallest currency unit, so a shouldPay of 1500 means 15.00.
        /// </summary>
        private int _shouldPay;
        /// <summary>
        /// A value of 1 means the payment platform reported success but the asynchronous notice has
        /// not arrived, so only 2 counts as paid.
        /// </summary>
        private int _payStatus;
        private int _actualPay;
        /// <summary>
        /// dealTime and the other time fields are plain strings, so the caller must format them as
        /// yyyy-MM-dd HH:mm:ss.
        /// </summary>
        private string _dealTime;
        private string _orderCode;
        /// <summary>
        /// paidType gives the payment channel and payType gives offline (1) or online (2). Both
        /// ints are always serialized, so a paidType that was never assigned is read as code 0.
        /// </summary>
        private int _paidType;
        private int _payType;
        /// <summary>
        /// 是	车牌号，车牌+车牌颜色
        /// </summary>
        [DataMember]
        public string plateNo
        {
            get => _plateNo;
            set => _plateNo = value;
        }
        /// <summary>
        /// 是	停车订单ID
        /// </summary>
        [DataMember]
        public string billID
        {
            get => _billID;
            set => _billID = value;
        }
        /// <summary>
        /// 是	创建订单时间
        /// </summary>
        [DataMember]
        public string billTime
        {
            get => _billTime;
            set => _billTime = value;
        }
        /// <summary>
        /// 是	应缴费用（分）
        /// </summary>
        [DataMember]
        public int shouldPay
        {
            get => _shouldPay;
            set => _shouldPay = value;
        }
        /// <summary>
        /// 实缴费
        /// 0：未支付
        /// 1：支付平台支付成功，等待异步通知
        /// 2：支付成功
        /// </summary>
        [DataMember]
        public int payStatus
        {
            get => _payStatus;
            set => _payStatus = value;
        }
        /// <summary>
        /// 是	实缴费用金额，现金部分（分）
        /// </summary>
        [DataMember]
        public int actualPay
        {
            get => _actualPay;
            set => _actualPay = value;
        }
        /// <summary>
        /// 否	订单缴纳完成时间，yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember]
        public string dealTime
        {
            get => _dealTime;
            set => _dealTime = value;
        }
        /// <summary>
        /// 是	具备唯一性的第三方交易流水号。
        /// </summary>
        [DataMember]
        public string orderCode
        {
            get => _orderCode;
            set => _orderCode = value;
        }
        /// <summary>
        /// 结账方式：0：UPOP，1：支付宝2：微信，3：现金，4：银行转账，5：POS机
        /// </summary>
        [DataMember]
        public int paidType
        {
            get => _paidType;
            set => _paidType = value;
        }
        /// <summary>
        /// 订单缴费类型，1线下缴费，2线上缴费
        /// </summary>
        [DataMember]
        public int payType
        {
            get => _payType;
            set => _payType = value;
        }

    }
}
