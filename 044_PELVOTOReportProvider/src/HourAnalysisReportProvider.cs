/*
 * Runs the configured report query, translates the whole result, then returns one page of its
 * rows. Totals are computed over every row, so paging never changes them.
 */
using System.Data;
using System.Linq;
using TordeNia.CardSystem.Report.Expressions;
using TordeNia.CardSystem.Report.Providers;
using TordeNia.CardSystem.Report;

namespace PELVOTO.ReportProvider
{
    public class HourAnalysisReportProvider: ConfigReportProvider
    {
        public HourAnalysisReportProvider(string configPath) :
            base(configPath) { }

        public override ReportSource GetDataSource(TordeNia.CardSystem.Report.Filter filter)
        {
            var pageIndex = filter.GetValue<int>("pageIndex"); var pageSize = filter.GetValue<int>("pageSize");
            // A page size of zero means no paging, so every row fits in one page.
            pageSize = pageSize == 0 ? int.MaxValue : pageSize;
            var startIndex = pageIndex * pageSize;
            var sql = BuildSql(filter);
            DataSet ds = DataProvider.QueryDS(sql);
            if (ds == null || ds.Tables == null || ds.Tables.Count == 0)
            {
                return null;
            }
            this.TranslateData(ds.Tables[0], this.Fields);
            int totalCount = ds.Tables[0].Rows.Count;
            // Only a start strictly past the end yields null. For example, pageIndex 2 and
            // pageSize 10 over 20 rows give startIndex 20 and an empty page.
            if (startIndex > totalCount)
            {
                return null;
            }
            // Clone copies only the schema, and ImportRow then copies each selected row into it.
            DataTable dt = ds.Tables[0].Clone();
            var qitems = from item in ds.Tables[0].Rows.Cast<DataRow>().Skip(startIndex).Take(pageSize) select item;
            foreach (var item in qitems)
            {
                dt.ImportRow(item);
            }
            var total = PrepareTotal(ds.Tables[0], filter);
            return new ReportSource(dt, total, totalCount) { TextFields = { Title = ReportName }, UsePage = true };
        }
    }   
}
