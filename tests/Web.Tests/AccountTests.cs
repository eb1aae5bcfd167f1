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
    /// The jobs behind the site's logins: the administrator's and the car owner's login is the console's token (the
    /// cookies owner, token and userid the site gives at login, checked against TokenService and UserService), the
    /// merchant's the cookies the site leaves for a remembered merchant (checked against BusinessService).
    /// </summary>
    [Collection("Site")]
    public class AccountTests
    {
        readonly SiteFixture site;
        public AccountTests(SiteFixture fixture) { site = fixture; }

        sealed class Reply
        {
            public HttpStatusCode Status;
            public string Location;
            public string ContentType;
            public string Disposition;
            public byte[] Body;
            public string Text => System.Text.Encoding.UTF8.GetString(Body);
        }

        Reply Send(string path, CookieContainer jar, IDictionary<string, string> form = null)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path);
            req.AllowAutoRedirect = false;
            req.UserAgent = "Mozilla/5.0";
            req.CookieContainer = jar;
            req.Timeout = 120000;
            if (form != null)
            {
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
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
        static Dictionary<string, string> FormOf(string page)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
            {
                Match name = Regex.Match(input.Value, "name=\"([^\"]+)\"");
                Match value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
                if (name.Success) form[name.Groups[1].Value] = value.Success ? WebUtility.HtmlDecode(value.Groups[1].Value) : "";
            }
            foreach (Match select in Regex.Matches(page, "<select name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match chosen = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (!chosen.Success) chosen = Regex.Match(select.Groups[2].Value, "<option [^>]*value=\"([^\"]*)\"");
                form[select.Groups[1].Value] = chosen.Success ? chosen.Groups[1].Value : "";
            }
            return form;
        }

        /// <summary>an element of a request's body with its value (the serializer may prefix and qualify it)</summary>
        static string Field(string name, string value)
        {
            return "<(\\w+:)?" + name + "( [^>]*)?>" + value + "</";
        }

        static string Seal(string text)
        {
            return tordenia.os.Util.SecurityUtil.EncryptByAesEcbPKCS7(text, SiteFixture.AppSecret, "");
        }

        /// <summary>
        /// the cookies a client holds once logged in (UserUtil.SaveLoginInfo, SaveTokenToCookie), with the console holding
        /// the user and the token it was given
        /// </summary>
        CookieContainer LoggedIn(UserModel user, string heldToken = null)
        {
            string owner = user.UserID.ToString();
            string token = "T" + Guid.NewGuid().ToString("N");
            site.Console.Answers["TokenService/GetToken"] = new ResResult
            {
                Data = new TokenModel { TokenOwner = owner, Token = token, ExpireDateTime = DateTime.Now.AddHours(2) },
            };
            site.Console.Answers["UserService/GetUser"] = new ResResult { Data = user };
            var jar = new CookieContainer();
            var uri = new Uri(site.Site.BaseUrl);
            jar.Add(uri, new Cookie("owner", Seal(owner)));
            jar.Add(uri, new Cookie("token", heldToken ?? token));
            jar.Add(uri, new Cookie("userid", Seal(Convert.ToString(user.UserID, 16))));
            return jar;
        }

        static UserModel Admin()
        {
            return new UserModel { UserID = SiteFixture.AdminID, UserName = "admin", UserType = UserType.SysUser, Status = 1 };
        }

        [Fact]
        public void AdminLoginWithTheConsolesTokenGoesToTheAdminMainPage()
        {
            Reply res = Send("Admin/Default.aspx", LoggedIn(Admin()));

            Assert.Equal(HttpStatusCode.Found, res.Status);
            Assert.Contains("/AdminMain.aspx", res.Location);
        }

        [Fact]
        public void AdminLoginWithATokenTheConsoleDoesNotHoldIsSentToTheAdminLogin()
        {
            Reply res = Send("Admin/Default.aspx", LoggedIn(Admin(), "T-stale"));

            Assert.Equal(HttpStatusCode.Found, res.Status);
            Assert.Contains("/Admin/Login.aspx", res.Location);
        }

        [Fact]
        public void AdminAreaListShowsTheConsolesAreas()
        {
            Reply res = Send("PropertyManage/AreaList.aspx", LoggedIn(Admin()));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<td>P7</td>", res.Text);
            // the only main area may not be deleted
            Assert.DoesNotContain("删除", res.Text);
            Assert.Contains("备份分区", res.Text);
        }

        [Fact]
        public void AdminInOutSearchListsTodaysExitsOfTheAdminsPark()
        {
            site.Console.Answers["CarService/GetCarInOutList"] = new ResResult
            {
                Total = 1,
                List = new ResultData[] { new CarInOutModel { AreaID = 7, LicensePlate = "粤B77777", InDate = DateTime.Today.AddHours(8), OutDate = DateTime.Today.AddHours(9) } },
            };

            Reply res = Send("Car/ParkInOutSearch.aspx", LoggedIn(Admin()));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("粤B77777", res.Text);
            Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd") + " 09:00:00", res.Text);
            Assert.Contains("id=\"btnExport\"", res.Text);
            // the search asked for the admin's one park
            string request = site.Console.Requests["CarService/GetCarInOutList"];
            Assert.Matches(Field("AreaID", "7"), request);
        }

        [Fact]
        public void AdminIncomeReportExportsTheMonthsPaymentsAsAWorkbook()
        {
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
            CookieContainer jar = LoggedIn(Admin());
            Reply page = Send("Park/ParkPayOfflineTransfer.aspx", jar);
            Assert.Contains("29.82", page.Text);
            var form = FormOf(page.Text);
            form["__EVENTTARGET"] = "btnExport";
            form["__EVENTARGUMENT"] = "";

            Reply res = Send("Park/ParkPayOfflineTransfer.aspx", jar, form);

            Assert.StartsWith("application/vnd.ms-excel", res.ContentType);
            Assert.Contains(".xls", res.Disposition);
            var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(new MemoryStream(res.Body)).GetSheetAt(0);
            Assert.Equal("停车缴费线下转结报表", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("P701", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("P7", sheet.GetRow(2).GetCell(1).StringCellValue);
            Assert.Equal("19.88", sheet.GetRow(2).GetCell(7).StringCellValue);
            Assert.Equal("P702", sheet.GetRow(3).GetCell(0).StringCellValue);
            Assert.Contains("结算总金额：29.82", sheet.GetRow(1).GetCell(10).StringCellValue);
        }

        /// <summary>the cookies the site leaves for a merchant who asked to be remembered (UserUtil.SaveLoginInfo), with the console holding the merchant</summary>
        CookieContainer MerchantRemembered(int parkId, BusinessSetModel business)
        {
            site.Console.Answers["BusinessService/GetBusinessSet"] = new ResResult { Data = business };
            var jar = new CookieContainer();
            var uri = new Uri(site.Site.BaseUrl);
            jar.Add(uri, new Cookie("buserid", Seal(business.BusinessID.ToString())));
            jar.Add(uri, new Cookie("parkid", Seal(parkId.ToString())));
            return jar;
        }

        [Fact]
        public void MerchantRememberedOnThisClientIsServedItsPagesWithoutTheLogin()
        {
            Reply res = Send("Businesses/CouponIssue.aspx", MerchantRemembered(7, new BusinessSetModel { BusinessID = 31, BusinessName = "M31", Status = 1 }));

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
            Reply res = Send("Businesses/CouponIssue.aspx", MerchantRemembered(7, new BusinessSetModel { BusinessID = 31, Status = 1 }));

            // park 7 gives its coupons 3 days
            Assert.Contains("var couponDay = 3,", res.Text);
            Assert.Contains("fixExpirationDate = false", res.Text);
            Assert.Contains("expiryDate = '" + DateTime.Now.AddDays(3).ToString("yyyy-MM-dd") + "'", res.Text);
        }

        [Fact]
        public void MerchantCouponSearchListsTheCouponsItIssuedToday()
        {
            site.Console.Answers["BusinessService/GetDiscountSetList"] = new ResResult
            {
                List = new ResultData[] { new DiscountSetModel { DiscountID = 4, DiscountName = "免费2小时" } },
            };
            site.Console.Answers["CouponService/GetCouponIssueList"] = new ResResult
            {
                Total = 1,
                List = new ResultData[] { new CouponModel { CouponNumber = "C3100001", DiscountName = "免费2小时" } },
            };

            Reply res = Send("Businesses/CouponSearch.aspx", MerchantRemembered(7, new BusinessSetModel { BusinessID = 31, Status = 1 }));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("C3100001", res.Text);
            Assert.Contains("<option value=\"4\">免费2小时</option>", res.Text);
            string request = site.Console.Requests["CouponService/GetCouponIssueList"];
            Assert.Matches(Field("AreaID", "7"), request);
            Assert.Matches(Field("BusinessID", "31"), request);
            Assert.Contains(DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00", request);
        }

        static UserModel CarOwner()
        {
            return new UserModel { UserID = 601, UserName = "car owner", UserType = UserType.NormalUser, Status = 1, Mobile = "13800000601" };
        }

        [Fact]
        public void CarOwnerLoginWithTheConsolesTokenOpensMonthlyCardPayWithTheirBoundCards()
        {
            site.Console.Answers["CardService/GetCardBindList"] = new ResResult
            {
                List = new ResultData[] { new CardBindModel { AreaId = 7, CardNo = "M7001" } },
            };

            Reply res = Send("Card/MonthlyCardPay.aspx", LoggedIn(CarOwner()));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<option value=\"7-M7001\">M7001</option>", res.Text);
            Assert.Matches(Field("userId", "601"), site.Console.Requests["CardService/GetCardBindList"]);
        }

        [Fact]
        public void CarOwnersParkingFeePayTakesThePlateTheyBound()
        {
            site.Console.Answers["LicensePlateService/GetDefaultLicensePlate"] = new LicensePlateModel { LicensePlate = "粤B60001" };

            Reply res = Send("Park/ParkPay.aspx?a=7", LoggedIn(CarOwner()));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            // with a plate the payment goes on to its second step: the fee of that plate
            Assert.Contains("id=\"txtLicensePlate\" value=\"粤B60001\"", res.Text);
            Assert.Contains("id=\"hdStep\" value=\"2\"", res.Text);
            Assert.Matches(Field("openID", "601"), site.Console.Requests["LicensePlateService/GetDefaultLicensePlate"]);
        }

        [Fact]
        public void CarOwnerPlateBindingTakesTheirAccountAndTheParkTheyLastUsed()
        {
            site.Console.Answers["AreaService/GetDefaultHistoryArea"] = new HistoryAreaModel { AreaID = 7 };

            Reply res = Send("LP/LicensePlateBind.aspx", LoggedIn(CarOwner()));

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
            site.Console.Answers["CardService/GetStoreCardBindList"] = new ResResult
            {
                List = new ResultData[] { new CardBindModel { AreaId = 7, CardNo = "S7001" } },
            };

            Reply res = Send("Card/CardRecharge.aspx", LoggedIn(CarOwner()));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<option value=\"7-S7001\">S7001</option>", res.Text);
            Assert.Matches(Field("userId", "601"), site.Console.Requests["CardService/GetStoreCardBindList"]);
        }

        [Fact]
        public void CarOwnersPaidBookingIsSubmittedAndGetsItsEntryCode()
        {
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
                LoggedIn(CarOwner()));

            Assert.Equal(HttpStatusCode.OK, res.Status);
            Assert.Contains("<span id=\"lblOrderNo\">B7001</span>", res.Text);
            Assert.True(File.Exists(Path.Combine(site.Root, "images", "BarCode", "Booking", "B7001.jpg")));
            string request = site.Console.Requests["OrderService/SubmitBookingFeePayResult"];
            Assert.Matches(Field("areaId", "7"), request);
            Assert.Matches(Field("orderNo", "B7001"), request);
            Assert.Matches(Field("tradeNo", "T7001"), request);
        }
    }
}
