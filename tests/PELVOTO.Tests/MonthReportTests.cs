using System;
using System.IO;
using PELVOTO.ReportProvider;
using TordeNia.CardSystem.Report;
using Xunit;

namespace PELVOTO.Tests
{
    // The monthly report: its provider turns the year and month picked in the report filter into the
    // entry and exit date ranges of the configured SQL.
    public class MonthReportTests
    {
        static MonthReportProvider Provider()
        {
            string path = Path.Combine(Path.GetTempPath(), "pelvoto-month-report.cfg");
            File.WriteAllText(path,
                "<report><reportName>Month</reportName><sql>select a.CardNo, 'in' IOTypeName from Park_InOutData a where 1=1 {{InDateTime}} " +
                "union all select a.CardNo, 'out' IOTypeName from Park_InOutData a where 1=1 {{OutDateTime}}</sql></report>");
            return new MonthReportProvider(path);
        }

        static Filter MonthFilter(string condition)
        {
            return new Filter("{\"fields\":[\"CardNo\",\"IOTypeName\"],\"filter\":" + condition + "}");
        }

        [Fact]
        public void DecemberRunsFromTheFirstUpToTheFirstOfJanuary()
        {
            string sql = Provider().BuildSql(MonthFilter(
                "{\"left\":{\"left\":\"year\",\"operator\":\"=\",\"right\":2026},\"operator\":\"and\",\"right\":{\"left\":\"month\",\"operator\":\"=\",\"right\":12}}"));

            Assert.Contains("(a.InDateTime >= '2026-12-01') and (a.InDateTime < '2027-01-01')", sql);
            Assert.Contains("(a.OutDateTime >= '2026-12-01') and (a.OutDateTime < '2027-01-01')", sql);
            // The year and month terms only pick the range; they are no columns of the report's SQL.
            Assert.DoesNotContain("year", sql);
            Assert.DoesNotContain("month", sql);
        }

        [Fact]
        public void AYearWithoutAMonthIsRefused()
        {
            Assert.Throws<ArgumentException>(() => Provider().BuildSql(MonthFilter("{\"left\":\"year\",\"operator\":\"=\",\"right\":2026}")));
        }
    }
}
