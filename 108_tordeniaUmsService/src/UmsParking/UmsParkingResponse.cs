/*
 * Parking service responses: a base carrying the result code and description, and a payment query
 * reply that nests order data. UmsParkingResponse maps "resultCode" and "description" onto ErrCode
 * and ErrMsg. Its KnownType attributes let DataContract serialization resolve the listed
 * subclasses where the base type is declared, while XmlInclude registers only two of them for
 * XmlSerializer. UmsParkingPayQueryResponse adds Data, which holds order identifiers, amount,
 * date, status, a reserved block, and an ExtraInfo block of settlement and trace details.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 基础响应体
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(UmsParkingPayPreQueryResponse))]
    [XmlInclude(typeof(UmsParkingRefundResponse))]
    [KnownType(typeof(UmsParkingRealtimeStatusQueryResponse))]
    [KnownType(typeof(UmsParkingPayPreQueryResponse))]
    [KnownType(typeof(UmsParkingPayResponse))]
    [KnownType(typeof(UmsParkingInResponse))]
    [KnownType(typeof(UmsParkingOutResponse))]
    [KnownType(typeof(UmsParkingRefundQueryResponse))]
    [KnownType(typeof(UmsParkingRefundResponse))]
    [DataContract]
    public class UmsParkingResponse
    {

        /// <summary>
        /// Sent as "resultCode"; because it is an int, a reply that omits the key leaves 0 here.
        /// </summary>
        private int errCode;
        [DataMember(Name = "resultCode")]
        public int ErrCode
        {
            get { return errCode; }
            set { errCode = value; }
        }
        /// <summary>
        /// Sent as "description" despite the property name.
        /// </summary>
        private string errMsg;
        [DataMember(Name = "description")]
        public string ErrMsg
        {
            get { return errMsg; }
            set { errMsg = value; }
        }

        public UmsParkingResponse()
        {
        }

        /// <summary>
        /// Sets only the code and message, for building a reply with no payload.
        /// </summary>
        public UmsParkingResponse(int errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }

    /// <summary>
    /// 缴费查询
    /// </summary>
    [DataContract]
    [Serializable]
    public class UmsParkingPayQueryResponse : UmsParkingResponse
    {
        /// <summary>
        /// 订单数据
        /// </summary>
        private UmsParkingPayQueryResponseData data;
        /// <summary>
        /// Stays null when the reply has no "data" key, so callers must check it before reading its
        /// members.
        /// </summary>
        [DataMember(Name = "data")]
        public UmsParkingPayQueryResponseData Data
        {
            get { return data; }
            set { data = value; }
        }
    }

    /// <summary>
    /// 订单数据
    /// </summary>
    [DataContract]
    [Serializable]
    public class UmsParkingPayQueryResponseData
    {

        /// <summary>
        /// 云闪付的订单ID
        /// </summary>
        private string outTradeNo;
        /// <summary>
        /// Sent as "orderId" even though the property is named OutTradeNo.
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        /// <summary>
        /// UPOP对应的接入机构订单ID
        /// </summary>
        private string upOrderId;
        [DataMember(Name = "upOrderId")]
        public string UpOrderId
        {
            get { return upOrderId; }
            set { upOrderId = value; }
        }


        /// <summary>
        /// 停车缴费的金额
        /// </summary>
        private int payAmount;
        /// <summary>
        /// An int, unlike the string SettleAmt in ExtraInfo, so the two need different handling
        /// when compared.
        /// </summary>
        [DataMember(Name = "payAmount")]
        public int PayAmount
        {
            get { return payAmount; }
            set { payAmount = value; }
        }

        /// <summary>
        /// 下单日期（年月日）
        /// </summary>
        private string orderDate;
        [DataMember(Name = "orderDate")]
        public string OrderDate
        {
            get { return orderDate; }
            set { orderDate = value; }
        }

        /// <summary>
        /// 交易状态
        /// </summary>
        private int payStatus;
        /// <summary>
        /// Kept as the raw int from the reply; the meaning of each value is not defined in this
        /// file.
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int PayStatus
        {
            get { return payStatus; }
            set { payStatus = value; }
        }

        /// <summary>
        /// 保留字段
        /// </summary>
        private UmsParkingPayNotifyRequestDataReserved reserved;
        /// <summary>
        /// Reuses the reserved-data type of the payment notify request rather than a query-specific
        /// one.
        /// </summary>
        [DataMember(Name = "reserved")]
        public UmsParkingPayNotifyRequestDataReserved Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }

        /// <summary>
        /// 拓展信息
        /// </summary>
        private UmsParkingPayQueryResponseExt extraInfo;
        /// <summary>
        /// Null when the reply omits "extraInfo".
        /// </summary>
        [DataMember(Name = "extraInfo")]
        public UmsParkingPayQueryResponseExt ExtraInfo
        {
            get { return extraInfo; }
            set { extraInfo = value; }
        }
    }

    /// <summary>
    /// 订单查询拓展文件
    /// </summary>
    [DataContract]
    [Serializable]
    public class UmsParkingPayQueryResponseExt
    {
        /// <summary>
        /// 查询流水号
        /// </summary>
        private string queryId;
        /// <summary>
        /// Each ExtraInfo member maps to a key of the same name and stays null or 0 when that key
        /// is absent.
        /// </summary>
        [DataMember(Name = "queryId")]
        public string QueryId
        {
            get { return queryId; }
            set { queryId = value; }
        }


        /// <summary>
        /// 系统跟踪号
        /// </summary>
        private string traceNo;
        [DataMember(Name = "traceNo")]
        public string TraceNo
        {
            get { return traceNo; }
            set { traceNo = value; }
        }

        /// <summary>
        /// 交易传输时间
        /// </summary>
        private int traceTime;
        /// <summary>
        /// An int here, while the other trace fields are strings; a missing value deserializes as
        /// 0.
        /// </summary>
        [DataMember(Name = "traceTime")]
        public int TraceTime
        {
            get { return traceTime; }
            set { traceTime = value; }
        }

        /// <summary>
        /// 下单请求保留字段
        /// </summary>
        private string reqReserved;
        [DataMember(Name = "reqReserved")]
        public string ReqReserved
        {
            get { return reqReserved; }
            set { reqReserved = value; }
        }

        /// <summary>
        /// 清算金额
        /// </summary>
        private string settleAmt;
        /// <summary>
        /// Kept as a string, as are the settlement currency and date.
        /// </summary>
        [DataMember(Name = "settleAmt")]
        public string SettleAmt
        {
            get { return settleAmt; }
            set { settleAmt = value; }
        }

        /// <summary>
        /// 清算币种
        /// </summary>
        private string settleCurrencyCode;
        [DataMember(Name = "settleCurrencyCode")]
        public string SettleCurrencyCode
        {
            get { return settleCurrencyCode; }
            set { settleCurrencyCode = value; }
        }

        /// <summary>
        /// 清算日期
        /// </summary>
        private string settleDate;
        [DataMember(Name = "settleDate")]
        public string SettleDate
        {
            get { return settleDate; }
            set { settleDate = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        private string plateNumber;
        [DataMember(Name = "plateNumber")]
        public string PlateNumber
        {
            get { return plateNumber; }
            set { plateNumber = value; }
        }


    }
}
