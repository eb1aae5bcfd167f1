/*
 * Describes a zoned parking tariff for CyveLia. CRuleZone holds rule-wide options such as free
 * minutes, daily and total caps and rounding flags, plus a list of ZoneFee entries. Each entry is
 * a time window charged per unit of minutes up to its own cap. Both types are data contracts, so
 * only members marked DataMember travel in serialization, under the JSON names given.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Tariff
{
    [global::System.Runtime.Serialization.DataContractAttribute]
    public class CRuleZone : ChargeRuleType
    {
        /// <summary>
        /// 免费分钟
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "freeMinutes")]
        public int FreeMinutes { get; set; }

        /// <summary>
        /// 纸票
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "dfPaper")]
        public float DfPaper { get; set; }

        /// <summary>
        /// 过收费结束时间免费
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "chargeFree")]
        public bool ChargeFree { get; set; }

        /// <summary>
        /// 日最大
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "dayMax")]
        public float DayMax { get; set; }

        /// <summary>
        /// 总费用最高
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "totalFeeMax")]
        public float TotalFeeMax { get; set; }

        /// <summary>
        /// 不满额按额计费
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "fillUp")]
        public bool FillUp { get; set; }

        /// <summary>
        /// end之后停车免费
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "enoughedFee")]
        public bool EnoughedFee { get; set; }

        /// <summary>
        /// 同一时间段合并计费
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "mergeSection")]
        public bool MergeSection { get; set; }

        /// <summary>
        /// 跨收费段--kickSeconds=false/单位分钟，==true/单位秒
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "kickSeconds")]
        public bool KickSeconds { get; set; }

        /// <summary>
        /// Each entry prices one time window. If the field is absent from incoming data,
        /// deserialization leaves the list null, so code reading it must check before iterating.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "zoneFees")]
        public List<ZoneFee> ZoneFees { get; set; }
    }

    [global::System.Runtime.Serialization.DataContractAttribute]
    public class ZoneFee
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "zoneStart")]
        public string ZoneStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "zoneEnd")]
        public string ZoneEnd { get; set; }

        /// <summary>
        /// 多少分钟算1个计费单位，整数
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "unitMinutes")]
        public int UnitMinutes { get; set; }

        /// <summary>
        /// 一个计费单位为unitFee
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "unitFee")]
        public float UnitFee { get; set; }

        /// <summary>
        /// 本时间段最高收费
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name = "zoneMax")]
        public float ZoneMax { get; set; }

        /// <summary>
        /// The empty constructor lets serializers and object initializers create an entry,
        /// alongside the full constructor.
        /// </summary>
        public ZoneFee() { }

        /// <summary>
        /// Sets all five fields in one call and stores them exactly as given. Nothing checks that
        /// the start precedes the end or that the unit length is positive. For example, unitMinutes
        /// 30, unitFee 2 and zoneMax 20 describe a charge of 2 per 30-minute unit in that window,
        /// capped at 20.
        /// </summary>
        public ZoneFee(string zoneStart, string zoneEnd, int unitMinutes, float unitFee, float zoneMax)
        {
            ZoneStart = zoneStart;
            ZoneEnd = zoneEnd;
            UnitMinutes = unitMinutes;
            UnitFee = unitFee;
            ZoneMax = zoneMax;
        }

    }
}
