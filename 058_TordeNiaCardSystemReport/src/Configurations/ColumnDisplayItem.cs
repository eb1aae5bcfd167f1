namespace TordeNia.CardSystem.Report.Configurations
{
    /// <summary>
    /// 显示字段项
    /// </summary>
    public class ColumnDisplayItem : DisplayItem
    {
        /// <summary>
        /// 真实字段名
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// 翻译
        /// </summary>
        public bool T { get; set; }
        /// <summary>
        /// 隐藏
        /// </summary>
        public bool Hidden { get; set; }
        /// <summary>
        /// 统计
        /// </summary>
        public bool Total { get; set; }
        /// <summary>
        /// 默认值
        /// </summary>
        public string Default { get; set; }
        /// <summary>
        /// Json解析
        /// </summary>
        public string Json { get; set; }
        /// <summary>
        /// 合并设置
        /// </summary>
        public string Merge { get; set; }
    }
}
