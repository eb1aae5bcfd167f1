/*
 * Wraps a batch of vehicle entry and exit records with a merchant number, a timestamp in seconds
 * and a park ID. The upload has one type field for the whole list, so records with different
 * release outcomes must go in separate uploads.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Landedor.Upload
{
    [DataContract]
    public class CarInOutRecordUpload
    {
        string _mchId;
        long _ts;
        string _parkingId;
        /// <summary>
        /// A string although its codes are numeric, so a value such as "1" is sent as text, not as
        /// the number 1.
        /// </summary>
        string _type;
        /// <summary>
        /// Null until assigned. Each element is a CarInOutRecordList entry.
        /// </summary>
        List<CarInOutRecordList> _list;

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
        /// 1:放行入场 2:放行出场 3:未放行入场 4:未放行出场
        /// </summary>
        [DataMember(Name = "type")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// 车辆进出记录
        /// </summary>
        [DataMember(Name = "list")]
        public List<CarInOutRecordList> list
        {
            get { return _list; }
            set { _list = value; }
        }
    }
}
