using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;

namespace tordenia.WSConsole.Models
{
    /// <summary>
    /// 会员信息[销帐红包活动extra字段需要返回]
    /// </summary>
    public class MembershipInfo
    {
        /// <summary>
        /// 是否是会员
        /// </summary>
        public bool isMember { get; set; }
        /// <summary>
        /// 证件号
        /// </summary>
        public string memberCardId { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneNumber { get; set; }
        /// <summary>
        /// 会员开始时间
        /// </summary>
        public DateTime issueDate { get; set; }
        /// <summary>
        /// 会员结束时间
        /// </summary>
        public DateTime endDate { get; set; }
        /// <summary>
        /// 会员等级描述
        /// </summary>
        public string level { get; set; }

        /// <summary>
        /// 是否是VIP用户
        /// </summary>
        public bool isVipUser { get; set; }
        /// <summary>
        /// 会员是否支持预约
        /// </summary>
        public bool canReserve { get; set; }
        /// <summary>
        /// 本账户计费方式，0：不计费，1：固定金额，2；分段计时，3；免费，4，按小时段收费
        /// </summary>
        public long calculateType { get; set; }
        /// <summary>
        /// /结帐时享受的折扣类型，1：金额折扣，2：时间折扣，3：收费时段折扣，6：全免
        /// </summary>
        public long discountType { get; set; }
        /// <summary>
        /// 结帐时享受的折扣值为现金时单位为元，为时间时单位为分钟，为时段时单位为小时
        /// </summary>
        public long discountValue { get; set; }
        /// <summary>
        /// 折扣描述
        /// </summary>
        public string discountDesc { get; set; }

        /// <summary>
        /// 扩展扩展属性【按实际情况返回】
        /// {"vipuser":"1","vipstatus":"2","vippark":"($parkid)"}
        /// </summary>
        public IDictionary<string, string> extra { get; set; }
    }
}
