using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Booking
{
    /// <summary>
    /// 用户预约模型
    /// </summary>
    [DataContract]
    public class BookingConfigModel : ResultData
    {
        /// <summary>
        /// 用户预约类型
        /// </summary>
        [DataMember]
        public BookingType BookingType { get; set; }

        /// <summary>
        /// 应收预约费
        /// </summary>
        [DataMember]
        public decimal Receivable { get; set; }

        /// <summary>
        /// 可调整的预约费最大金额
        /// </summary>
        [DataMember]
        public decimal MaxReceivable { get; set; }

        /// <summary>
        /// 可调整的预约费最小金额
        /// </summary>
        [DataMember]
        public decimal MinReceivable { get; set; }

        /// <summary>
        /// 预约有效时间
        /// </summary>
        [DataMember]
        public int ValidBookingTime { get; set; }

        /// <summary>
        /// 预约计算统计时间方式
        /// </summary>
        [DataMember]
        public BookingStartTimeType BookingStartTime { get; set; }
    }

    /// <summary>
    /// 预约计算统计时间方式
    /// </summary>
    public enum BookingStartTimeType
    {
        /// <summary>
        /// 预约成功即开始计算
        /// </summary>
        OnBookingSuccess = 1,

        /// <summary>
        /// 以固定预约开始时间计算
        /// </summary>
        DefineBookingStartTime = 2,

        /// <summary>
        /// the booking business's name: booking time counts from now, that is from the booking's success
        /// </summary>
        CurrentTime = OnBookingSuccess
    }


    /// <summary>
    /// 预约类型
    /// </summary>
    public enum BookingType
    {
        /// <summary>
        /// 预约免费不锁位
        /// </summary>
        FreeAndNoSeat =  1,

        /// <summary>
        /// 预约免费锁位
        /// </summary>
        FreeAndSeat = 2,

        /// <summary>
        /// 预约收费锁位
        /// </summary>
        ChargeAndSeat =  3
    }
}
