/*
 * Defines the wire shape of a daily parking settlement: DORVIRELTempSummaryParm wraps a list of
 * DORVIRELTempSummaryItem entries, and each item carries money totals, entry and exit counts, a
 * counting period and a remark. Each DataMember sets an explicit camelCase Name, so the serialized
 * keys differ from the C# property names, for example DataItems travels as "dataItems" and
 * LtYsMoney as "ltYsMoney". Renaming a property leaves the wire format unchanged, but changing a
 * Name string breaks the matching key on the other side.
 */
using System.Collections.Generic;

namespace tordenia.os.Park.Car
{
    /// <summary>
    /// 今日停车结算单model
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class DORVIRELTempSummaryParm
    {
        /// <summary>
        /// 今日停车结算单 对象
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "dataItems")]
        public List<DORVIRELTempSummaryItem> DataItems { get; set; }

        /// <summary>
        /// The constructor gives code-built instances an empty list to add to. A serializer that
        /// skips constructors, as DataContractSerializer does, leaves DataItems null when the
        /// message has no "dataItems" key.
        /// </summary>
        public DORVIRELTempSummaryParm()
        {
            DataItems = new List<DORVIRELTempSummaryItem>();
        }
    }

    /// <summary>
    /// Money amounts are doubles and counts are ints. StartTime and EndTime are plain strings, so
    /// no date format is checked here, and a member missing from the message stays at 0 or null.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class DORVIRELTempSummaryItem
    {
        /// <summary>
        /// 数据项对象id
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "itemId")]
        public string ItemId { get; set; }
        /// <summary>
        /// 应收款金额
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ltYsMoney")]
        public double LtYsMoney { get; set; }
        /// <summary>
        /// 实收款金额
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ltSsMoney")]
        public double LtSsMoney { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ltYcMoney")]
        public double LtYcMoney { get; set; }
        /// <summary>
        /// 用积分数
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "usePoint")]
        public int UsePoint { get; set; }
        /// <summary>
        /// 入车次
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "inCount")]
        public int InCount { get; set; }
        /// <summary>
        /// 出车次
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "outCount")]
        public int OutCount { get; set; }
        /// <summary>
        /// 离场车次
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ltPayCount")]
        public int LtPayCount { get; set; }
        /// <summary>
        /// 入口异常抬杆数
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "inUnusualCount")]
        public int InUnusualCount { get; set; }
        /// <summary>
        /// 出口异常抬杆数
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "outUnusualCount")]
        public int OutUnusualCount { get; set; }
        /// <summary>
        /// 统计停车场开始时间
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "startTime")]
        public string StartTime { get; set; }
        /// <summary>
        /// 统计停车场结束时间
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "endTime")]
        public string EndTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "remark")]
        public string Remark { get; set; }
    }
}
