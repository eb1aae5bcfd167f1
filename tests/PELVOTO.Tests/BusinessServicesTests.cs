/*
 * Calls the site's business services over HTTP as a logged-on operator and checks fragments of the
 * JSON or text they answer. Each test seeds rows through the shared fixture's database first, and
 * some check the database again after a call to show what a save wrote or left in place. The
 * constructor logs on once per test instance and keeps the cookies, so every Get below carries
 * that operator's session. Behind runs a page class inside the test process with a hand-built
 * HttpContext and session. This reaches a page's right check when its URL would only answer the
 * dongle refusal.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using NPOI.HSSF.UserModel;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>The JSON services under 045's Business/, each asked for its list or record by a logged-on operator.</summary>
    [Collection("PelvotoSite")]
    public class BusinessServicesTests
    {
        readonly PelvotoSiteFixture site;
        readonly SiteTests web;
        readonly CookieContainer cookies;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test logs on afresh and gets its own
        /// cookie container.
        /// </summary>
        public BusinessServicesTests(PelvotoSiteFixture fixture) { site = fixture; web = new SiteTests(fixture); cookies = web.LoggedOn(); }

        /// <summary>
        /// Prefixes /Business/ so each test names paths relative to that folder. The shared cookies
        /// make the call run as the logged-on operator.
        /// </summary>
        string Get(string path) { return web.Get("/Business/" + path, cookies); }

        [Fact]
        public void Tariffs_ListTheFeeModesChargePeriodsAndDetailTable()
        {
            // Tariff 71 gets a day period from 08:00 to 20:00. Only the time of day matters in
            // these values: the night segment below runs from 20:00 to 08:00 of the next day, so
            // it crosses midnight.
            site.Db.Scalar("insert into Park_ChargePeriod(TariffID, PeriodName, StTime, EndTime) values(@p0, 'day', '1970-01-01 08:00', '1970-01-01 20:00')", 71);
            site.Db.Scalar("insert into Park_ChargePeriodSeg(TariffID, PeriodName, StTime, EndTime, CycTime, TempFlag) values(@p0, 'night', '1970-01-01 20:00', '1970-01-02 08:00', 24, 0)", 71);
            site.Db.Scalar("insert into Park_TariffD3(TariffID, CycleNo, T0100, T2400) values(@p0, 1, 5, 50)", 71);

            // Only entry 1, OnlyGT24, is asserted. Other fee modes may appear in the list without
            // failing the test.
            Assert.Contains("{\"id\":1,\"name\":\"OnlyGT24\"}", Get("ParkTariff/Service1.ashx?action=GetFeeModes"));
            Assert.Contains("\"PeriodName\":\"day\"", Get("ParkChargePeriod/Service.ashx?action=GetsByID&id=71"));
            Assert.Contains("\"PeriodName\":\"night\"", Get("ParkChargePeriod/Service.ashx?action=GetsByIDSeg&id=71"));
            // Asks for the detail table of tariff 71 at 60 minutes. The seeded row must come back
            // with CycleNo 1, T0100 5 and T2400 50, with CycleNo and T0100 next to each other in
            // the JSON.
            string hourly = Get("ParkTariffD/Service.ashx?action=Gets&tid=71&minutes=60");
            Assert.Contains("\"CycleNo\":1,\"T0100\":5,", hourly);
            Assert.Contains("\"T2400\":50", hourly);
        }

        [Fact]
        public void ChargePeriods_ASaveThatStopsAtALaterPeriodKeepsTheStoredOnes()
        {
            // This stored period is what the failing save below must leave untouched.
            site.Db.Scalar("insert into Park_ChargePeriod(TariffID, PeriodName, StTime, EndTime) values(@p0, 'day', '1970-01-01 08:00', '1970-01-01 20:00')", 74);
            // the second period's charge, 2.5, is no whole number: the save stops there
            string periods = "[{\"TariffID\":74,\"PeriodName\":\"new\",\"SectCharge\":\"2\"},{\"TariffID\":74,\"PeriodName\":\"bad\",\"SectCharge\":\"2.5\"}]";
            // Record.Exception keeps whatever Get throws. The test only needs the call to fail,
            // not any particular status or message.
            Assert.NotNull(Record.Exception(() => Get("ParkChargePeriod/Service.ashx?action=SaveList&json=" + Uri.EscapeDataString(periods))));

            // After the failed save the stored 'day' period is still listed and 'new' is not. So
            // the valid first element was not kept either.
            string json = Get("ParkChargePeriod/Service.ashx?action=GetsByID&id=74");
            Assert.Contains("\"PeriodName\":\"day\"", json);
            Assert.DoesNotContain("\"PeriodName\":\"new\"", json);
        }

        [Fact]
        public void TollDevices_ListWithTheirMerchantAndSite()
        {
            site.Db.Scalar("insert into Park_BusinessSet(BusinessName, Status) values(@p0, 0)", "Mall-POS");
            site.Db.Scalar("insert into Pub_Site(SiteID, SiteName) values(@p0, @p1)", 31, "North gate");
            // The device takes its BusinessID from the merchant inserted just above, through
            // insert…select, because that identity is not known in advance.
            site.Db.Scalar("insert into Park_TollDevice(DeviceID, DeviceName, CommType, Channel, BusinessID, SiteID) " +
                           "select 9, @p0, 0, '10.0.0.9', BusinessID, 31 from Park_BusinessSet where BusinessName='Mall-POS'", "POS-1");

            // The assertions below need BusinessName and SiteName to sit next to each other in
            // each device's JSON.
            string json = Get("ParkToll/ParkTollDevice/Service.ashx?action=Gets");

            Assert.Contains("\"DeviceName\":\"POS-1\"", json);
            Assert.Contains("\"BusinessName\":\"Mall-POS\",\"SiteName\":\"North gate\"", json);

            // a new terminal (TollDevID 0) saved from the edit form's JSON joins the list
            Assert.Equal("true", Get("ParkToll/ParkTollDevice/Service.ashx?action=Save&json=" +
                Uri.EscapeDataString("{\"TollDevID\":0,\"DeviceID\":10,\"DeviceName\":\"POS-2\",\"CommType\":0,\"Channel\":\"10.0.0.10\",\"SiteID\":31}")));
            // A fresh Gets after the save must list the new terminal.
            Assert.Contains("\"DeviceName\":\"POS-2\"", Get("ParkToll/ParkTollDevice/Service.ashx?action=Gets"));
        }

        [Fact]
        public void ArmingMonitor_ReportsTheEntriesOfWatchedPlatesAfterTheLastId()
        {
            // The highest id is read before seeding, so the new entry can be asked for relative to
            // it.
            long last = long.Parse(Get("ParkArming/MonitorService.asmx?action=GetMaxID"));
            // The watched plate B-ARM1 is a substring of the entry's plate 粤B-ARM12. The monitor
            // reports that entry with LP set to the watched plate.
            site.Db.Scalar("insert into Park_ArmingSet(LicensePlate, Phone, Remark) values(@p0, '13800000000', 'stolen')", "B-ARM1");
            site.Db.Scalar("insert into Park_InDataDetail(CardNo, InDateTime, InLicensePlate, InControllerNo) values('ARM', @p0, @p1, 'CT000041')",
                new DateTime(2026, 3, 2, 8, 0, 0), "粤B-ARM12");

            // The two inserts must raise the reported max id by exactly one.
            Assert.Equal(last + 1, long.Parse(Get("ParkArming/MonitorService.asmx?action=GetMaxID")));
            // GetsNew with the earlier max id answers the entries after it. The controller
            // CT000041 is shown by its display name through ControllerNoDisplay.
            string json = Get("ParkArming/MonitorService.asmx?action=GetsNew&id=" + last);
            Assert.Contains("\"LicensePlate\":\"粤B-ARM12\",\"InDateTime\":\"2026-03-02 08:00:00\"", json);
            Assert.Contains("\"ControllerNoDisplay\":\"Barrier 1\",\"LP\":\"B-ARM1\"", json);
        }

        [Fact]
        public void AuditReceipt_FindsAnOrderOfTheSecondOrderTable()
        {
            // The order is seeded only into Pub_AudioOrder2, so finding it shows GetOrder searches
            // that table.
            site.Db.Scalar("insert into Pub_AudioOrder2(AudioNo, PlateNo, InControlNo) values(@p0, '粤B-AUD9', 'CT000041')", "AO-9");

            string json = Get("ParkAudit/Reports/Service.ashx?action=GetOrder&audioNo=AO-9");

            Assert.Contains("\"PlateNo\":\"粤B-AUD9\"", json);
            Assert.Contains("\"InControlNoDisplay\":\"Barrier 1\"", json);
        }

        [Fact]
        public void AuditReceipt_IsRefusedToAnOperatorWithoutItsRight()
        {
            // an operator of a role that holds no rights, logged on as the site logs operators on
            site.Db.Scalar("insert into Pub_Role_Info(FullName, IsEnable, CreateTime) values('Cashier', 1, @p0)", DateTime.Now);
            // max(AutoID) picks the newest 'Cashier' role in case earlier runs left others. The
            // password is stored DESEncrypt-encrypted, and the logon below passes the same
            // encrypted string.
            site.Db.Scalar("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) " +
                           "select '', 'cashier1', 'cashier1', @p0, '', '', '', max(AutoID) from Pub_Role_Info where FullName='Cashier'", TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt("s3cret"));
            // A separate cookie container keeps the cashier's session apart from the fixture
            // operator's.
            var cashier = new CookieContainer();
            web.Get("/LogonService.ashx?action=Logon&uid=cashier1&psw=" + Uri.EscapeDataString(TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt("s3cret")) + "&callback=cb", cashier);

            // HttpWebRequest is used directly here. GetResponse raises a non-success answer as a
            // WebException, and the test needs that response's status code.
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + "Business/ParkAudit/Reports/Service.ashx?action=GetOrder&audioNo=AO-9");
            req.CookieContainer = cashier;
            var refused = Assert.Throws<WebException>(() => req.GetResponse().Dispose());

            // The service refuses an operator without the right with status 508.
            Assert.Equal(508, (int)((HttpWebResponse)refused.Response).StatusCode);
        }

        [Fact]
        public void InOutParameters_ListTheirChoices()
        {
            // Each insert feeds one of the lists below. GetControllers is not seeded here, so its
            // CT000041 / Barrier 1 entry comes from the data the fixture's database already holds.
            site.Db.Scalar("insert into Park_Similitude(Character, Numbers) values(@p0, 'B')", "8");
            site.Db.Scalar("insert into Park_OutRemark(OutRemark, Remark) values(1, @p0)", "peak free");
            site.Db.Scalar("insert into Sys_TypeList(SysType, ItemID, ItemName, LangID) values('DeductionSet', 3, @p0, 1)", "deduct first");

            Assert.Contains("\"Character\":\"8\",\"Numbers\":\"B\"", Get("ParkInOutParams/Service1.asmx?action=GetSimilitudes"));
            Assert.Contains("\"Text\":\"peak free\"", Get("ParkInOutParams/Service1.asmx?action=GetPeakModelFreeList"));
            Assert.Contains("{\"Key\":3,\"Value\":\"deduct first\"}", Get("ParkInOutParams/Service1.asmx?action=GetDeductionSets"));
            Assert.Contains("{\"ControllerNo\":\"CT000041\",\"FullName\":\"Barrier 1\"}", Get("ParkInOutParams/Service1.asmx?action=GetControllers"));
        }

        [Fact]
        public void OverspeedAlarm_ListsAndOpensARule()
        {
            // OverspeedStart 60 is used again as the lookup key to read back the generated AutoId.
            site.Db.Scalar("insert into Park_Overspeed(OverspeedStart, OverspeedEnd, OverspeedNumber, BlackNumber) values(@p0, 80, 3, 5)", 60);
            object id = site.Db.Scalar("select AutoId from Park_Overspeed where OverspeedStart=@p0", 60);

            Assert.Contains("\"OverspeedStart\":60,\"OverspeedEnd\":80", Get("ParkOverspeedAlarm/service.asmx?action=Gets"));
            // Get answers camel-cased names in a fixed order, so the whole answer is compared as
            // one string.
            Assert.Equal("{\"autoId\":" + id + ",\"overspeedStart\":60,\"overspeedEnd\":80,\"overspeedNumber\":3,\"blackNumber\":5}",
                Get("ParkOverspeedAlarm/service.asmx?action=Get&autoId=" + id));
        }

        [Fact]
        public void Ledger_ImportsTheVehiclesOfASheet()
        {
            // Builds an .xls in memory with NPOI. Row 0 holds the 14 column titles, and row 1
            // holds one vehicle whose values sit at the same index as their titles.
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet();
            string[] header = { "车牌号", "环保登记编号或内部管理号牌", "注册日期", "车辆识别代码", "发动机号码", "排放阶段", "随车清单", "行驶证", "运输货物名称", "运输量(吨)", "车队名称", "车牌颜色", "燃料类型", "车辆类型" };
            string[] vehicle = { "粤B-LDG01", "ENV-1", "2020-05-01", "VIN-1", "ENG-1", "国5", "list", "licence", "sand", "12", "fleet", "蓝", "汽油", "其它" };
            var headerRow = sheet.CreateRow(0);
            var vehicleRow = sheet.CreateRow(1);
            for (int c = 0; c < header.Length; c++)
            {
                headerRow.CreateCell(c).SetCellValue(header[c]);
                vehicleRow.CreateCell(c).SetCellValue(vehicle[c]);
            }
            // The file is written under the site's root so the service can resolve the
            // ~/ledger.xls path it is given.
            using (var file = File.Create(Path.Combine(site.Site.Root, "ledger.xls"))) book.Write(file);

            string json = Get("ParkLedger/Service.ashx?action=GetImport&filepath=~/ledger.xls");

            Assert.Contains("\"IsSuccess\":true", json);
            // The import wrote a Park_LedgerLaster row keyed by plate, with the second column's
            // value as its EnvironmentalCode.
            Assert.Equal("ENV-1", site.Db.Scalar("select EnvironmentalCode from Park_LedgerLaster where LicensePlate=@p0", "粤B-LDG01"));
        }

        [Fact]
        public void ServicesBehindTheDongleCheck_AnswerItsRefusal()
        {
            // Every one of these services answers the same script, which alerts the dongle error
            // and sends the browser to the logon page. The body is compared whole.
            foreach (var path in new[] { "ParkAllInOne/Service.ashx?action=Gets", "ParkMonthPreferential/Service.ashx?action=Gets", "ParkParams/ParamsEdit.ashx?action=Get",
                "ParkPurchaseCoupon/Service1.ashx?action=GetBusinesses", "ParkTariff/Download.ashx?action=ReportProgress", "ParkTariff/service/FreePayService1.asmx?method=SearchFreeTimeList",
                "ParkToll/ParkBusinessSet/Service.ashx?action=Gets", "ParkToll/ParkTollDevice/Service1.ashx?action=Gets" })
                Assert.Equal("<script language='javascript'>alert('加密狗出错!');top.location.href='/WebManage/Logon.aspx'</script>", Get(path));
        }

        /// <summary>Runs a page behind its dongle check (which refuses here) on the query, for the operator, as the site's host runs it
        /// (Response.End ends it by aborting its thread); answers what it wrote.</summary>
        static string Behind<T>(string query, TordeNia.CardSystem.Role.Entity.Pub_Operator oper, Action<T> run) where T : TordeNia.CardSystem.Role.WebUI.BasePage
        {
            // Whatever the page writes to its response lands in this writer, which Behind returns
            // at the end.
            var writer = new StringWriter();
            // The path is fixed. Only the query, carrying action, method and arguments, differs
            // between calls.
            var context = new HttpContext(new HttpRequest("", "http://localhost/Business/service.ashx", query), new HttpResponse(writer));
            // An in-process session container is attached so context.Session works. The operator
            // is then stored under the session key the test sets.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.Session["TordeNia.RoleSystemSeession"] = oper;
            typeof(HttpContext).GetMethod("BeginTimeoutPossible", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(context, null);
            // The page is created without running any constructor, so its fields start empty. The
            // loop below fills the ones that point at the request.
            var page = (T)FormatterServices.GetUninitializedObject(typeof(T));
            // Walks from Page up to object and sets every non-public instance field typed
            // HttpContext, HttpRequest or HttpResponse to the built context and its parts. Fields
            // declared on T and BasePage themselves are not visited.
            for (var type = typeof(Page); type != null; type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    if (f.FieldType == typeof(HttpContext)) f.SetValue(page, context);
                    else if (f.FieldType == typeof(HttpRequest)) f.SetValue(page, context.Request);
                    else if (f.FieldType == typeof(HttpResponse)) f.SetValue(page, context.Response);
            // pageMember is set directly because no constructor ran to fill it.
            page.pageMember = oper;
            // HttpContext.Current is set for code that reads the static, and cleared in finally so
            // later tests do not see this context.
            HttpContext.Current = context;
            // Response.End aborts the thread. Thread.ResetAbort stops that abort so the test
            // continues and returns what was written before it.
            try { run(page); }
            catch (ThreadAbortException) { Thread.ResetAbort(); }
            finally { HttpContext.Current = null; }
            return writer.ToString();
        }

        [Fact]
        public void ServicesBehindTheDongleCheck_RefuseAChangeToAnOperatorWithoutTheRightOfTheirList()
        {
            // an operator whose role holds the park-area right (11020200) alone, as the log-on loads it
            var clerk = new TordeNia.CardSystem.Role.Entity.Pub_Operator { OperName = "areaclerk" };
            // The role holds only the right 11020200 and none of the rights checked below.
            clerk.role.FullName = "AreaClerk";
            clerk.role.purview.Add(new TordeNia.CardSystem.Role.Entity.Pub_Role_Resource_Relation { Role_Resource = { Code = "11020200" } });
            // Behind runs the pages inside the test process, so the DAL's static connection must
            // point at the site's database here.
            TordeNia.CardSystem.Function.DbHelperMSSQL.connectionString = site.Db.ConnectionString;

            // the all-in-one terminals, whose list asks for right 11021605
            object terminal = site.Db.Scalar("insert into Park_AllInOne(ControllerNo, LedAddress) values('CT000041', 1); select SCOPE_IDENTITY()");
            // The all-in-one Delete answers this refusal text. The count of 1 after it shows the
            // row was not deleted.
            Assert.Equal("没有权限", Behind<PELVOTO.WebUI.Business.ParkAllInOne.Service>("action=Delete&json=" + terminal, clerk, page => page.Handle()));
            Assert.Equal(1L, Convert.ToInt64(site.Db.Scalar("select count(*) from Park_AllInOne where ID=@p0", Convert.ToInt32(terminal))));

            // the free-time list, kept under the tariffs' right 11020300
            object free = site.Db.Scalar("insert into Park_LicensePlateDiscount(LicensePlate, EveryDayFreeTime) values('粤B-FRE01', 60); select SCOPE_IDENTITY()");
            // The free-time service refuses with its own text. The count after it shows the
            // discount row is still there.
            Assert.Equal("你没有权限", Behind<PELVOTO.WebUI.Business.ParkTariff.service.FreePayService1>("method=Remove&id=" + free, clerk, page => page.Remove()));
            Assert.Equal(1L, Convert.ToInt64(site.Db.Scalar("select count(*) from Park_LicensePlateDiscount where AutoId=@p0", Convert.ToInt32(free))));
        }
    }
}
