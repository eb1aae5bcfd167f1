/*
 * Defines the JSON-style payload reporting a car park's slot counts for one area. The constructor
 * fills in the record time and park id, so callers only set the counts and AreaId. The property
 * ParkId is serialized under the name plateId. The counts mix int and string types, so temporary
 * and ordered counts must be supplied as text.
 */
using tordenia.os.Acss;
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Teltara
{
    /// <summary>
    /// 停车位查询记录请求
    /// </summary>
    [DataContract]
    public class TeltaraParkLotRequest
    {
        //记录时间,毫秒时间戳
        [DataMember(Name = "recordTime")]
        public long RecordTime { set; get; }

        //车场编号
        [DataMember(Name = "plateId")]
        public string ParkId { set; get; }

        //自有车位数量
        [DataMember(Name = "slotCount")]
        public int SlotCount { set; get; }

        //车位占用数量
        [DataMember(Name = "occupiedSlotCount")]
        public int OccupiedSlotCount { set; get; }

        //租赁车位占用数量
        [DataMember(Name = "leaseOccupiedSlotCoun")]
        public int LeaseOccupiedSlotCoun { set; get; }

        //临时车位占用数量
        [DataMember(Name = "tempOccupiedSlotCount")]
        public string TempOccupiedSlotCount { set; get; }

        //预约车位数量
        [DataMember(Name = "orderedSlotCount")]
        public string OrderedSlotCount { set; get; }

        //区域Id CADF9C34-C12C-4C92-B3E9-8F4B19D9D330 室内新车位;9D08FFEA-995B-4775-8D52-25686922527D 存量车位
        [DataMember(Name = "areaId")]
        public string AreaId { set; get; }

        public TeltaraParkLotRequest()
        {
            // The time is taken from the local clock when the object is constructed. A request
            // built early and sent later therefore carries its construction time, not its send
            // time.
            this.RecordTime=DateUtil.GetTimestampMs(DateTime.Now);
            // The park id is read from configuration once, at construction. A later change to
            // TeltaraConfig.ParkId does not affect instances that already exist.
            this.ParkId=TeltaraConfig.ParkId;
        }
    }
}
