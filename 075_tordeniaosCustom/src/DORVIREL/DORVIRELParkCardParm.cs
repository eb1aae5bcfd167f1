using System.Collections.Generic;

namespace tordenia.os.Custom.DORVIREL
{
    /// <summary>
    /// Field names are camelCase and serialized as they stand, so they must match the platform
    /// exactly.
    /// </summary>
    public class DORVIRELParkCardParm
    {
        /// <summary>
        /// Starts empty, never null, so callers can add items directly.
        /// </summary>
        public List<DORVIRELParkCardItem> dataItems { get; set; }
        public DORVIRELParkCardParm()
        {
            dataItems = new List<DORVIRELParkCardItem>();
        }
    }

    public class DORVIRELParkCardItem
    {
        /// <summary>
        /// GUID，只能做后续读取条目的标识，不具备实际管理意义，不能作为永久的ID，不能作为系统间信息对接和匹配的标识。
        /// </summary>
        public string itemId { get; set; }
        /// <summary>
        /// 卡片号码，卡片ID
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 卡片标签印刷号
        /// </summary>
        public string physcalCode { get; set; }
        /// <summary>
        /// UUID, 唯一标识一个人，被分配给
        /// </summary>
        public string personId { get; set; }
        /// <summary>
        /// 卡片类型（地磅 停车）
        /// </summary>
        public string mediumType { get; set; }
        /// <summary>
        /// 卡片状态, 0卡片正常，1卡片损坏，2卡片过期未续费，3卡片过期已续费，4卡片丢失，5卡挂失后找到，99其他
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 开卡日期（yyyy-MM-dd hh:mm:ss）
        /// </summary>
        public string openDate { get; set; }
        /// <summary>
        /// 押金金额
        /// </summary>
        public string depositMoney { get; set; }
        /// <summary>
        /// 开户人ID
        /// </summary>
        public string operatorId { get; set; }
        /// <summary>
        /// 开户人姓名
        /// </summary>
        public string operatorName { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 同步时间戳（13 的长整型）
        /// </summary>
        public long timestamp { get; set; }

    }
}
