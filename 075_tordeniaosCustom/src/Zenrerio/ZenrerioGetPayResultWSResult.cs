/*
 * Reply model for getPayResult. It extends ZenrerioWSResult, which takes the status and error
 * code, with the bill details: plate, bill id and time, amount due, payment status, amount paid,
 * payment time, order code and two payment-type codes.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioGetPayResultWSResult : ZenrerioWSResult
    {
        /// <summary>
        /// 省厅协商接口
        /// getPayResult接口返回模型
        /// </summary>

        public ZenrerioGetPayResultWSResult(): base()
        {
        }
        /// <summary>
        /// Passes the status and error code straight to the base result. All bill fields keep their
        /// defaults.
        /// </summary>
        public ZenrerioGetPayResultWSResult(string status, string errorCode)
            : base(status, errorCode)
        {
        }


        private string _plateNo;
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string plateNo
        {
            get { return _plateNo; }
            set { _plateNo = value; }
        }
        private string _billID;
        /// <summary>
        /// 票据id
        /// </summary>
        [DataMember(Name = "billID")]
        public string billID
        {
            get { return _billID; }
            set { _billID = value; }
        }
        private string _billTime;
        /// <summary>
        /// 票据时间
        /// </summary>
        [DataMember(Name = "billTime")]
        public string billTime
        {
            get { return _billTime; }
            set { _billTime = value; }
        }
        /// <summary>
        /// The amount due is an int, so a reply without this key deserializes to 0.
        /// </summary>
        private int _shouldPay;
        /// <summary>
        /// 应付金额
        /// </summary>
        [DataMember(Name = "shouldPay")]
        public int shouldPay
        {
            get { return _shouldPay; }
            set { _shouldPay = value; }
        }
        /// <summary>
        /// A reply without payStatus deserializes to 0, which is the same value as "unpaid". The
        /// two cases cannot be told apart from this field alone.
        /// </summary>
        private int _payStatus;
        /// <summary>
        /// 支付状态 （0:未支
        ///付/1:已支付/9:支付中）
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int payStatus
        {
            get { return _payStatus; }
            set { _payStatus = value; }
        }
        /// <summary>
        /// The amount paid also defaults to 0 when the key is absent, so a 0 here does not show
        /// whether the server sent the value.
        /// </summary>
        private int _actualPay;
        /// <summary>
        /// 实付金额
        /// </summary>
        [DataMember(Name = "actualPay")]
        public int actualPay
        {
            get { return _actualPay; }
            set { _actualPay = value; }
        }
        private string _dealTime;
        /// <summary>
        /// 支付时间
        /// </summary>
        [DataMember(Name = "dealTime")]
        public string dealTime
        {
            get { return _dealTime; }
            set { _dealTime = value; }
        }
        private string _orderCode;
        /// <summary>
        /// 业务订单号
        /// </summary>
        [DataMember(Name = "orderCode")]
        public string orderCode
        {
            get { return _orderCode; }
            set { _orderCode = value; }
        }
        /// <summary>
        /// paidType and payType are nullable, so a missing key stays null instead of turning into
        /// 0. This differs from the plain int fields above.
        /// </summary>
        private Nullable<int> _paidType;
        /// <summary>
        /// 收取费用类型
        /// </summary>
        [DataMember(Name = "paidType")]
        public Nullable<int> paidType
        {
            get { return _paidType; }
            set { _paidType = value; }
        }
        private Nullable<int> _payType;
        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember(Name = "payType")]
        public Nullable<int> payType
        {
            get { return _payType; }
            set { _payType = value; }
        }
    }
}
