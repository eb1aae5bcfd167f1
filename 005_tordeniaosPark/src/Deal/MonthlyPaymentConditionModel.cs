using System;
using System.Runtime.Serialization;

namespace tordenia.os.Park.Deal
{
    /// <summary>
    /// Inherits every DataMember of MonthlyPaymentBase. PayerPerNo and CardCode have no
    /// [DataMember], so under [DataContract] they are not serialized and a value set by a client
    /// never reaches the service. TopCount, LastDays and UploadStatus are nullable so that "not
    /// given" can be told apart from 0.
    /// </summary>
    [DataContract]
    public class MonthlyPaymentConditionModel : MonthlyPaymentBase
    {
        /// <summary>
        ///     同步时间
        /// </summary>
        [DataMember]
        public DateTime SyncTime { get; set; }

        /// <summary>
        ///     缴费日期（起）
        /// </summary>
        [DataMember]
        public DateTime PayDateStart { get; set; }

        /// <summary>
        ///     缴费日期（止）
        /// </summary>
        [DataMember]
        public DateTime PayDateEnd { get; set; }

        /// <summary>
        ///     服务期（起）
        /// </summary>
        [DataMember]
        public DateTime CurExpiryStart { get; set; }

        /// <summary>
        ///     服务期（止）
        /// </summary>
        [DataMember]
        public DateTime CurExpiryEnd { get; set; }

        /// <summary>
        ///     上期服务期（起）
        /// </summary>
        [DataMember]
        public DateTime PreExpiryStart { get; set; }

        /// <summary>
        ///     上期服务期（止）
        /// </summary>
        [DataMember]
        public DateTime PreExpiryEnd { get; set; }

        /// <summary>
        /// 车主证件号码
        /// </summary>
        public string PayerPerNo { get; set; }

        /// <summary>
        /// 卡码
        /// </summary>
        public string CardCode { get; set; }

        /// <summary>
        ///     条数，最多100
        /// </summary>
        [DataMember]
        public int? TopCount { get; set; }

        /// <summary>
        ///     近天数
        /// </summary>
        [DataMember]
        public int? LastDays { get; set; }

        /// <summary>
        ///     上传状态 0上传，1未上传
        /// </summary>
        [DataMember]
        public int? UploadStatus { get; set; }
    }
}
