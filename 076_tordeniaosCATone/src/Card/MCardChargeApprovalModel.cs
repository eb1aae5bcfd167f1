using tordenia.os.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// Approval record for a charging permit in an area.
    /// </summary>
    [DataContract]
    public class MCardChargeApprovalModel : ResultData
    {
        /// <summary>
        /// 数据唯一标识符。
        /// </summary>
        [DataMember]
        public int AutoId { get; set; }

        /// <summary>
        /// 区域唯一标识符。
        /// <remarks>将通过它和APP端发送过来的CardType{1}进行关联。</remarks>
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 充电证编号。
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }

        /// <summary>
        /// 充电证有效期。即有效期的结束日期。
        /// </summary>
        [DataMember]
        public DateTime? ExpireDate { get; set; }

        /// <summary>
        /// 充电证有效年数。
        /// </summary>
        [DataMember]
        public int ChargeYears { get; set; }

        /// <summary>
        /// 充电证状态。
        /// </summary>
        [DataMember]
        public int Status { get; set; }

        /// <summary>
        /// 审核时间。
        /// </summary>
        [DataMember]
        public DateTime? ApproveTime { get; set; }

        /// <summary>
        /// 记录修改时间。
        /// </summary>
        [DataMember]
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// 状态/数组形式。
        /// <example>1,2</example>
        /// </summary>
        [DataMember]
        public string Statuses { get; set; }

        /// <summary>
        /// 区域名称。
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }
    }
}
