namespace ALROREN.Report.Models
{
    /// <summary>
    /// 分页报表配置
    /// </summary>
    public class PageReportConfig : ReportConfig
    {
    }
}
