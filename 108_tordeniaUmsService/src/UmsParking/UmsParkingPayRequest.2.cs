/*
 * Builds the parking fee payment message. UmsParkingPayRequest adds an industry code and a data
 * payload to UmsParkingPostRequest, and UmsParkingPayRequestData carries the order itself. The
 * data constructor converts the entry, exit and order times with UmsParkingTradeUtil.ToUtcString,
 * takes the amount as an integer already in the smallest unit, and charges that full amount.
 * Several properties serialize under different names, such as OutTradeNo as orderId, ParkCode as
 * parkId and Amount as serviceAmount, so the DataMember names, not the property names, define the
 * wire format.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 缴费请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayRequest : UmsParkingPostRequest
    {
        /// <summary>
        /// 行业码
        /// </summary>
        private string industryCode;

        /// <summary>
        /// 数据包
        /// </summary>
        UmsParkingPayRequestData data;

        [DataMember(Name = "industryCode")]
        public string IndustryCode
        {
            get { return this.industryCode; }
            set { this.industryCode = value; }
        }

        /// <summary>
        /// No constructor here creates the payload, so Data stays null unless the caller assigns a
        /// filled UmsParkingPayRequestData.
        /// </summary>
        [DataMember(Name = "data")]
        public UmsParkingPayRequestData Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
    }

    /// <summary>
    /// 缴费请求数据中的具体数据
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayRequestData
    {
        /// <summary>
        /// 同步号
        /// </summary>
        private string syncId;

        /// <summary>
        /// 车牌号
        /// </summary>
        private string plateNumber;

        /// <summary>
        /// 商户订单号
        /// </summary>
        private string outTradeNo;

        /// <summary>
        /// 停车场编码
        /// </summary>
        private string parkCode;

        /// <summary>
        /// 停车场名称
        /// </summary>
        private string parkName;

        /// <summary>
        ///入场时间
        /// </summary>
        private string inTime;

        /// <summary>
        /// 出场时间
        /// </summary>
        private string outTime;

        /// <summary>
        /// 订单时间
        /// </summary>
        private string orderDate;

        /// <summary>
        /// 停车累积费用 单位为“分
        /// </summary>
        private int amount;

        /// <summary>
        /// 应缴金额
        /// </summary>
        private int payAmount;

        /// <summary>
        /// 回调URL
        /// </summary>
        private string payCallback;

        /// <summary>
        /// Reserved block serialized as reqReserved; neither constructor sets it, so it stays null
        /// unless assigned.
        /// </summary>
        UmsParkingPayRequestDataReserved reqReserved;

        /// <summary>
        /// Leaves every field null or zero, for deserializers and manual setup.
        /// </summary>
        public UmsParkingPayRequestData()
        {
        }

        public UmsParkingPayRequestData(string parkCode,string parkName,string carNo, string outTradeNo, DateTime inTime,DateTime outTime,DateTime orderDate,int amount,string syncId,string payCallback)
        {
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            // The constructor's carNo parameter becomes PlateNumber, which is serialized as
            // plateNumber.
            this.PlateNumber = carNo;
            this.OutTradeNo = outTradeNo;
            // All three times go through the same converter, so startTime, endTime and orderDate
            // share one format in the message.
            this.InTime = UmsParkingTradeUtil.ToUtcString(inTime);
            this.OutTime = UmsParkingTradeUtil.ToUtcString(outTime);
            this.OrderDate = UmsParkingTradeUtil.ToUtcString(orderDate);
            // amount is an int count of the smallest unit, for example 1500 for 15.00; no scaling
            // happens here, so the caller must pass the value already multiplied by 100.
            this.Amount = amount;
            // payAmount mirrors serviceAmount, so the full accumulated fee is requested; a reduced
            // charge would have to overwrite PayAmount afterwards.
            this.PayAmount = this.Amount;
            this.SyncId = syncId;
            this.PayCallback = payCallback;
        }
        
        /// <summary>
        /// 同步号
        /// </summary>
        [DataMember(Name = "syncId")]
        public string SyncId
        {
            get { return this.syncId; }
            set { this.syncId = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNumber")]
        public string PlateNumber
        {
            get { return this.plateNumber; }
            set { this.plateNumber = value; }
        }
        
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo
        {
            get { return this.outTradeNo; }
            set { this.outTradeNo = value; }
        }

        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkCode
        {
            get { return this.parkCode; }
            set { this.parkCode = value; }
        }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [DataMember(Name = "parkName")]
        public string ParkName
        {
            get { return this.parkName; }
            set { this.parkName = value; }
        }

        /// <summary>
        ///入场时间
        /// </summary>
        [DataMember(Name = "startTime")]
        public string InTime
        {
            get { return this.inTime; }
            set { this.inTime = value; }
        }

        /// <summary>
        /// 出场时间
        /// </summary>
        [DataMember(Name = "endTime")]
        public string OutTime
        {
            get { return this.outTime; }
            set { this.outTime = value; }
        }

        /// <summary>
        /// 订单时间
        /// </summary>
        [DataMember(Name = "orderDate")]
        public string OrderDate
        {
            get { return this.orderDate; }
            set { this.orderDate = value; }
        }

        /// <summary>
        /// 停车累积费用 单位为“分
        /// </summary>
        [DataMember(Name = "serviceAmount")]
        public int Amount
        {
            get { return this.amount; }
            set { this.amount = value; }
        }

        /// <summary>
        /// 应缴金额
        /// </summary>
        [DataMember(Name = "payAmount")]
        public int PayAmount
        {
            get { return this.payAmount; }
            set { this.payAmount = value; }
        }

        /// <summary>
        /// 回调URL
        /// </summary>
        [DataMember(Name = "payCallback")]
        public string PayCallback
        {
            get { return this.payCallback; }
            set { this.payCallback = value; }
        }

        [DataMember(Name = "reqReserved")]
        public UmsParkingPayRequestDataReserved ReqReserved
        {
            get { return this.reqReserved; }
            set { this.reqReserved = value; }
        }
    }
}
