using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Tests.Shared;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The CATone web site (033's folder: its bin/, Web.config and page markup) served over HTTP on a free loopback port.
    /// </summary>
    public sealed class SiteFixture : IDisposable
    {
        public WebSite Site { get; }
        public string Root => Site.Root;

        public SiteFixture()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "Directory.Build.props")))
                repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            string site = Path.Combine(repo, "033_tordeniaCAToneWeb");
            // a copy of the site folder (links), so the pictures the site writes stay out of the tree
            Site = WebSite.LinkedCopy(site, new[] { "Web.config", "Login.aspx", "Controls" });
            Directory.CreateDirectory(Path.Combine(Root, "images", "verificationCode"));
        }

        public void Dispose()
        {
            Site.Dispose();
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    [Collection("Site")]
    public class SiteTests
    {
        readonly SiteFixture site;
        public SiteTests(SiteFixture fixture) { site = fixture; }

        string Get(string path, CookieContainer cookies)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path.TrimStart('/'));
            req.CookieContainer = cookies;
            req.Timeout = 120000;
            using (var resp = (HttpWebResponse)req.GetResponse())
            using (var reader = new StreamReader(resp.GetResponseStream()))
            {
                Assert.Equal(HttpStatusCode.OK, resp.StatusCode);
                return reader.ReadToEnd();
            }
        }

        static string CodePicture(string page)
        {
            Match m = Regex.Match(page, "id=\"ucLogin_imgLoginVerificationCodeImage\" src=\"[^\"]*/(images/verificationCode/[^\"]+\\.jpg)\"");
            Assert.True(m.Success, page);
            return m.Groups[1].Value;
        }

        [Fact]
        public void CarOwnerLoginPageShowsItsVerificationCodePicture()
        {
            var cookies = new CookieContainer();
            string page = Get("Login.aspx", cookies);

            Assert.Contains("id=\"txtLoginMobile\"", page);
            string picture = CodePicture(page);
            // the code is drawn into the site's folder and served from there
            Assert.True(File.Exists(Path.Combine(site.Root, picture)));
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + picture);
            req.CookieContainer = cookies;
            using (var resp = (HttpWebResponse)req.GetResponse())
                Assert.Equal(HttpStatusCode.OK, resp.StatusCode);
        }

        [Fact]
        public void ANewLoginCodeReplacesTheSessionsOldPicture()
        {
            var cookies = new CookieContainer();
            string first = CodePicture(Get("Login.aspx", cookies));
            // a second code within one second of the first is refused, so wait past it
            System.Threading.Thread.Sleep(1200);
            string second = CodePicture(Get("Login.aspx", cookies));

            Assert.NotEqual(first, second);
            Assert.False(File.Exists(Path.Combine(site.Root, first)));
            Assert.True(File.Exists(Path.Combine(site.Root, second)));
        }
    }
}
