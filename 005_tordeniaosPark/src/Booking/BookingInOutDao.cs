using System;
using System.Collections.Generic;


namespace tordenia.os.Park.Booking
{
	//BookingInOut
    public interface BookingInOutDao
    {
        /// <summary>
        /// 获取已进场预约单的车牌
        /// </summary>
        /// <returns></returns>
        List<String> GetBookingCarNo();
    }
}
