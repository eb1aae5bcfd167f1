/*
 * Wraps a booking notice: merchant number, a timestamp in seconds, park ID and a list of
 * BookingOrderList entries. Each [DataMember] name repeats its property name exactly, so renaming
 * a property leaves the serialized name unchanged. The list is null until assigned, so an empty
 * notice needs an explicitly created list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    /// <summary>
    /// 预约单通知
    /// </summary>
    [DataContract]
    public class BookingOrderInform
    {
        string _mchId;
        long _ts;
        string _parkingId;
        List<BookingOrderList> _list;

        /// <summary>
        /// 平台提供的商户号
        /// </summary>
        [DataMember(Name = "mchId")]
        public string mchId
        {
            get { return _mchId; }
            set { _mchId = value; }
        }

        /// <summary>
        /// 时间戳(精确到秒)
        /// </summary>
        [DataMember(Name = "ts")]
        public long ts
        {
            get { return _ts; }
            set { _ts = value; }
        }

        /// <summary>
        /// 车场ID 
        /// </summary>
        [DataMember(Name = "parkingId")]
        public string parkingId
        {
            get { return _parkingId; }
            set { _parkingId = value; }
        }

        /// <summary>
        /// 预约单通知列表
        /// </summary>
        [DataMember(Name = "list")]
        public List<BookingOrderList> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
}
