/*
 * Defines the result shapes read back from the SHHQV2 service. The base holds a code and a
 * message. A heartbeat variant's data holds the server time and a sign. A reservation variant's
 * data holds a parking id and a list of reservations.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Custom.SHHQV2
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class RetModel
    {
        /// <summary>
        /// 结果编码
        /// </summary>
        public int code { set; get; }

        /// <summary>
        /// 结果信息
        /// </summary>
        public string message { set; get; }
    }

    public class RetModelHeartbeat : RetModel
    {
        public class HeartbeatData
        {
            /// <summary>
            ///  服务器的当前时间
            /// </summary>
            public long serverTime { set; get; }

            /// <summary>
            /// 签名
            /// </summary>
            public string sign { set; get; }
        }

        public HeartbeatData data { set; get; }
    }

    public class RetModelReserved : RetModel
    {
        public class Reservation
        {
            /// <summary>
            /// 车牌号
            /// </summary>
            public string plateId { get; set; }
            /// <summary>
            /// 预约日期
            /// </summary>
            public string reservedDay { get; set; }
            /// <summary>
            /// 预约类型
            /// </summary>
            public int reservedType { get; set; }

            /// <summary>
            /// 车辆类型
            /// </summary>
            public string vehicleType { get; set; }

            /// <summary>
            /// 司机姓名
            /// </summary>
            public string driverName { get; set; }

            /// <summary>
            /// 签名
            /// </summary>
            public string sign { get; set; }

            /// <summary>
            /// 签名
            /// </summary>
            public string Sign()
            {
                string str = null;
                // Joined in this order with no separators: password, plate, day, reservation type,
                // then vehicle type. driverName and sign are left out.
                str = SHHQV2Config.Password + plateId + reservedDay + reservedType + vehicleType;

                //md5加密，32位小写 
                string md5Str = SecurityUtil.MD5Encrypt32(str);
                // The hash is returned instead of written to sign, so the received sign is kept
                // and the caller can compare the two.
                return md5Str;
            }
        }

        public class ReservedData
        {
            /// <summary>
            ///  统一停车场接口的parkingId
            /// </summary>
            public string parkingId { set; get; }

            /// <summary>
            /// Stays null when nothing assigns it, so callers that iterate must check first.
            /// </summary>
            public List<Reservation> reservations { set; get; }
        }

        public ReservedData data { set; get; }
    }
}
