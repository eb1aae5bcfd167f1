/*
 * Defines a data-contract base type for charging rules and one concrete rule that bills by the
 * hour. The base has only a protected empty constructor, so every instance is a subclass.
 * CRuleSimpleHour holds a grace period in minutes, a daily cap, two flags and a list of per-hour
 * fee entries, all serialized under the camelCase names in their DataMember attributes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Tariff
{
    /// <summary>
    /// 收费规则基类
    /// </summary>
    [DataContract]
    public abstract class ChargeRuleType
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        protected ChargeRuleType()
        { }
    }

    /// <summary>
    /// 按小时，超过一定时间按次
    /// </summary>
    [DataContract]
    public class CRuleSimpleHour : ChargeRuleType
    {
        private int _freeMinutes;
        /// <summary>
        /// The cap is a float, so a two-decimal amount such as 12.35 is held only approximately in
        /// binary.
        /// </summary>
        private float _dayMax;
        private bool _chargeFree;
        private bool _kickSeconds;
        /// <summary>
        /// Null until assigned, because no empty list is created here; a rule deserialized without
        /// simpleHourFees must be null-checked before iterating.
        /// </summary>
        private List<SimpleHourFee> _simpleHourFees;

        /// <summary>
        /// 免费时长 豁免分钟数
        /// </summary>
        [DataMember(Name = "freeMinutes")]
        public int FreeMinutes
        {
            get { return _freeMinutes; }
            set { _freeMinutes = value; }
        }
        /// <summary>
        /// 单日最高收费 当日最高金额 支持两位小数
        /// </summary>
        [DataMember(Name = "dayMax")]
        public float DayMax
        {
            get { return _dayMax; }
            set { _dayMax = value; }
        }
        /// <summary>
        /// 免费时长是否计费 true/false：是/否
        /// </summary>
        [DataMember(Name = "chargeFree")]
        public bool ChargeFree
        {
            get { return _chargeFree; }
            set { _chargeFree = value; }
        }
        /// <summary>
        /// true/false：是/否
        /// </summary>
        [DataMember(Name = "kickSeconds")]
        public bool KickSeconds
        {
            get { return _kickSeconds; }
            set { _kickSeconds = value; }
        }
        /// <summary>
        /// 小时收费标准
        /// </summary>
        [DataMember(Name = "simpleHourFees")]
        public List<SimpleHourFee> SimpleHourFees
        {
            get { return _simpleHourFees; }
            set { _simpleHourFees = value; }
        }
    }
}
