/*
 * Data contract for one licence plate record of a third-party user. It holds the plate's lock and
 * password-free payment switches, its audit times, monthly card IDs and an hour card window, adds
 * these fields to what ResultData already carries, and contains no logic.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// Only members marked DataMember enter the serialized contract, so a new property stays out of
    /// the payload until it gets the attribute.
    /// </summary>
    [DataContract]
    public class LicensePlateModel : ResultData
    {
        /// <summary>
        /// 车牌编号
        /// </summary>
        [DataMember]
        public long SeqNo
        {
            get;
            set;
        }

        /// <summary>
        /// 第三方系统用户ID
        /// </summary>
        [DataMember]
        public string OpenID
        {
            get;
            set;
        }

        /// <summary>
        /// 车牌号码
        /// </summary>
        [DataMember]
        public string LicensePlate
        {
            get;
            set;
        }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public string LicenseColor
        {
            get;
            set;
        }

        /// <summary>
        /// 是否默认车牌
        /// </summary>
        [DataMember]
        public bool IsDefault
        {
            get;
            set;
        }

        /// <summary>
        /// 锁定开关：0开启，1关闭,默认开启
        /// </summary>
        [DataMember(IsRequired = false)]
        public int LockStatus
        {
            // IsRequired = false lets a payload leave this member out; an omitted int keeps its
            // default 0, which the summary above names as open.
            get;
            set;
        }

        /// <summary>
        /// 免密支付开关：0开启，1关闭，默认关闭
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NoPswPayStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get;
            set;
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public DateTime UpdateDate
        {
            get;
            set;
        }

        /// <summary>
        /// 包月车ID串，逗号间隔
        /// </summary>
        [DataMember]
        public string MonthlyCardIDs
        {
            // Kept as one raw comma-separated string; nothing here splits or checks it, so callers
            // parse the IDs themselves.
            get;
            set;
        }
        /// <summary>
        /// 小时卡开始时间
        /// </summary>
        [DataMember]
        public DateTime StartTime
        {
            // StartTime and EndTime are non-nullable, so a window that was never set reads as
            // DateTime.MinValue rather than null.
            get;
            set;
        }
        /// <summary>
        /// 小时卡结束时间
        /// </summary>
        [DataMember]
        public DateTime EndTime
        {
            get;
            set;
        }
    }
}
