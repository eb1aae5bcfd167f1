using System;
using System.Runtime.Serialization;

namespace tordenia.os.Pub.BlackList
{
    /// <summary>
    /// 黑名单基础数据基类
    /// </summary>
    [DataContract]
    public class BlackListBase
    {
        /// <summary>
        /// 稳人卡号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }
        /// <summary>
        /// 一卡通卡号，需要将更新后的黑名单同步给一卡通时关联要用
        /// </summary>
        [DataMember]
        public string CardID { get; set; }
        /// <summary>
        /// 卡编码
        /// </summary>
        [DataMember]
        public string CardCode { get; set; }

        /// <summary>
        /// 免费停车标志
        /// </summary>
        [DataMember]
        public bool IsFree { get; set; }

        /// <summary>
        /// 黑名单类型,取值为：1-车辆黑名单 2-卡片黑名单
        /// </summary>
        [DataMember]
        public int BlackType { get; set; }

        /// <summary>
        /// 创建操作员 ID
        /// </summary>
        [DataMember]
        public int CreateOperID { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }
    }
}
