/*
 * Data contracts for a paid parking order, whose durations and amounts travel as strings under
 * their own property names.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.IXVALIA
{
    /// <summary>
    /// Every field is a string, so numeric values such as ParkingMinutes are neither checked nor
    /// converted during serialization.
    /// </summary>
    [DataContract]
    public class PayOrderModel
    {
        //车场编号
        [DataMember(Name = "ParkCode")]
        public string ParkCode { get; set; }
        //车牌号码
        [DataMember(Name = "PlateNo")]
        public string PlateNo { get; set; }
        //支付订单号
        [DataMember(Name = "OutOrderNo")]
        public string OutOrderNo { get; set; }
        //停车时长（分钟为单位）
        [DataMember(Name = "ParkingMinutes")]
        public string ParkingMinutes { get; set; }
        //总计费金额
        [DataMember(Name = "ParkingTotalFee")]
        public string ParkingTotalFee { get; set; }
        //优惠金额
        [DataMember(Name = "ParkingFee")]
        public string ParkingFee { get; set; }
        //最终支付金额
        [DataMember(Name = "PaidAmount")]
        public string PaidAmount { get; set; }
    }

    /// <summary>
    /// Adds the device channel number; its DataMember has no Name, so its wire name is the property
    /// name, ControllerNo.
    /// </summary>
    [DataContract]
    public class PayOrder4ControllerModel : PayOrderModel
    {
        /// <summary>
        /// 设备通道编号
        /// </summary>
        [DataMember]
        public string ControllerNo { get; set; }
    }
}
