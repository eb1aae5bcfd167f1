namespace ALROREN.Report.Models
{
    /// <summary>
    /// 报表数据集（分页）
    /// </summary>
    public class PageReportResult : TableReportResult
    {
        /// <summary>
        /// 读取的当前页
        /// </summary>
        public virtual int Page { get; set; }

        /// <summary>
        /// 每一页的数量
        /// </summary>
        public virtual int Size { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public virtual int Count { get; set; }
    }
}
