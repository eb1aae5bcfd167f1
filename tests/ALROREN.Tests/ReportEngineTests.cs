/*
 * Both tests insert a few rows tagged with a fresh random value into Sys_OperLog and describe a
 * report over them in an XML string. DefaultConfigProvider.CreateConfig reads that XML into
 * Config, which is then handed to a report provider whose Handle takes a Filter and returns a
 * table plus a row count. The assertions check which rows come back and the count.
 */
using System;
using System.IO;
using System.Xml;
using ALROREN.Report.Models;
using ALROREN.Report.Providers;
using TordeNia.CardSystem.Function;
using TordeNia.Common.Data;
using TordeNia.Common.Localization;
using Xunit;

namespace ALROREN.Tests
{
    /// <summary>The config-driven report engine (ALROREN.Report) over the SQL Server stand-in.</summary>
    [Collection("SqlServer")]
    public class ReportEngineTests
    {
        readonly SqlServerFixture fixture;
        public ReportEngineTests(SqlServerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Returns every text unchanged, so the providers work with labels exactly as written.
        /// </summary>
        class Identity : ITranslate { public string T(string text) => text; }

        [Fact]
        public void AReportWithAQueryCte_AndAFilterWithoutDefault_ListsItsRowsAndCountsThem()
        {
            // Eight hex characters from a new GUID separate these rows from rows left by other
            // runs, so the CTE matches exactly the three inserted here.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            foreach (var n in new[] { 1, 2, 3 })
                DbHelperMSSQL.ExecuteSql("insert into Sys_OperLog(WorkStationNo,Description,LogID3) values('" + tag + "','op" + n + "'," + n + ")");
            // laid out as a hand-written report file is
            string xml = @"<configuration type='sql' page='false'>
  <name>Operation log</name>
  <fields>
    <column name='What' field='Description'/>
    <column name='Kind' field='LogID3'/>
  </fields>
  <filter>
  </filter>
  <query>
    <cte>with mine as (select Description, LogID3 from Sys_OperLog where WorkStationNo='" + tag + @"')</cte>
    <body>select * from mine</body>
    <orders><order field='LogID3'/></orders>
  </query>
  <total>
  </total>
</configuration>";
            var t = new Identity();
            using (var db = new DbContext(fixture.ConnectionString))
            {
                var config = new DefaultConfigProvider(db, t);
                // Config is filled by this call, so it must run before Config is read.
                config.CreateConfig(XmlReader.Create(new StringReader(xml)));
                Assert.NotNull(config.Config.Query.Body);

                ReportResult result = new SqlReportProvider(db, config.Config, t).Handle(new Filter("{}", true));

                Assert.Equal(3, result.Table.Rows.Count);
                // The order on LogID3 puts the row inserted with n = 1 first, so its Description
                // is op1.
                Assert.Equal("op1", result.Table.Rows[0]["Description"]);
                // Count is compared as a long, hence 3L rather than 3.
                Assert.Equal(3L, result.Count);
            }
        }

        [Fact]
        public void AReportWithAQueryParameter_ListsTheRowsOfAValueWithAnApostrophe()
        {
            string tag = "O'" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Doubling the apostrophe keeps the SQL literal valid, so the stored value is the tag
            // itself, with one apostrophe.
            DbHelperMSSQL.ExecuteSql("insert into Sys_OperLog(WorkStationNo,Description,LogID3) values('" + tag.Replace("'", "''") + "','op1',1)");
            string xml = @"<configuration type='sql' page='false'>
  <name>Operation log</name>
  <fields>
    <column name='What' field='Description'/>
  </fields>
  <filter>
  </filter>
  <query>
    <cte></cte>
    <body>select Description, LogID3 from Sys_OperLog where WorkStationNo='{ws}'</body>
    <orders><order field='LogID3'/></orders>
  </query>
  <total>
  </total>
</configuration>";
            var t = new Identity();
            using (var db = new DbContext(fixture.ConnectionString))
            {
                var config = new DefaultConfigProvider(db, t);
                config.CreateConfig(XmlReader.Create(new StringReader(xml)));
                // The filter's left side names ws, matching the {ws} placeholder in the query
                // body, and its right side carries the tag with its apostrophe as written.
                var filter = new Filter("{\"filter\":{\"left\":\"ws\",\"operator\":\"=\",\"right\":\"" + tag + "\"}}", true);

                ReportResult result = new ParameterSqlReportProvider(db, config.Config, t).Handle(filter);

                Assert.Equal("op1", result.Table.Rows[0]["Description"]);
                Assert.Equal(1L, result.Count);
            }
        }
    }
}
