/*
 * Plain result types: RootObject wraps a list of reservation records, and carLockStatus wraps a
 * list of parking-space lock records, each keyed by plate number. No data-contract attributes are
 * applied, so the property names and types alone give the shape.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;


namespace tordenia.os.Custom.Landedor
{
    //查询预约记录实体
    public class ReserveList
    {
        public string carNo { get; set; }
        public int visitTypeId { get; set; }
        public string visitor { get; set; }
        public long endTime { get; set; }
    }

    public class RootObject
    {
        public List<ReserveList> reserveList { get; set; }

    }
    //查询车场车位信息
    public class carLockStatus
    {
        public List<lockList> lockList { get; set; }

    }

    //查询车场车位信息实体
    public class lockList
    {
        public string carNo { get; set; }
        public int lockStatus { get; set; }
        public long lockTime { get; set; }

    }
}
