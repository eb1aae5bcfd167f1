/*
 * Searches on the administrators' pages are driven through the site's own postbacks, with the fake
 * console of the shared SiteFixture standing in for the service behind each page. Every test logs
 * on, then calls Search. Search reads the page's form, primes the console's answer for one
 * operation and clears that operation's recorded request, then posts back the search button. Each
 * test then checks the rows the page rendered from that answer, and the request text the page
 * sent. Answers and Requests are keyed by operation and shared by every test in the "Site"
 * collection, so each search resets the entry it later reads.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using tordenia.CATone.WSModel;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The administrators' search pages, searched as a browser does: the page is opened, its search button posted back with
    /// the search fields, and the rows the console's service gives for that search are listed.
    /// </summary>
    [Collection("Site")]
    public class SearchPagesTests
    {
        /// <summary>
        /// the fixture shared by the "Site" collection; its Console holds, per operation, the
        /// answer to give and the last request received.
        /// </summary>
        readonly SiteFixture site;
        /// <summary>
        /// built over the same fixture and used here only for logging on, sending requests with a
        /// cookie jar and reading forms.
        /// </summary>
        readonly AccountTests accounts;
        public SearchPagesTests(SiteFixture fixture) { site = fixture; accounts = new AccountTests(fixture); }

        /// <summary>
        /// the console park's local administrator, whom both the admin pages (AdminPageBase) and the administrators' view of a
        /// page (from=3, for the users of its admin access rights) let in
        /// </summary>
        CookieContainer LocalAdministratorLoggedOn()
        {
            // logs on at the admin login page, with this user given for the logon operation; the
            // returned jar must go with every later request of the test.
            return accounts.LoggedOn("Admin/Login.aspx", "LoginAdminByComplex",
                new UserModel { UserID = SiteFixture.AdminID, UserName = "operator", UserType = UserType.LocalAdmin, Status = 1, Mobile = "13800000511" });
        }

        /// <summary>opens the page, then posts back its search button with the fields given, the console answering the search with answer</summary>
        string Search(string path, CookieContainer jar, string operation, ResResult answer, params string[] fields)
        {
            // the page is fetched first because the form that is posted back is read from its
            // text, hidden fields included.
            AccountTests.Reply page = accounts.Send(path, jar);
            Assert.Equal(HttpStatusCode.OK, page.Status);
            // every field the page's form holds is posted unless changed below, just as a browser
            // would post it.
            var form = AccountTests.FormOf(page.Text);
            // a browser posts no value for a list without options
            foreach (Match empty in Regex.Matches(page.Text, "<select name=\"([^\"]+)\"[^>]*>\\s*</select>"))
                form.Remove(empty.Groups[1].Value);
            // fields are name/value pairs, so ("txtCardNo", "M7") sets form["txtCardNo"] = "M7"
            // and overrides the page's value; an odd count makes fields[i + 1] throw
            // IndexOutOfRangeException.
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            // a WebForms postback names the control that raised it in __EVENTTARGET, so the page
            // handles this post as a click of btnSearch.
            form["__EVENTTARGET"] = "btnSearch";
            form["__EVENTARGUMENT"] = "";
            // the answer must be set before the post, since the page renders whatever the console
            // returns for this operation; it replaces any answer an earlier search left.
            site.Console.Answers[operation] = answer;
            // without this removal, the check below could pass on a request left by an earlier
            // search, not one sent by this postback.
            site.Console.Requests.TryRemove(operation, out _);

            AccountTests.Reply res = accounts.Send(path, jar, form);

            Assert.Equal(HttpStatusCode.OK, res.Status);
            // the page text is the failure message, so a failed search shows what the page
            // rendered.
            Assert.True(site.Console.Requests.ContainsKey(operation), res.Text);
            return res.Text;
        }

        /// <summary>
        /// Total is the row count, so Rows() answers with Total 0 and an empty List.
        /// </summary>
        static ResResult Rows(params ResultData[] rows)
        {
            return new ResResult { Total = rows.Length, List = rows };
        }

        [Fact]
        public void CardPaymentSearchesFindThePaymentsOfTheTypedCard()
        {
            CookieContainer jar = LocalAdministratorLoggedOn();
            // the row the console returns for the monthly card search; the test reuses it for the
            // stored card search.
            var payment = new OrderModel { AreaID = 7, OrderNo = "M7001", BarCode = "M7", Amount = 100, TradeTime = DateTime.Today.AddHours(9), Status = OrderStatus.IsPayment, PayType = PayType.AliPay };

            string monthly = Search("Card/MonthlyCardPaySearch.aspx?from=3", jar, "OrderService/GetOrderList", Rows(payment), "txtCardNo", "M7");

            Assert.Contains("M7001", monthly);
            // the recorded request text is matched field by field with the pattern
            // AccountTests.Field builds from a name and a value.
            string request = site.Console.Requests["OrderService/GetOrderList"];
            Assert.Matches(AccountTests.Field("BarCode", "M7"), request);
            Assert.Matches(AccountTests.Field("AreaID", "7"), request);

            // only the order number changes, so "S7001" in the page can only come from the second
            // answer; Search clears the first recorded request before posting.
            payment.OrderNo = "S7001";
            string stored = Search("Card/StoredCardPaySearch.aspx?from=3", jar, "OrderService/GetOrderList", Rows(payment), "txtCardNo", "S7");

            Assert.Contains("S7001", stored);
            request = site.Console.Requests["OrderService/GetOrderList"];
            Assert.Matches(AccountTests.Field("BarCode", "S7"), request);
            // the stored card search must also send ChargeType SCardCharge; the monthly search is
            // not checked for it.
            Assert.Matches(AccountTests.Field("ChargeType", "SCardCharge"), request);
        }

        [Fact]
        public void RefundSearchTotalsTheRefundsOfTheTypedOrder()
        {
            CookieContainer jar = LocalAdministratorLoggedOn();
            // a single refund, so the total the page prints equals its RefundFee of 12.35.
            var refund = new RefundOrderConditionModel { AreaID = 7, OrderNo = "R7001", RefundFee = 12.35, Status = OrderStatus.RefundSuccess, PayType = PayType.AliPay };

            string res = Search("Park/RefundSearch.aspx?from=3", jar, "OrderService/GetRefundOrderList", Rows(refund), "txtOrderNo", "R7001");

            // the total of the refunds found
            Assert.Contains("退款总金额：12.35", res);
            string request = site.Console.Requests["OrderService/GetRefundOrderList"];
            Assert.Matches(AccountTests.Field("OrderNo", "R7001"), request);
            Assert.Matches(AccountTests.Field("AreaID", "7"), request);
        }

        [Fact]
        public void CarsInTheParkAndTheirLocationsAreFoundByPlate()
        {
            CookieContainer jar = LocalAdministratorLoggedOn();
            var car = new CarInOutModel { AreaID = 7, LicensePlate = "粤B71001", InDate = DateTime.Today.AddHours(8) };

            // this page is opened without from=3 and is still searched by the local administrator.
            string inPark = Search("Car/ParkInSearch.aspx", jar, "CarService/GetCurrCarInOutListPage", Rows(car), "txtSearchNo", "粤B71");

            Assert.Contains("粤B71001", inPark);
            Assert.Matches(AccountTests.Field("SearchNo", "粤B71"), site.Console.Requests["CarService/GetCurrCarInOutListPage"]);

            var location = new ParkLocationModel { AreaID = 7, LicensePlate = "粤B71002", ParkLotName = "B-017", InDate = DateTime.Today.AddHours(8) };
            string located = Search("Car/ParkLocationSearch.aspx?from=3", jar, "CarService/GetParkLocationOfPage", Rows(location), "txtSearchNo", "粤B71002");

            Assert.Contains("B-017", located);
            // InDate of today at 8 hours must be shown as the date in yyyy-MM-dd followed by
            // 08:00:00.
            Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd") + " 08:00:00", located);
            Assert.Matches(AccountTests.Field("LicensePlate", "粤B71002"), site.Console.Requests["CarService/GetParkLocationOfPage"]);
        }

        [Fact]
        public void GateRecordSearchResetDropsTheTypedGateName()
        {
            CookieContainer jar = LocalAdministratorLoggedOn();
            // the console answers with no rows; only the sent GateName is checked.
            string searched = Search("Park/GateIODataSearch.aspx?from=3", jar, "GateInOutService/GetList", Rows(), "txtGateName", "东门");
            Assert.Matches(AccountTests.Field("GateName", "东门"), site.Console.Requests["GateInOutService/GetList"]);

            // the form is read from the searched page, so its gate name box still holds 东门 when
            // reset is posted.
            var form = AccountTests.FormOf(searched);
            form["__EVENTTARGET"] = "btnReset";
            form["__EVENTARGUMENT"] = "";
            AccountTests.Reply reset = accounts.Send("Park/GateIODataSearch.aspx?from=3", jar, form);

            Assert.Equal(HttpStatusCode.OK, reset.Status);
            Assert.DoesNotContain("东门", reset.Text);
            // the recorded request is not cleared before reset, so this passes only if reset sends
            // GetList again without the typed gate name.
            Assert.DoesNotMatch(AccountTests.Field("GateName", "东门"), site.Console.Requests["GateInOutService/GetList"]);
        }

        [Fact]
        public void AccessRecordSearchFindsTheSwipesOfTheTypedCard()
        {
            CookieContainer jar = LocalAdministratorLoggedOn();
            var swipe = new AcssInOutModel { AreaID = 7, CardNo = "A7001", UserName = "门禁用户", GateName = "东门", IODate = DateTime.Today.AddHours(8), IOFlag = 1 };

            string res = Search("Park/AcssIODataSearch.aspx?from=3", jar, "AcssInOutService/GetList", Rows(swipe), "txtCardNo", "A70");

            Assert.Contains("东门", res);
            // the partial card number is sent as typed, A70 and not the full A7001.
            Assert.Matches(AccountTests.Field("CardNo", "A70"), site.Console.Requests["AcssInOutService/GetList"]);
        }

        [Fact]
        public void CardAndDodgedTollSearchesFindTheirRows()
        {
            CookieContainer jar = LocalAdministratorLoggedOn();
            var toll = new DodgingTollModel { AreaID = 7, LicensePlate = "粤B72001", CardNo = "D72001", InDateTime = DateTime.Today.AddHours(7), OutDateTime = DateTime.Today.AddHours(8), DodgingTollAmount = 15 };

            string dodged = Search("Card/DodgingTollSearch.aspx?from=3", jar, "DodgingTollService/GetDodgingTolls", Rows(toll), "txtLicensePlate", "粤B72001");

            Assert.Contains("D72001", dodged);
            Assert.Matches(AccountTests.Field("LicensePlate", "粤B72001"), site.Console.Requests["DodgingTollService/GetDodgingTolls"]);

            // a card Status of 3 is expected to be shown as 正常.
            var card = new CardModel { CardNo = "C7001", CardID = "7001", Status = 3 };
            string cards = Search("Card/CardList.aspx?from=3", jar, "CardService/GetCardList", Rows(card), "txtSearchNo", "C70");

            Assert.Contains("C7001", cards);
            Assert.Contains("正常", cards);
            // the search number typed in txtSearchNo goes to the service as CardCode.
            Assert.Matches(AccountTests.Field("CardCode", "C70"), site.Console.Requests["CardService/GetCardList"]);
        }

        [Fact]
        public void RedInvoiceSearchFindsTheTypedInvoice()
        {
            // these pages are logged on through AdminLoggedOn, not as the local administrator, and
            // are opened without from=3.
            CookieContainer jar = accounts.AdminLoggedOn();
            var red = new RedEInvoiceModel { AreaId = 7, EInvoiceCode = "044001", EInvoiceNumber = "E7001", LicensePlate = "粤B73001", Status = 1, CreateTime = DateTime.Today };

            string res = Search("Invoice/ERedInvoiceSearch.aspx", jar, "InvoiceService/GetRedEInvoiceList", Rows(red), "txtEInvoiceNumber", "E7001");

            Assert.Contains("粤B73001", res);
            Assert.Matches(AccountTests.Field("EInvoiceNumber", "E7001"), site.Console.Requests["InvoiceService/GetRedEInvoiceList"]);
        }

        [Fact]
        public void SmsRecordSearchesFindTheRecordsOfTheTypedAddress()
        {
            CookieContainer jar = accounts.AdminLoggedOn();
            DateTime sent = DateTime.Today.AddHours(9);

            string observed = Search("Sms/SmsObserveSearch.aspx", jar, "SmsService/GetSmsObserveList",
                Rows(new SmsObserveModel { IPAddress = "10.0.0.71", Mobile = "13800000571", SmsTime = sent }), "txtIPAddress", "10.0.0.71");
            Assert.Contains("13800000571", observed);
            Assert.Matches(AccountTests.Field("IPAddress", "10.0.0.71"), site.Console.Requests["SmsService/GetSmsObserveList"]);

            string locked = Search("Sms/SmsObserveLockSearch.aspx", jar, "SmsService/GetSmsObserveLockSingleList",
                Rows(new SmsObserveLockSingleModel { IPAddress = "10.0.0.72", UserName = "lock-72", SmsCount = 31, CreateTime = sent, LastSmsTime = sent }), "txtIPAddress", "10.0.0.72");
            Assert.Contains("lock-72", locked);
            Assert.Matches(AccountTests.Field("IPAddress", "10.0.0.72"), site.Console.Requests["SmsService/GetSmsObserveLockSingleList"]);

            string lockedAll = Search("Sms/SmsObserveLockAllSearch.aspx", jar, "SmsService/GetSmsObserveLockAllList",
                Rows(new SmsObserveLockAllModel { UserName = "lock-all-73", SmsCount = 500, CreateTime = sent, LastSmsTime = sent }), "txtChargeTimeStart", sent.ToString("yyyy-MM-dd"));
            Assert.Contains("lock-all-73", lockedAll);

            string total = Search("Sms/SmsObserveTotal.aspx", jar, "SmsService/GetSmsObserveTotalList",
                Rows(new SmsObserveTotalModel { IPAddress = "10.0.0.74", Status = 1, LastSmsTime = sent }), "txtIPAddress", "10.0.0.74");
            // a locked address is offered its unlocking
            Assert.Contains("取消IP锁定", total);
            Assert.Matches(AccountTests.Field("IPAddress", "10.0.0.74"), site.Console.Requests["SmsService/GetSmsObserveTotalList"]);
        }

        [Fact]
        public void IntercomRecordSearchFindsTheCallsOfTheTypedDevice()
        {
            CookieContainer jar = accounts.AdminLoggedOn();
            // the call is answered at 9:00 and finished 125 seconds later, and 125 = 2 × 60 + 5 is
            // shown as 2分5秒.
            var call = new IntercomRecordModel { AreaID = 7, DeviceName = "岗亭7", Status = IntercomStatus.OK, RequestDateTime = DateTime.Today.AddHours(9),
                ResponseDateTime = DateTime.Today.AddHours(9), FinishDateTime = DateTime.Today.AddHours(9).AddSeconds(125) };

            string res = Search("Intercom/IntercomRecordSearch.aspx", jar, "IntercomRecordService/GetIntercomRecordList", Rows(call), "txtDeviceName", "岗亭7");

            // the length of the finished call
            Assert.Contains("2分5秒", res);
            // the device name is sent exactly as typed in txtDeviceName.
            Assert.Matches(AccountTests.Field("DeviceName", "岗亭7"), site.Console.Requests["IntercomRecordService/GetIntercomRecordList"]);
        }
    }
}
