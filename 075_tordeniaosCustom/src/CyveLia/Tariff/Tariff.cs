/*
 * Describes parking charge rules as data contracts with camel-case member names. ChargeRule holds
 * a rule's merchant, name, type codes, description and validity, plus a RuleInfo body typed as the
 * ChargeRuleType base. The KnownType attributes let a data-contract serializer write and read that
 * body as any of four subtypes, of which CRuleByTimes is defined here. SimpleHourFee is a
 * standalone pair of an hour count and a fee.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.Tariff
{
    [DataContract]
    public class SimpleHourFee
    {
        [DataMember(Name = "parkingHour")]
        public int ParkingHour { get; set; }

        [DataMember(Name = "parkingFee")]
        public float ParkingFee { get; set; }

        /// <summary>
        /// Declaring the two-argument constructor below removes the implicit parameterless one, so
        /// this empty constructor keeps new SimpleHourFee() available.
        /// </summary>
        public SimpleHourFee()
        {

        }

        public SimpleHourFee(int parkingHour, float parkingFee)
        {
            ParkingHour = parkingHour;
            ParkingFee = parkingFee;
        }
    }

    /// <summary>
    /// Rule body with a free period in minutes, a single price and a rounding flag; ChargeRule
    /// lists it as a known type so it can travel in ChargeRule.RuleInfo.
    /// </summary>
    [DataContract]
    public class CRuleByTimes : ChargeRuleType
    {
        /// <summary>
        /// 免费时长
        /// 单位：分钟
        /// </summary>
        [DataMember(Name = "freeMinutes")]
        public int FreeMinutes
        {
            get;
            set;
        }

        /// <summary>
        /// 价格
        /// 单位：元
        /// </summary>
        [DataMember(Name = "feeOneTime")]
        public float FeeOneTime
        {
            get;
            set;
        }

        /// <summary>
        /// 踢尾，不够一分钟按一分钟算
        /// </summary>
        [DataMember(Name = "kickSeconds")]
        public bool KickSeconds
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A data-contract serializer rejects a RuleInfo value whose runtime type is not declared;
    /// these four attributes are the ChargeRuleType subtypes it accepts in that member.
    /// </summary>
    [KnownType(typeof(CRuleSimpleHour))]
    [KnownType(typeof(CRuleZone))]
    [KnownType(typeof(CRuleByTimes))]
    [KnownType(typeof(CRuleTimeLength))]
    [DataContract]
    public class ChargeRule
    {
        [DataMember(Name = "merchantId")]
        public int MerchantId
        {
            get;
            set;
        }

        [DataMember(Name = "ruleName")]
        public string RuleName
        {
            get;
            set;
        }

        [DataMember(Name = "ruleType")]
        public int RuleType
        {
            get;
            set;
        }

        [DataMember(Name = "carSize")]
        public int CarSize
        {
            get;
            set;
        }

        [DataMember(Name = "parkingType")]
        public int ParkingType
        {
            get;
            set;
        }

        /// <summary>
        /// 可以为以下类型
        /// <see cref="CRuleSimpleHour"/>
        /// <see cref="CRuleZone"/>
        /// </summary>
        [DataMember(Name = "ruleInfo")]
        public ChargeRuleType RuleInfo
        {
            get;
            set;
        }

        [DataMember(Name = "ruleDesc")]
        public string RuleDesc
        {
            get;
            set;
        }

        [DataMember(Name = "validStatus")]
        public int ValidStatus
        {
            get;
            set;
        }
    }




}
