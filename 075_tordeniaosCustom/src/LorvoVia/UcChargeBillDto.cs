/*
 * Bill data for one parking stay: lot code, plate, pre-settlement key, duration in minutes, amount
 * due in cents, and billing start and end as formatted strings.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    [DataContract]
    public class UcChargeBillDto

    {
        private string _parklotCode;
        private string _plateNo;
        private string _preBillUuid;
        /// <summary>
        /// Nullable lets the reply carry null for parkingTime, leaving the value unset rather than
        /// 0.
        /// </summary>
        private Nullable<Int64> _parkingTime;
        /// <summary>
        /// Cost is in cents, so 1250 means 12.50 in the currency unit.
        /// </summary>
        private int _cost;
        /// <summary>
        /// _billingStartTime backs the property BillingStartTimeost, but the wire key is the
        /// DataMember name billingStartTime, so the property name does not affect serialization.
        /// </summary>
        private string _billingStartTime;
        /// <summary>
        /// Both billing times stay strings in yyyy-MM-dd HH:mm:ss form; nothing here parses or
        /// checks them.
        /// </summary>
        private string _billingEndTime;

        [DataMember(Name = "parklotCode")]
        public string ParklotCode { get => _parklotCode; set => _parklotCode = value; }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string PlateNo { get => _plateNo; set => _plateNo = value; }

        /// <summary>
        /// 预结算记录主键
        /// </summary>
        [DataMember(Name = "preBillUuid")]
        public string PreBillUuid { get => _preBillUuid; set => _preBillUuid = value; }

        /// <summary>
        /// 停车总时长 单位：分钟 
        /// </summary>   
        [DataMember(Name = "parkingTime")]
        public Nullable<Int64> ParkingTime { get => _parkingTime; set => _parkingTime = value; }

        /// <summary>
        /// 本次应收(单位 分)
        /// </summary>
        [DataMember(Name = "cost")]
        public int Cost { get => _cost; set => _cost = value; }

        /// <summary>
        /// 计费开始--时间格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "billingStartTime")]
        public string BillingStartTimeost { get => _billingStartTime; set => _billingStartTime = value; }

        /// <summary>
        ///计费结束--时间格式：yyyy-MM-dd HH:mm:ss
        /// </summary>
        [DataMember(Name = "billingEndTime")]
        public string BillingEndTime { get => _billingEndTime; set => _billingEndTime = value; }
    }
}
