using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Linq.Expressions;
using Dicts = System.Collections.Generic.IDictionary<string, object>;

using ALROREN.Pub.TelneVia;

namespace ALROREN.Pub.Card
{
    /// <summary>
    /// 卡片基本信息
    /// </summary>
    [DataContract]
    public class ParkCardBase
    {
        /// <summary>
        /// 同步更新方式（如0=增、1=改、2=删、3=清空、4=导入）
        /// </summary>
        [DataMember]
        public int SyncType { get; set; }
        /// <summary>
        /// 同步版本号
        /// </summary>
        [DataMember]
        public int SyncVersion { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }
        /// <summary>
        /// 车主/租户工号
        /// </summary>
        [DataMember]
        public string UserNo { get; set; }
        /// <summary>
        /// 卡片物理ID
        /// </summary>
        [DataMember]
        public string CardID { get; set; }
        /// <summary>
        /// 卡号对应的实体卡号码
        /// </summary>
        [DataMember]
        public string NumNo { get; set; }
        /// <summary>
        /// 分组ID(与车主重复记录方式相同)
        /// </summary>
        [DataMember]
        public int GroupID { get; set; }
        /// <summary>
        /// 为TRUE表示为主卡，否则为副卡
        /// </summary>
        [DataMember]
        public bool? IsMasterCard { get; set; }
        /// <summary>
        /// 为TRUE表示延取预约（使用过一次后该标志置FALSE）
        /// </summary>
        [DataMember]
        public bool? Reserved { get; set; }
        /// <summary>
        /// 卡片有效的停车场区
        /// </summary>
        [DataMember]
        public string ParkingArea { get; set; }
        /// <summary>
        /// 为TRUE表示卡录入了密码
        /// </summary>
        [DataMember]
        public bool? HasPassword { get; set; }
        /// <summary>
        /// 月租户资费产生月租费用方式（月租定义为数值型）
        /// </summary>
        [DataMember]
        public int MonthTariffID { get; set; }
        /// <summary>
        /// 为TRUE表示卡拖欠费用
        /// </summary>
        [DataMember]
        public bool? IfOwe { get; set; }
        /// <summary>
        /// 为TRUE表示特殊授权（用于满位时）
        /// </summary>
        [DataMember]
        public bool? AllGrant { get; set; }
        /// <summary>
        /// 为TRUE表示表示自动生成计费周期卡（非显示）
        /// </summary>
        [DataMember]
        public bool? HasBasement { get; set; }
        /// <summary>
        /// 自动生成卡片结束日期（可与有效期结束日不同）
        /// </summary>
        [DataMember]
        public DateTime BasementExpiry { get; set; }
        /// <summary>
        /// 限制计费车类对应的ID（作废卡忽略）
        /// </summary>
        [DataMember]
        public int TimeLtdCarTypeID { get; set; }
        /// <summary>
        /// 储值计费车类对应的ID（作废卡忽略）
        /// </summary>
        [DataMember]
        public int StoredLtdCarTypeID { get; set; }
        /// <summary>
        /// 发卡日期
        /// </summary>
        [DataMember]
        public DateTime IssueDate { get; set; }
        /// <summary>
        /// 卡片开始日期（续期则为原结束日加1）
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }
        /// <summary>
        /// 卡片结束日期
        /// </summary>
        [DataMember]
        public DateTime ExpiryDate { get; set; }
        /// <summary>
        /// 卡片暂停日期
        /// </summary>
        [DataMember]
        public DateTime SuspendDate { get; set; }
    }
}
