using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Booking
{
    /// <summary>
    /// 预订车出入类
    /// </summary>
    [DataContract]
    public class BookingInOutModel
    {
        /// <summary>
        /// 预订车标识
        /// </summary>
        [DataMember]
        public string OrderNo {get;set;}

        /// <summary>
        /// 出入控制机编号
        /// </summary>                
        [DataMember]
        public string ControllerNo {get;set;}

        /// <summary>
        /// 预订车是否有入场记录
        /// </summary>        
        [DataMember]
        public bool InRecord {get;set;}

        /// <summary>
        /// 预订车凭证
        /// </summary>
        [DataMember]
        public string Credential {get;set;}

        /// <summary>
        /// 出入场时间
        /// </summary>
        [DataMember]
        public DateTime? InOutDateTime { get; set; }

        /// <summary>
        /// 车辆出入记录ID
        /// </summary>
        [DataMember]
        public long CardInId { get; set; }
    }
}
