/*
 * Describes the JSON body of a parking payment request: an industry code plus a data block whose
 * JSON keys differ from several property names. For example, orderId maps to OutTradeNo, parkId to
 * ParkCode, startTime and endTime to InTime and OutTime, and serviceAmount to Amount. The
 * convenience constructor fills the data block from DateTime values and an integer amount. A
 * separate reserved block can carry the park id a second time.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
/// <summary>
    /// 请求数据
    /// </summary>
    [DataContract]
    [Serializable]
    public class UmsParkingPayRequest : UmsParkingPostRequest
    {
        [DataMember(Name = "industryCode")]
        public string IndustryCode { get; set; }

        [DataMember(Name = "data")]
        public UmsParkingPayRequestData Data { get; set; }
    }

    [DataContract]
    [Serializable]
    public class UmsParkingPayRequestData
    {

        [DataMember(Name = "syncId")]
        public string SyncId { get; set; }

        [DataMember(Name = "plateNumber")]
        public string PlateNumber { get; set; }

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo { get; set; }

        [DataMember(Name = "parkId")]
        public string ParkCode { get; set; }

        [DataMember(Name = "parkName")]
        public string ParkName { get; set; }

        [DataMember(Name = "startTime")]
        public string InTime { get; set; }

        [DataMember(Name = "endTime")]
        public string OutTime { get; set; }

        [DataMember(Name = "orderDate")]
        public string OrderDate { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        [DataMember(Name = "serviceAmount")]
        public int Amount { get; set; }

        /// <summary>
        /// PayAmount has its own key, but the constructor copies Amount into it, so both fields
        /// carry the same integer unless one is changed afterwards.
        /// </summary>
        [DataMember(Name = "payAmount")]
        public int PayAmount { get; set; }

        [DataMember(Name = "payCallback")]
        public string PayCallback { get; set; }

        [DataMember(Name = "reqReserved")]
        public UmsParkingPayRequestDataReserved ReqReserved { get; set; }

        public UmsParkingPayRequestData() { }

        /// <summary>
        /// carNo becomes PlateNumber; ReqReserved stays null here.
        /// </summary>
        public UmsParkingPayRequestData(string parkCode, string parkName, string carNo, string outTradeNo, DateTime inTime, DateTime outTime, DateTime orderDate, int amount,string syncId, string payCallback)
            : this()
        {
            this.ParkCode = parkCode;
            this.ParkName = parkName;
            this.PlateNumber = carNo;
            this.OutTradeNo = outTradeNo;
            // The three dates are stored as strings from UmsParkingTradeUtil.ToUtcString, so the
            // DateTime values never reach the serializer directly.
            this.InTime = UmsParkingTradeUtil.ToUtcString(inTime);
            this.OutTime = UmsParkingTradeUtil.ToUtcString(outTime);
            this.OrderDate = UmsParkingTradeUtil.ToUtcString(orderDate);
            this.Amount = amount;
            this.PayAmount = this.Amount;
            this.SyncId = syncId;
            this.PayCallback = payCallback;
        }
    }

    [DataContract]
    [Serializable]
    public class UmsParkingPayRequestDataReserved
    {
        /// <summary>
        /// Carries the park id under reqReserved; the data constructor does not fill this block.
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkCode { get; set; }
    }
}
