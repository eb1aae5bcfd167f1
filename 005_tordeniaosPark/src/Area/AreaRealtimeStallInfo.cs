/*
 * Reports an area's live parking-space counts and derives the free count from them. Available is
 * recomputed on every read from the other counters and MCardReserveChecked, so it has no setter
 * and always reflects the values last assigned.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.Area
{
    /// <summary>
    /// 区域实时车位统计信息
    /// </summary>
    public class AreaRealtimeStallInfo:ClientSyncCommunicatorRequest
    {
        /// <summary>
        /// 总位数
        /// </summary>
        [DataMember]
        public Int32 Total { get; set; }

        /// <summary>
        /// 临停数
        /// </summary>
        [DataMember]
        public Int32 TempUsed { get; set; }

        /// <summary>
        /// 可用车位
        /// </summary>
        [DataMember]
        public int Available 
        {
            get
            {
                // Starts from Total minus reserved, temporary and booked-but-not-arrived spaces,
                // and subtracts the in-park count too when MCardReserveChecked is false. Example:
                // 100 − 10 − 50 − 5 = 35, then 35 − 8 = 27 when it is unchecked.
                var a =Total - Reserve - TempUsed-BookingNotInPark;
                //以产权车是否是有序+无序
                if (!MCardReserveChecked)
                    a =a -MCardWithoutReservePropInPark;
                // Clamps below-zero results to 0, so counters that add up to more than Total show
                // no free spaces rather than a negative number.
                return a >= 0 ? a : 0;

            }
        }

        /// <summary>
        /// 产权车无序车在场数量
        /// </summary>
        [DataMember]
        public Int32 MCardWithoutReservePropInPark { get; set; }

        /// <summary>
        ///预约未进场数量
        /// </summary>
        [DataMember]
        public Int32 BookingNotInPark { get; set; }

        /// <summary>
        /// 总预约数
        /// </summary>
        [DataMember]
        public Int32 TotalBookingNot { get; set; }

        /// <summary>
        /// 预留车位
        /// </summary>
        [DataMember]
        public Int32 Reserve { get; set; }

        /// <summary>
        /// 月卡有序预约
        /// </summary>
        [DataMember]
        public Boolean MCardReserveChecked { get; set; }
        
    }
}
