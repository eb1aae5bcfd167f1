using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.LicensePlate
{
    /// <summary>
    /// Plate record for a user, with its lock, no-password-pay and validity-window fields. Every
    /// listed member goes over the wire under its property name.
    /// </summary>
    [DataContract]
    public class LicensePlateModel : ResultData
    {
        /// <summary>
        /// 数据自增id
        /// </summary>
        [DataMember]
        public long SeqNo { get; set; }

        /// <summary>
        /// 微信端用户ID
        /// </summary>
        [DataMember]
        public string OpenID { get; set; }


        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 车牌颜色
        /// </summary>
        [DataMember]
        public string LicenseColor { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        /// <summary>
        /// With IsRequired = false, a message that leaves this member out still deserializes, and
        /// the value stays 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int LockStatus { get; set; }

        /// <summary>
        /// Optional in the same way as LockStatus, so a missing value reads as 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NoPswPayStatus { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }

        /// <summary>
        ///拥有的有效的月卡列表（以,分隔）
        /// </summary>
        [DataMember]
        public string MonthlyCardIDs { get; set; }

        /// <summary>
        /// StartTime and EndTime are plain DateTime, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }
    }

}
