using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Tariff
{
    /// <summary>
    /// 计时收费表（时间段收费）
    /// 用于“停车全免费”、“最小费用计费”
    /// </summary>
    [DataContract]
    public class CRuleTimeLength : ChargeRuleType
    {
        /// <summary>
        /// (必须)免费时段（单位：分钟）
        /// 开始是 0 表示没有免费时间
        /// </summary>
        [DataMember(Name = "freeMinutes")]
        public int FreeMinutes { get; set; }

        /// <summary>
        /// 是否收转出费
        /// </summary>
        [DataMember(Name = "chargeFree")]
        public bool ChargeFree { get; set; }

        /// <summary>
        /// (非必须)当日收费上下限
        /// </summary>
        [DataMember(Name = "dayMax")]
        public float DayMax { get; set; }

        /// <summary>
        /// (非必须)当前收费上下限
        /// </summary>
        [DataMember(Name = "totalFeeMax")]
        public float TotalFeeMax { get; set; }

        /// <summary>
        /// 是否补足免费时间（即多出来的时间免费）
        /// </summary>
        [DataMember(Name = "fillUp")]
        public bool FillUp { get; set; }

        /// <summary>
        /// 足额后不再计费
        /// </summary>
        /// <br/>
        /// 开启：10分钟10元，超过1个小时封顶20元，如果1.5小时出场，那个最多只收20元
        /// <br/>
        /// 关闭：10分钟10元，超过1个小时封顶20元，如果1.5小时出场，那个最多还是收20+10=30元
        [DataMember(Name = "enoughedFee")]
        public bool EnoughedFee { get; set; }

        /// <summary>
        /// 是否开启计费门槛
        /// </summary>
        /// <br/>
        /// 开启：10分钟10元，计费门槛为20分钟，如果使用了21分钟，应收11元；反之，计时为20分钟，应收10元
        /// <br/>
        /// 关闭：10分钟10元，应收11元
        [DataMember(Name = "kickSeconds")]
        public bool KickSeconds { get; set; }

        /// <summary>
        /// 分区集合（0--1；1-2；2-5；...,）
        /// </summary>
        [DataMember(Name = "zones")]
        public List<ZoneTimeLength> Zones { get; set; }
    }

    /// <summary>
    /// 计时计费分区
    /// </summary>
    [DataContract]
    public class ZoneTimeLength
    {
        /// <summary>
        /// 区间开始（单位：小时）
        /// </summary>
        [DataMember(Name = "zoneStart")]
        public float ZoneStart { get; set; }

        /// <summary>
        /// 区间结束（单位：小时，-1 表示无限制）
        /// </summary>
        [DataMember(Name = "zoneEnd")]
        public float ZoneEnd { get; set; }

        /// <summary>
        /// 单位时长（单位：分钟）
        /// </summary>
        [DataMember(Name = "unitMinutes")]
        public int UnitMinutes { get; set; }

        /// <summary>
        /// 应付单位（费用单位）
        /// </summary>
        [DataMember(Name = "unitFee")]
        public float UnitFee { get; set; }

        /// <summary>
        /// The parameterless constructor lets a deserializer create an instance and then fill the
        /// properties.
        /// </summary>
        public ZoneTimeLength() { }

        /// <summary>
        /// ZoneStart and ZoneEnd are in hours, with -1 as an open end, while UnitMinutes is in
        /// minutes. For example, new ZoneTimeLength(1, 2, 30, 5) describes the band from hour 1 to
        /// hour 2 billed at 5 per 30 minutes, which is two units for that full hour. New
        /// ZoneTimeLength(2, -1, 60, 10) charges 10 per hour from hour 2 onward.
        /// </summary>
        public ZoneTimeLength(float zoneStart, float zoneEnd, int unitMinutes, float unitFee)
        {
            ZoneStart = zoneStart;
            ZoneEnd = zoneEnd;
            UnitMinutes = unitMinutes;
            UnitFee = unitFee;
        }
    }
}
