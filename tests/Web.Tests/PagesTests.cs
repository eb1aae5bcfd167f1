using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// Every page and handler whose code-behind the site's assembly holds, asked for as the user its base page wants: its markup
    /// is found, parses and compiles. The user controls (.ascx, not served over HTTP) compile with the pages that register them.
    /// </summary>
    [Collection("Site")]
    public class PagesTests
    {
        readonly AccountTests accounts;
        public PagesTests(SiteFixture fixture) { accounts = new AccountTests(fixture); }

        [Fact]
        public void EveryBuiltPageAndHandlerOpensForTheUserItsBasePageWants()
        {
            string src = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(src, "Directory.Build.props")))
                src = Path.GetDirectoryName(src.TrimEnd(Path.DirectorySeparatorChar));
            string siteFolder = Path.Combine(src, "033_tordeniaCAToneWeb");
            src = Path.Combine(siteFolder, "src");
            var site = typeof(tordenia.CATone.Web.Global).Assembly;
            CookieContainer admin = accounts.AdminLoggedOn(), carOwner = accounts.CarOwnerLoggedOn();
            CookieContainer merchant = accounts.MerchantLoggedOn(7, new BusinessSetModel { BusinessID = 31, Status = 1 });
            var failures = new List<string>();
            int asked = 0;

            // as pages.sh lists them, plainly named files included (the abstract bases and the application are left out)
            foreach (var built in global::Tests.Shared.BuiltPages.Of(site, src, siteFolder))
            {
                Type type = built.Value;
                CookieContainer user = typeof(AdminPageBase).IsAssignableFrom(type) ? admin
                    : typeof(BusniessPageBase).IsAssignableFrom(type) ? merchant
                    : typeof(PageBase).IsAssignableFrom(type) ? carOwner : new CookieContainer();
                string path = built.Key;

                AccountTests.Reply res = accounts.Send(path, user);

                asked++;
                if (res.Status == HttpStatusCode.NotFound && res.Text.Contains("The resource cannot be found")
                    || Regex.IsMatch(res.Text, "Parser Error|Compilation Error|HttpParseException|HttpCompileException|CS[0-9]{4}:"))
                    failures.Add(path + ": " + Regex.Match(res.Text, "(Parser Error Message|Compiler Error Message|CS[0-9]{4}:|The resource cannot be found)[^<]{0,160}").Value);
            }

            Assert.True(asked > 150, asked.ToString());
            Assert.Empty(failures);
        }
    }
}
