using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// platform与park服务器通信的在场事件模型
    /// </summary>
    [DataContract]
    public class ParkInEventModel : ResultData
    {
        /// <summary>
        /// AutoID
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// 场区ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// ControllerNo
        /// </summary>
        [DataMember]
        public string ControllerNo { get; set; }

        /// <summary>
        /// ControllerName
        /// </summary>
        [DataMember]
        public string ControllerName { get; set; }

        /// <summary>
        /// DeviceID
        /// </summary>
        [DataMember]
        public int DeviceID { get; set; }

        /// <summary>
        /// LicensePlate
        /// </summary>
        [DataMember]
        public string LicensePlate { get; set; }

        /// <summary>
        /// EventID
        /// </summary>
        [DataMember]
        public int EventID { get; set; }

        /// <summary>
        /// EventTime
        /// </summary>
        [DataMember]
        public DateTime EventTime { get; set; }

        /// <summary>
        /// EventType
        /// </summary>
        [DataMember]
        public int EventType { get; set; }

        /// <summary>
        /// EventValue
        /// </summary>
        [DataMember]
        public int EventValue { get; set; }

        /// <summary>
        /// CardInID
        /// </summary>
        [DataMember]
        public long CardInID { get; set; }

        /// <summary>
        /// Remark
        /// </summary>
        [DataMember]
        public string Remark { get; set; }

        /// <summary>
        /// CreateTime
        /// </summary>
        [DataMember]
        public DateTime CreateTime { get; set; }

        /// <summary>
        ///  进场起始时间
        /// </summary>
        [DataMember]
        public DateTime? EventTimeStart { get; set; }

        /// <summary>
        /// 进场结束时间
        /// </summary>
        [DataMember]
        public DateTime? EventTimeEnd { get; set; }

        /// <summary>
        /// 是否放行
        /// </summary>
        [DataMember]
        public int FinishedTime { get; set; }

        /// <summary>
        /// Carried as a plain data member; no logic here reads it.
        /// </summary>
        [DataMember]
        public int FinishedTimeCompare { get; set; }

        /// <summary>
        /// Carried as a plain data member; no logic here reads it.
        /// </summary>
        [DataMember]
        public bool IsOK { get; set; }

        /// <summary>
        /// 车场名
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ParkInEventModel()
        {
            // -1 is the default for EventValue, so a value the sender never set can be told apart
            // from 0.
            EventValue = -1;
        }
    }

    /// <summary>
    /// Adds no members, so an out event carries the same fields as an in event.
    /// </summary>
    [DataContract]
    public class ParkOutEventModel : ParkInEventModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ParkOutEventModel()
        {
            // This repeats the base constructor's default, which has already run.
            EventValue = -1;
        }
    }

}
