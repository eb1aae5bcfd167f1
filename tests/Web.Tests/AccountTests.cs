/*
 * Drives the running site over HTTP the way a browser does and checks both the pages it returns
 * and the requests it makes to the console. Send fetches or posts one path with a cookie jar and
 * returns the raw answer without following redirects. FormOf rebuilds a page's form from its HTML,
 * and FormWithCode adds the code read off a verification picture. LogOn, LoggedOn and
 * MerchantLoggedOn build on these to return a jar that is already logged on. Each test first
 * stores in site.Console.Answers what an operation, keyed "Service/Operation", should answer, then
 * matches the text kept under the same key in site.Console.Requests against Field patterns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using tordenia.CATone.WSModel;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The jobs behind the site's logins, logged on as a user does: the car owner and the administrator on their login
    /// pages with the code of the verification picture (UserService.LoginByComplex, LoginAdminByComplex), the merchant on
    /// the merchant login (BusinessService.Login); the site then knows them by its session, or a remembered merchant by the
    /// cookies it leaves.
    /// </summary>
    [Collection("Site")]
    public class AccountTests
    {
        /// <summary>
        /// Shared by every test of the "Site" collection, so console answers and recorded requests
        /// left by one test are still there in the next unless overwritten or removed.
        /// </summary>
        readonly SiteFixture site;
        public AccountTests(SiteFixture fixture) { site = fixture; }

        /// <summary>
        /// A complete copy of one response: the body is read out in full, so the response can be
        /// disposed before the test looks at it. Text decodes the body as UTF-8.
        /// </summary>
        internal sealed class Reply
        {
            public HttpStatusCode Status;
            public string Location;
            public string ContentType;
            public string Disposition;
            public byte[] Body;
            public string Text => System.Text.Encoding.UTF8.GetString(Body);
        }

        /// <summary>
        /// Asks for BaseUrl + path, with path given without a leading slash. With form null the
        /// request is a GET; otherwise it is a url-encoded POST. Cookies go to and come back into
        /// jar, so the jar carries the session from one call to the next.
        /// </summary>
        internal Reply Send(string path, CookieContainer jar, IDictionary<string, string> form = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path);
            // Redirects are not followed, so a test sees the 302 and its Location instead of the
            // page it points to.
            req.AllowAutoRedirect = false;
            req.UserAgent = "Mozilla/5.0";
            req.CookieContainer = jar;
            req.Timeout = 120000;
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                // Only the values are encoded; keys are sent as they are. {mobile: "13800000501",
                // password: "Pa55word"} becomes "mobile=13800000501&password=Pa55word".
                byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => f.Key + "=" + WebUtility.UrlEncode(f.Value))));
                using (var s = req.GetRequestStream())
                    s.Write(data, 0, data.Length);
            }
            HttpWebResponse answer;
            try { answer = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { answer = (HttpWebResponse)e.Response; }
            using (var resp = answer)
            using (var body = new MemoryStream())
            {
                resp.GetResponseStream().CopyTo(body);
                return new Reply
                {
                    Status = resp.StatusCode, Location = resp.Headers["Location"], ContentType = resp.ContentType,
                    Disposition = resp.Headers["Content-Disposition"], Body = body.ToArray(),
                };
            }
        }

        /// <summary>the fields a browser posts back from a page's form (inputs and the selected options)</summary>
        internal static Dictionary<string, string> FormOf(string page)
        {
            // A later field with the same name replaces an earlier one. Every input is taken
            // whatever its type or checked state, so a checkbox is always posted unless the caller
            // removes it.
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
            {
                Match name = Regex.Match(input.Value, "name=\"([^\"]+)\"");
                Match value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                // An input with no value attribute is posted as "". Values are HTML-decoded, so
                // encoded hidden fields go back as the browser would send them.
                if (name.Success) form[name.Groups[1].Value] = value.Success ? WebUtility.HtmlDecode(value.Groups[1].Value) : "";
            }
            // The name must be the first attribute after "<select ". Singleline lets the options
            // span lines, and the lazy match ends at the first "</select>".
            foreach (Match select in Regex.Matches(page, "<select name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Prefers an option whose first attribute is selected="selected", and falls back
                // to the first option with a value. A select with no options is posted as "".
                // Option values are not HTML-decoded.
                Match chosen = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!chosen.Success) chosen = Regex.Match(select.Groups[2].Value, "<option [^>]*value=\"([^\"]*)\"");
                form[select.Groups[1].Value] = chosen.Success ? chosen.Groups[1].Value : "";
            }
            return form;
        }

        /// <summary>an element of a request's body with its value (the serializer may prefix and qualify it)</summary>
        internal static string Field(string name, string value)
        {
            // Builds a regex that allows a namespace prefix and attributes on the element. The
            // value must be followed directly by "</". Field("AreaID", "7") therefore matches
            // "<a:AreaID>7</a:AreaID>" but not "<AreaID>70</AreaID>". Name and value are inserted
            // into the pattern unescaped.
            return "<(\\w+:)?" + name + "( [^>]*)?>" + value + "</";
        }

        /// <summary>
        /// the form of a page with a verification picture as a browser posts it back, with the code read off the picture;
        /// while a picture can't be read the page is asked again for a new one
        /// </summary>
        Dictionary<string, string> FormWithCode(string path, CookieContainer jar, string pictureId)
        {
            // Tries at most six pages. On the sixth the form is returned even when the code is
            // still null.
            for (int tries = 1; ; tries++)
            {
                Reply page = Send(path, jar);
                // Takes the picture's src from the element whose id is pictureId and keeps only
                // the part from images/verificationCode on, so Send can request it relative to
                // BaseUrl.
                Match picture = Regex.Match(page.Text, "id=\"" + pictureId + "\" src=\"[^\"]*/(images/verificationCode/[^\"]+\\.jpg)\"");
                Assert.True(picture.Success, page.Text);
                // The picture is fetched with the same jar as the page, so it comes under the same
                // session cookies as the post that follows. A null result counts as unread.
                string code = VerificationPicture.Read(Send(picture.Groups[1].Value, jar).Body);
                if (code != null || tries == 6)
                {
                    var form = FormOf(page.Text);
                    form["verificationCode"] = code;
                    return form;
                }
                // the site draws a client at most one picture a second
                System.Threading.Thread.Sleep(1100);
            }
        }

        /// <summary>logs on at a login page (Login.aspx, Admin/Login.aspx) with the console taking the user's password</summary>
        Reply LogOn(string loginPath, CookieContainer jar, string operation, UserModel user)
        {
            // Stores the answer first, since the login post is what makes the site call this
            // operation.
            site.Console.Answers["UserService/" + operation] = new ResResult { Data = user };
            var form = FormWithCode(loginPath, jar, "ucLogin_imgLoginVerificationCodeImage");
            form["mobile"] = user.Mobile;
            form["password"] = "Pa55word";
            return Send(loginPath, jar, form);
        }

        /// <summary>
        /// Anything other than a 302 fails here, so a test that uses the returned jar is known to
        /// be logged on.
        /// </summary>
        internal CookieContainer LoggedOn(string loginPath, string operation, UserModel user)
        {
            var jar = new CookieContainer();
            Reply res = LogOn(loginPath, jar, operation, user);
            Assert.Equal(HttpStatusCode.Found, res.Status);
            return jar;
        }

        /// <summary>
        /// A system user whose id is the fixture's AdminID.
        /// </summary>
        static UserModel Admin()
        {
            return new UserModel { UserID = SiteFixture.AdminID, UserName = "admin", UserType = UserType.SysUser, Status = 1, Mobile = "13800000501" };
        }

        internal CookieContainer AdminLoggedOn()
        {
            return LoggedOn("Admin/Login.aspx", "LoginAdminByComplex", Admin());
        }

        [Fact]
        public void AdminLogOnGoesToTheAdminMainPage()
        {
            // A fresh jar, so this logon does not depend on any session from another test.
            Reply res = LogOn("Admin/Login.aspx", new CookieContainer(), "LoginAdminByComplex", Admin());

            Assert.Equal(HttpStatusCode.Found, res.Status);
            Assert.Contains("/AdminMain.aspx", res.Location);
            string request = site.Console.Requests["UserService/LoginAdminByComplex"];
            // The mobile number typed on the page is what goes to the console as complexId.
            Assert.Matches(Field("complexId", "13800000501"), request);
            Assert.Matches(Field("password", "Pa55word"), request);
        }

        [Fact]
        public void AdminEntryPageSendsAUserOfATypeTheAdminMainPageAllowsThere()
        {
            // An area owner who logs on at the admin login is still sent to AdminMain from the
            // admin entry page.
            CookieContainer jar = LoggedOn("Admin/Login.aspx", "LoginAdminByComplex",
                new UserModel { UserID = SiteFixture.AdminID, UserName = "owner", UserType = UserType.AreaOwner, Status = 1, Mobile = "13800000501" });

            Assert.Contains("/AdminMain.aspx", Send("Admin/Default.aspx", jar).Location);
        }

        [Fact]
        public void AdminLogOnTheConsoleRefusesAnswersItsMessageOnTheLoginPage()
        {
            // ErrCode 1 is the refusal. Its ErrMsg is expected to come back in an alert on a 200
            // page, not as a redirect.
            site.Console.Answers["UserService/LoginAdminByComplex"] = new ResResult { ErrCode = 1, ErrMsg = "权限不足，无法登录管理端" };
            var jar = new CookieContainer();
            var form = FormWithCode("Admin/Login.aspx", jar, "ucLogin_imgLoginVerificationCodeImage");
            form["mobile"] = "13800000601";
            form["password"] = "Pa55word";

            Reply res = Send("Admin/Login.aspx", jar, form);

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("alert('权限不足，无法登录管理端')", res.Text);
            // not logged on: the admin pages still send the client to the login
            Assert.Contains("/Admin/Login.aspx", Send("Admin/Default.aspx", jar).Location);
        }

        [Fact]
        public void AdminLogOnCodeOfAPictureIsTakenOnce()
        {
            // The first answer refuses, so that the code is used up without anyone being logged
            // on.
            site.Console.Answers["UserService/LoginAdminByComplex"] = new ResResult { ErrCode = 1, ErrMsg = "密码错误" };
            var jar = new CookieContainer();
            var form = FormWithCode("Admin/Login.aspx", jar, "ucLogin_imgLoginVerificationCodeImage");
            form["mobile"] = "13800000501";
            form["password"] = "Pa55word";
            // the code passes once: the console is asked and refuses
            Assert.Contains("alert('密码错误')", Send("Admin/Login.aspx", jar, form).Text);

            // the same code posted again is refused before the console is asked
            site.Console.Answers["UserService/LoginAdminByComplex"] = new ResResult { Data = Admin() };
            // The same dictionary, so the same verificationCode is posted again. The console now
            // accepts, and the refusal can only come from the site.
            Reply res = Send("Admin/Login.aspx", jar, form);

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("alert('验证码错误')", res.Text);
            Assert.Contains("/Admin/Login.aspx", Send("Admin/Default.aspx", jar).Location);
        }

        [Fact]
        public void SystemAdminPagesSendAnAdminOtherThanTheSystemAdminAwayOnAPostBackToo()
        {
            // A property manager logs on, to check the pages kept for the system admin.
            CookieContainer jar = LoggedOn("Admin/Login.aspx", "LoginAdminByComplex",
                new UserModel { UserID = SiteFixture.AdminID, UserName = "manager", UserType = UserType.PropertyManager, Status = 1, Mobile = "13800000501" });

            foreach (string page in new[] { "Sys/SysConfig.aspx", "Users/SysUserManage.aspx" })
            {
                // A bare postback with only the two event fields and no view state, to show the
                // page turns the user away before handling any event.
                Reply res = Send(page, jar, new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["__EVENTARGUMENT"] = "" });

                Assert.Equal(HttpStatusCode.Found, res.Status);
                // sent to the default page, as on the first request
                Assert.Contains("/Default.aspx?from=", res.Location);
            }
        }

        [Fact]
        public void AdminAreaListShowsTheConsolesAreas()
        {
            // Asserts that one label is absent from the list and another is present, and that area
            // P7 appears in a cell.
            Reply res = Send("PropertyManage/AreaList.aspx", AdminLoggedOn());

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<td>P7</td>", res.Text);
            // the only main area may not be deleted
            Assert.DoesNotContain("删除", res.Text);
            Assert.Contains("备份分区", res.Text);
        }

        [Fact]
        public void AdminInOutSearchListsTodaysExitsOfTheAdminsPark()
        {
            // One record, in area 7, that left at 09:00 today. The page is expected to show that
            // exit time formatted as "yyyy-MM-dd HH:mm:ss".
            site.Console.Answers["CarService/GetCarInOutList"] = new ResResult
            {
                Total = 1,
                List = new ResultData[] { new CarInOutModel { AreaID = 7, LicensePlate = "粤B77777", InDate = DateTime.Today.AddHours(8), OutDate = DateTime.Today.AddHours(9) } },
            };

            Reply res = Send("Car/ParkInOutSearch.aspx", AdminLoggedOn());

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("粤B77777", res.Text);
            Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00", res.Text);
            Assert.Contains("id=\"btnExport\"", res.Text);
            // the search asked for the admin's one park
            string request = site.Console.Requests["CarService/GetCarInOutList"];
            // Shows the page asked the console for the admin's area, 7.
            Assert.Matches(Field("AreaID", "7"), request);
        }

        [Fact]
        public void AdminIncomeReportExportsTheMonthsPaymentsAsAWorkbook()
        {
            // The net total is TotalAmount minus TotalSettlementFee: 30 − 0.18 = 29.82. Per order
            // it is Amount minus SettlementFee: P701 gives 20 − 0.12 = 19.88.
            site.Console.Answers["OrderService/GetTransferOrderList"] = new ResResult
            {
                Data = new TransferOrderSearchModel
                {
                    TotalAmount = 30m, TotalSettlementFee = 0.18m,
                    OrderList = new[]
                    {
                        new TransferOrderModel { AreaID = 7, OrderNo = "P701", BarCode = "粤B70001", Amount = 20m, SettlementRate = 0.6m, SettlementFee = 0.12m },
                        new TransferOrderModel { AreaID = 7, OrderNo = "P702", BarCode = "粤B70002", Amount = 10m, SettlementRate = 0.6m, SettlementFee = 0.06m },
                    },
                },
            };
            CookieContainer jar = AdminLoggedOn();
            Reply page = Send("Park/ParkPayOfflineTransfer.aspx", jar);
            Assert.Contains("29.82", page.Text);
            var form = FormOf(page.Text);
            // Posts the page back as though btnExport was clicked, keeping every field FormOf
            // read.
            form["__EVENTTARGET"] = "btnExport";
            form["__EVENTARGUMENT"] = "";

            Reply res = Send("Park/ParkPayOfflineTransfer.aspx", jar, form);

            Assert.StartsWith("application/vnd.ms-excel", res.ContentType);
            Assert.Contains(".xls", res.Disposition);
            // The body is read as an HSSF (.xls) workbook. Row 0 holds the title, row 1 cell 10
            // the totals line, and rows 2 and 3 the two orders, with column 0 the order number,
            // column 1 the area name and column 7 the net amount.
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(new MemoryStream(res.Body)).GetSheetAt(0);
            Assert.Equal("停车缴费线下转结报表", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("P701", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("P7", sheet.GetRow(2).GetCell(1).StringCellValue);
            Assert.Equal("19.88", sheet.GetRow(2).GetCell(7).StringCellValue);
            Assert.Equal("P702", sheet.GetRow(3).GetCell(0).StringCellValue);
            Assert.Contains("结算总金额：29.82", sheet.GetRow(1).GetCell(10).StringCellValue);
        }

        /// <summary>logs a merchant on at the merchant login of its park, with the console taking its password</summary>
        internal CookieContainer MerchantLoggedOn(int parkId, BusinessSetModel business, bool remember = false)
        {
            // Both operations answer with the same model, so the login and any later lookup of the
            // merchant agree.
            site.Console.Answers["BusinessService/Login"] = new ResResult { Data = business };
            site.Console.Answers["BusinessService/GetBusinessSet"] = new ResResult { Data = business };
            var jar = new CookieContainer();
            // The park goes in the a query parameter, and the console is expected to receive it as
            // parkId.
            var form = FormOf(Send("Businesses/Login.aspx?a=" + parkId, jar).Text);
            form["userId"] = business.BusinessID.ToString();
            form["password"] = "Pa55word";
            // The remember checkbox is always in FormOf's result, so it is removed to post the
            // form unchecked.
            if (remember) form["remember"] = "on";
            else form.Remove("remember");
            Reply res = Send("Businesses/Login.aspx?a=" + parkId, jar, form);
            Assert.Equal(HttpStatusCode.Found, res.Status);
            return jar;
        }

        [Fact]
        public void MerchantWhoAskedToBeRememberedIsServedItsPagesOnItsNextVisit()
        {
            CookieContainer jar = MerchantLoggedOn(7, new BusinessSetModel { BusinessID = 31, BusinessName = "M31", Status = 1 }, true);
            string login = site.Console.Requests["BusinessService/Login"];
            Assert.Matches(Field("parkId", "7"), login);
            Assert.Matches(Field("userId", "31"), login);
            // the next visit: the browser keeps the cookies that outlast it, not the session
            var next = new CookieContainer();
            foreach (Cookie cookie in jar.GetCookies(new Uri(site.Site.BaseUrl)))
                if (cookie.Expires != DateTime.MinValue) next.Add(cookie);

            Reply res = Send("Businesses/CouponIssue.aspx", next);

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("id=\"txtIssueNum\"", res.Text);
            // the merchant's park is asked for this merchant
            string request = site.Console.Requests["BusinessService/GetBusinessSet"];
            Assert.Matches(Field("parkId", "7"), request);
            Assert.Matches(Field("businessId", "31"), request);
        }

        [Fact]
        public void MerchantCouponIssueFormTakesItsParksCouponValidity()
        {
            // The merchant logs on without remember, so the page is reached through the session
            // alone.
            Reply res = Send("Businesses/CouponIssue.aspx", MerchantLoggedOn(7, new BusinessSetModel { BusinessID = 31, Status = 1 }));

            // park 7 gives its coupons 3 days
            Assert.Contains("var couponDay = 3,", res.Text);
            Assert.Contains("fixExpirationDate = false", res.Text);
            // Expects today plus the park's 3 days, formatted "yyyy-MM-dd".
            Assert.Contains("expiryDate = '" + DateTime.Now.AddDays(3).ToString("yyyy-MM-dd") + "'", res.Text);
        }

        [Fact]
        public void MerchantCouponSearchListsTheCouponsItIssuedToday()
        {
            // The discount list is what fills the page's select, and the coupon list is what fills
            // its table.
            site.Console.Answers["BusinessService/GetDiscountSetList"] = new ResResult
            {
                List = new ResultData[] { new DiscountSetModel { DiscountID = 4, DiscountName = "免费2小时" } },
            };
            site.Console.Answers["CouponService/GetCouponIssueList"] = new ResResult
            {
                Total = 1,
                List = new ResultData[] { new CouponModel { CouponNumber = "C3100001", DiscountName = "免费2小时" } },
            };

            Reply res = Send("Businesses/CouponSearch.aspx", MerchantLoggedOn(7, new BusinessSetModel { BusinessID = 31, Status = 1 }));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("C3100001", res.Text);
            Assert.Contains("<option value=\"4\">免费2小时</option>", res.Text);
            string request = site.Console.Requests["CouponService/GetCouponIssueList"];
            Assert.Matches(Field("AreaID", "7"), request);
            Assert.Matches(Field("BusinessID", "31"), request);
            // The search starts at midnight today in the request.
            Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00", request);
        }

        static UserModel CarOwner()
        {
            // Unlike the admin, this user has a fixed id, 601, which the later requests are
            // checked against.
            return new UserModel { UserID = 601, UserName = "car owner", UserType = UserType.NormalUser, Status = 1, Mobile = "13800000601" };
        }

        internal CookieContainer CarOwnerLoggedOn()
        {
            return LoggedOn("Login.aspx", "LoginByComplex", CarOwner());
        }

        [Fact]
        public void CarOwnerSentToTheLoginIsBroughtBackToMonthlyCardPayWithTheirBoundCards()
        {
            site.Console.Answers["CardService/GetCardBindList"] = new ResResult
            {
                List = new ResultData[] { new CardBindModel { AreaId = 7, CardNo = "M7001" } },
            };
            var jar = new CookieContainer();
            // Anyone not logged on who asks for the page is expected to be redirected to the login
            // with a query string.
            Reply toLogin = Send("Card/MonthlyCardPay.aspx", jar);
            Assert.Equal(HttpStatusCode.Found, toLogin.Status);
            Assert.StartsWith("/Login.aspx?", toLogin.Location);
            // The leading slash is dropped so Send can join the path to BaseUrl. The query string
            // is kept, so the login knows where to send the user back to.
            string login = toLogin.Location.TrimStart('/');

            Reply loggedOn = LogOn(login, jar, "LoginByComplex", CarOwner());

            Assert.Equal(HttpStatusCode.Found, loggedOn.Status);
            Assert.EndsWith("/Card/MonthlyCardPay.aspx", loggedOn.Location);
            string request = site.Console.Requests["UserService/LoginByComplex"];
            Assert.Matches(Field("complexId", "13800000601"), request);
            Assert.Matches(Field("password", "Pa55word"), request);
            Reply res = Send("Card/MonthlyCardPay.aspx", jar);
            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<option value=\"7-M7001\">M7001</option>", res.Text);
            Assert.Matches(Field("userId", "601"), site.Console.Requests["CardService/GetCardBindList"]);
        }

        [Fact]
        public void CarOwnerRegistersOnTheRegisterPageAndIsLoggedOnAsTheNewUser()
        {
            // The console hands back user 777, and the pages that follow are expected to carry
            // that id.
            site.Console.Answers["UserService/AddUser"] = new ResResult { Data = new UserModel { UserID = 777, UserType = UserType.NormalUser, Status = 1, Mobile = "13900000777" } };
            // This operation's answer is a bare model, not a ResResult, so Answers holds objects
            // of either kind.
            site.Console.Answers["AreaService/GetDefaultHistoryArea"] = new HistoryAreaModel { AreaID = 7 };
            var jar = new CookieContainer();
            var form = FormWithCode("Users/Register.aspx", jar, "ucUserRegister_imgVerificationCodeImage");
            form["mobile"] = "13900000777";
            form["password"] = "Reg1ster";

            Reply res = Send("Users/Register.aspx", jar, form);

            Assert.Equal(HttpStatusCode.Found, res.Status);
            Assert.Contains("/Users/RegisterFinish.aspx", res.Location);
            // the page the registration lands on answers with the new user's area form
            Assert.Contains("id=\"ucAreaEdit_userId\" value=\"777\"", Send("Users/RegisterFinish.aspx", jar).Text);
            string request = site.Console.Requests["UserService/AddUser"];
            Assert.Matches(Field("Mobile", "13900000777"), request);
            Assert.Matches(Field("Psw", "Reg1ster"), request);
            Assert.Matches(Field("UserType", "NormalUser"), request);
            // the new user is logged on
            Assert.Contains("id=\"ucCardBind_userId\" value=\"777\"", Send("LP/LicensePlateBind.aspx", jar).Text);
        }

        [Fact]
        public void CarOwnerRegistrationWithAWrongCodeIsRefused()
        {
            site.Console.Answers["UserService/AddUser"] = new ResResult { Data = new UserModel { UserID = 778 } };
            // Clears any record left by an earlier test, so the ContainsKey check below only sees
            // a call made here.
            site.Console.Requests.TryRemove("UserService/AddUser", out _);
            var jar = new CookieContainer();
            // No picture is read. The code "-" is posted as the wrong answer.
            var form = FormOf(Send("Users/Register.aspx", jar).Text);
            form["mobile"] = "13900000778";
            form["password"] = "Reg1ster";
            form["verificationCode"] = "-";

            Reply res = Send("Users/Register.aspx", jar, form);

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("alert('验证码错误')", res.Text);
            Assert.False(site.Console.Requests.ContainsKey("UserService/AddUser"));
        }

        // a car owner first met through Alipay or WeChat is added as a visitor (AlipayUserUtil and WXUserUtil.NewAnonymousUser,
        // handed to UserService.AddUser): with no user.password.default set, no two get the same password
        [Fact]
        public void CarOwnersFirstMetThroughAlipayOrWeChatAreNotAllGivenOnePassword()
        {
            // Two visitors made in a row must get different passwords, for each of the two user
            // utilities.
            Assert.NotEqual(tordenia.AlipayServices.User.AlipayUserUtil.NewAnonymousUser().Psw, tordenia.AlipayServices.User.AlipayUserUtil.NewAnonymousUser().Psw);
            Assert.NotEqual(tordenia.WXServices.User.WXUserUtil.NewAnonymousUser().Psw, tordenia.WXServices.User.WXUserUtil.NewAnonymousUser().Psw);
        }

        [Fact]
        public void CarOwnersParkingFeePayTakesThePlateTheyBound()
        {
            // The plate the console names as this user's default.
            site.Console.Answers["LicensePlateService/GetDefaultLicensePlate"] = new LicensePlateModel { LicensePlate = "粤B60001" };

            Reply res = Send("Park/ParkPay.aspx?a=7", CarOwnerLoggedOn());

            Assert.Equal(HttpStatusCode.OK, res.Status);
            // with a plate the payment goes on to its second step: the fee of that plate
            Assert.Contains("id=\"txtLicensePlate\" value=\"粤B60001\"", res.Text);
            Assert.Contains("id=\"hdStep\" value=\"2\"", res.Text);
            // The owner's user id, 601, goes to the console as openID.
            Assert.Matches(Field("openID", "601"), site.Console.Requests["LicensePlateService/GetDefaultLicensePlate"]);
        }

        [Fact]
        public void CarOwnerPlateBindingTakesTheirAccountAndTheParkTheyLastUsed()
        {
            // The area of the owner's parking history, 7, is expected in both the binding form and
            // the area selector.
            site.Console.Answers["AreaService/GetDefaultHistoryArea"] = new HistoryAreaModel { AreaID = 7 };

            Reply res = Send("LP/LicensePlateBind.aspx", CarOwnerLoggedOn());

            Assert.Equal(HttpStatusCode.OK, res.Status);
            // the binding goes to the owner's account at the park of their parking history
            Assert.Contains("id=\"ucCardBind_userId\" value=\"601\"", res.Text);
            Assert.Contains("id=\"ucCardBind_mobile\" value=\"13800000601\"", res.Text);
            Assert.Contains("id=\"ucCardBind_parkId\" value=\"7\"", res.Text);
            Assert.Contains("id=\"ucAreaSelector_parkId\" value=\"7\"", res.Text);
            Assert.Matches(Field("userId", "601"), site.Console.Requests["AreaService/GetDefaultHistoryArea"]);
        }

        [Fact]
        public void CarOwnerStoredCardRechargeOffersTheirStoredCards()
        {
            // The card appears in the select with the value "area-card", here "7-S7001".
            site.Console.Answers["CardService/GetStoreCardBindList"] = new ResResult
            {
                List = new ResultData[] { new CardBindModel { AreaId = 7, CardNo = "S7001" } },
            };

            Reply res = Send("Card/CardRecharge.aspx", CarOwnerLoggedOn());

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<option value=\"7-S7001\">S7001</option>", res.Text);
            Assert.Matches(Field("userId", "601"), site.Console.Requests["CardService/GetStoreCardBindList"]);
        }

        [Fact]
        public void CarOwnersPaidBookingIsSubmittedAndGetsItsEntryCode()
        {
            // A valid plate booking that the console confirms once the site reports the payment.
            site.Console.Answers["OrderService/SubmitBookingFeePayResult"] = new ResResult
            {
                Data = new BookingOrderModel
                {
                    AreaID = 7, OrderNo = "B7001", Status = BookingOrderStatus.Valid, Type = BookingOrderType.ParkBooking,
                    CredentialType = BookingCredentialType.LicensePlate, Credential = "粤B60001",
                },
            };

            // the payment of the booking fee comes back to the booking page
            Reply res = Send("Park/ParkBook.aspx?result=1&orderno=B7001&areaId=7&status=1&tradeNo=T7001&tradeTime=" + WebUtility.UrlEncode("2026-12-13 10:00:00"),
                CarOwnerLoggedOn());

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<span id=\"lblOrderNo\">B7001</span>", res.Text);
            // The entry code is expected as a JPEG named after the order, under the site's
            // images/BarCode/Booking folder.
            Assert.True(File.Exists(Path.Combine(site.Root, "images", "BarCode", "Booking", "B7001.jpg")));
            string request = site.Console.Requests["OrderService/SubmitBookingFeePayResult"];
            Assert.Matches(Field("areaId", "7"), request);
            Assert.Matches(Field("orderNo", "B7001"), request);
            // Both the order and the trade number from the query string must reach the console.
            Assert.Matches(Field("tradeNo", "T7001"), request);
        }
    }
}
