using System.Net;
using Xunit;
namespace PELVOTO.Tests
{
    [Collection("PelvotoSite")]
    public class TmpDongle
    {
        readonly PelvotoSiteFixture site;
        public TmpDongle(PelvotoSiteFixture f) { site = f; }
        [Fact]
        public void Pages()
        {
            var cookies = new CookieContainer();
            cookies.Add(new Cookie("tordeniainfo", site.AddOperator("x"), "/", "127.0.0.1"));
            foreach (var p in new[] { "Report/Month/Service.aspx?method=GetData", "Business/ParkTariff/Service.ashx?action=Gets", "Business/ParkArea/service.aspx?action=Gets", "Business/ParkMonthCharge/Service.ashx?action=Gets" })
            {
                var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + p); req.CookieContainer = cookies;
                HttpWebResponse r; try { r = (HttpWebResponse)req.GetResponse(); } catch (WebException e) { r = (HttpWebResponse)e.Response; }
                using (var sr = new System.IO.StreamReader(r.GetResponseStream())) System.Console.WriteLine("PAGE " + p + " " + (int)r.StatusCode + " " + sr.ReadToEnd().Substring(0, 150));
            }
        }
    }
}
