/*
 * Defines data-contract response models: a pay-order record whose park, plate, order, duration and
 * fee fields are all strings, a variant that adds a controller number, and a result made of an
 * integer code and a message.
 */
using System.Runtime.Serialization;
using tordenia.os.Park;
namespace tordenia.os.Custom.IXVALIA
{
    #region request
    #endregion

    #region response
    /// <summary>
    /// Each member has an explicit DataMember name equal to its property name, so the serialized
    /// keys stay fixed if a property is renamed. Minutes and fees are sent as strings, so callers
    /// must parse them before doing any arithmetic.
    /// </summary>
    [DataContract]
    public class PayOrderModel
    {
        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "ParkCode")]
        public string ParkCode { set; get; }
        ///<summary>
        ///停车场车牌号
        ///</summary>
        [DataMember(Name = "PlateNo")]
        public string PlateNo { set; get; }
        ///<summary>
        ///出场订单号
        ///</summary>
        [DataMember(Name = "OutOrderNo")]
        public string OutOrderNo { set; get; }
        ///<summary>
       /// 停车时长（分钟）
        ///</summary>
        [DataMember(Name = "ParkingMinutes")]
        public string ParkingMinutes { set; get; }
        ///<summary>
        ///停车时间内的总费用
        ///</summary>
        [DataMember(Name = "ParkingTotalFee")]
        public string ParkingTotalFee { set; get; }
        ///<summary>
        ///停车费
        ///</summary>
        [DataMember(Name = "ParkingFee")]
        public string ParkingFee { set; get; }
        ///<summary>
        ///已减免的总金额
        ///</summary>
        [DataMember(Name = "PaidAmount")]
        public string PaidAmount { set; get; }

    }

    /// <summary>
    /// The base class's named members are included as they are. ControllerNo has no explicit Name,
    /// so the serializer keys it by the property name, and renaming the property changes the key.
    /// </summary>
    [DataContract]
    public class PayOrder4ControllerModel : PayOrderModel
    {
        /// <summary>
        /// 控制器编号
        /// </summary>
        [DataMember]
        public string ControllerNo { set; get; }
    }
    [DataContract]
    public class ResultModel
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [DataMember(Name = "Code")]
        public int Code { set; get; }
        ///<summary>
        ///返回消息
        ///</summary>
        [DataMember(Name = "Message")]
        public string Message { set; get; }

        
    }
    #endregion

}
