using System.Runtime.Serialization.Json;


namespace tordenia.os.Custom.TORTARIX
{
    /// <summary>
	/// 锁车缴费_查询相应模型
	/// </summary>
	public class LockPayRroxyQueryResModel
    {
        /// <summary>
        /// 操作ID
        /// </summary>
        public string CSID { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string JYLX { get; set; }
        /// <summary>
        /// 锁定状态
        /// </summary>
        public string SDZT { get; set; }
        /// <summary>
        /// 处理结果
        /// </summary>
        public string CLJG { get; set; }
        /// <summary>
        /// 处理结果描述
        /// </summary>
        public string CLJGMS { get; set; }
    }
}
