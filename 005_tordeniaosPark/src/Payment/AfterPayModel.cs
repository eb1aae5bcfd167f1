using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Payment
{
    /// <summary>
    /// A record of an order paid after the car left, linked to the in/out record by CardInOutID and
    /// ParkInOutDataDetailAutoId. SendFlag tracks push state (0 pending, 1 finished), so a record
    /// stays pending until SendFlag is set to 1.
    /// </summary>
    [DataContract]
    public class AfterPayModel
    {
        #region====系统属性====
        /// <summary>
        /// 主键
        /// </summary>
        [DataMember]
        public long AutoId { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember]
        public string ParkingCode { get; set; }

        /// <summary>
        /// 出入场编号
        /// </summary>
        [DataMember]
        public long CardInOutID { get; set; }

        /// <summary>
        /// 出入场记录明细自动编号
        /// </summary>
        [DataMember]
        public long ParkInOutDataDetailAutoId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember]
        public string OrderNo { get; set; }
        /// <summary>
        /// 推送服务标记 0：待推送 1：结束推送
        /// </summary>
        [DataMember]
        public int SendFlag { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        [DataMember]
        public int PayType { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public string PlateNo { get; set; }

        /// <summary>
        /// 生成时间
        /// </summary>
        [DataMember]
        public DateTime CreateTime { get; set; }

        #endregion
    }
}
