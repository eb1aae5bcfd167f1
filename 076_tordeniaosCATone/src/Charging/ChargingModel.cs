using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Charging
{
    /// <summary>
    /// Record of one charging session, carried in results through ResultData.
    /// </summary>
    [DataContract]
    public class ChargingModel : ResultData
    {
        /// <summary>
        /// 记录唯一ID。
        /// </summary>
        [DataMember]
        public Int64 AutoID { get; set; }

        /// <summary>
        /// 地区ID。
        /// </summary>
        [DataMember]
        public Int32 AreaID { get; set; }

        /// <summary>
        /// 订单号。
        /// </summary>
        [DataMember]
        public String OrderNo { get; set; }

        /// <summary>
        /// 车牌号。
        /// </summary>
        [DataMember]
        public String LicensePlate { get; set; }

        /// <summary>
        /// 充电开始时间。
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        /// <summary>
        /// 充电结束时间。
        /// </summary>
        [DataMember]
        public DateTime EndTime { get; set; }

        /// <summary>
        /// 充电时长。
        /// </summary>
        [DataMember]
        public long CharingTime { get; set; }

        /// <summary>
        /// 充电站ID。
        /// </summary>
        [DataMember]
        public String StationId { get; set; }

        /// <summary>
        /// 枪号。
        /// </summary>
        [DataMember]
        public String StationNo { get; set; }

        /// <summary>
        /// 充电站名称。
        /// </summary>
        [DataMember]
        public String StationName { get; set; }

        /// <summary>
        /// 所充电量。
        /// </summary>
        [DataMember]
        public float Power { get; set; }

        /// <summary>
        /// 电费。
        /// </summary>
        [DataMember]
        public float ElecMoney { get; set; }

        /// <summary>
        /// 服务费。
        /// </summary>
        [DataMember]
        public float ServiceMoney { get; set; }

        /// <summary>
        /// 占充电区域停车时间 yyyy-MM-dd HH:mm:ss。
        /// </summary>
        [DataMember]
        public String ParkOverTime { get; set; }

        /// <summary>
        /// 在同一个地区已登记的车牌。
        /// </summary>
        [DataMember]
        public String[] CarNums { get; set; }

        /// <summary>
        /// 优惠名称。
        /// </summary>
        [DataMember]
        public String DiscountName { get; set; }

        /// <summary>
        /// 创建日期。
        /// </summary>
        [DataMember]
        public DateTime CDateTime { get; set; }

    }
}
