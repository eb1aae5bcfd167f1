using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Tests.Shared;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// The management site as README "Programs" starts it: 034's folder at / (WebManage, report pages of 008) with 045
    /// mounted as its sub-application /Park (034's Park/ link), served from a linked copy with both Web.configs pointed at
    /// one SQL Server stand-in started with --schemas-under the checkout (each database, CardSystem and PELVOTO, given
    /// the scripts that name it).
    /// </summary>
    public sealed class ManagementSiteFixture : IDisposable
    {
        const string RoleDb = "Data Source=127.0.0.1,14330;Initial Catalog=CardSystem;User ID=sa;Password=x;Connect Timeout=15";
        const string ParkDb = "Data Source=127.0.0.1,14330;Initial Catalog=PELVOTO;User ID=sa;Password=x";
        readonly string root = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
        public SqlServerStandIn Db { get; }
        /// <summary>The PELVOTO database of the same stand-in, which /Park works on.</summary>
        public string ParkConnection { get; }
        public WebSite Site { get; }

        public ManagementSiteFixture()
        {
            Db = new SqlServerStandIn("CardSystem", "--schemas-under \"" + SqlServerStandIn.Root + "\"");
            ParkConnection = Db.ConnectionString.Replace("Initial Catalog=CardSystem", "Initial Catalog=PELVOTO");
            try
            {
                Park("insert into Pub_Role_Info(FullName, IsEnable, CreateTime) values('Admin', 1, @p0)", DateTime.Now);
                string manage = Path.Combine(SqlServerStandIn.Root, "034_TordeNiaCardSystemRoleWebUI");
                Copy(manage, root, RoleDb, Db.ConnectionString);
                Copy(Path.Combine(manage, "Park"), Path.Combine(root, "Park"), ParkDb, ParkConnection);
                Site = new WebSite(root);
            }
            catch { Dispose(); throw; }
        }

        /// <summary>Links the application folder's entries and bin/ assemblies; writes its Web.config pointed at the stand-in.</summary>
        void Copy(string app, string to, string connection, string standIn)
        {
            Directory.CreateDirectory(Path.Combine(to, "bin"));
            foreach (var entry in Directory.GetFileSystemEntries(app))
            {
                string name = Path.GetFileName(entry);
                if (name != "bin" && name != "obj" && name != "src" && name != "db" && name != "Park" && name != "Web.config" && !name.EndsWith("proj"))
                {
                    // a file is copied: Mono serves a static file behind a link cut to the link's own length
                    if (File.Exists(entry)) File.Copy(entry, Path.Combine(to, name));
                    else Link(entry, Path.Combine(to, name));
                }
            }
            foreach (var dll in Directory.GetFiles(Path.Combine(app, "bin")))
                if (!dll.EndsWith("WebHost.exe"))
                    Link(dll, Path.Combine(to, "bin", Path.GetFileName(dll)));
            File.WriteAllText(Path.Combine(to, "Web.config"), File.ReadAllText(Path.Combine(app, "Web.config")).Replace(connection, standIn));
        }

        static void Link(string target, string link)
        {
            using (var ln = Process.Start(new ProcessStartInfo("ln", "-s \"" + target + "\" \"" + link + "\"") { UseShellExecute = false }))
                ln.WaitForExit();
        }

        /// <summary>Runs one statement on the PELVOTO database with @p0, @p1 ... bound to the values.</summary>
        public object Park(string sql, params object[] values)
        {
            using (var conn = new System.Data.SqlClient.SqlConnection(ParkConnection))
            using (var cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Adds a /Park operator in the Admin role; the password is stored as the site stores it.</summary>
        public string AddOperator(string password)
        {
            string name = "op" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Park("insert into Pub_Operator(UserNo, OperNo, OperName, Psw, Remark, CardID, LastLoginIP, LoginRoleID) values('', @p0, @p0, @p1, '', '', '', 1)",
                name, TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt(password));
            return name;
        }

        public void Dispose()
        {
            Site?.Dispose();
            Db.Dispose();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }

    public class ManagementSiteTests : IClassFixture<ManagementSiteFixture>
    {
        readonly ManagementSiteFixture site;
        public ManagementSiteTests(ManagementSiteFixture fixture) { site = fixture; }

        string Get(string path, CookieContainer cookies, out HttpStatusCode status)
        {
            var req = (HttpWebRequest)WebRequest.Create(site.Site.BaseUrl + path.TrimStart('/'));
            req.CookieContainer = cookies;
            req.AllowAutoRedirect = false;
            req.Timeout = 60000;
            HttpWebResponse resp;
            try { resp = (HttpWebResponse)req.GetResponse(); }
            catch (WebException e) when (e.Response != null) { resp = (HttpWebResponse)e.Response; }
            status = resp.StatusCode;
            using (resp) using (var r = new StreamReader(resp.GetResponseStream(), Encoding.UTF8)) return r.ReadToEnd();
        }

        [Fact]
        public void ParkSite_RunsAsTheSubApplicationPark_AndItsRefusalsLeadToTheManagementLogon()
        {
            string name = site.AddOperator("s3cret");
            string psw = Uri.EscapeDataString(TordeNia.CardSystem.Role.WebUI.DESEncrypt.Encrypt("s3cret"));
            HttpStatusCode status;

            // 045's logon service; a handler of 045 (073's DefaultHandler) under /Park knows the operator by its cookie
            var cookies = new CookieContainer();
            Assert.Equal("cb({\"Key\":true,\"Value\":null})",
                Get("/Park/LogonService.ashx?action=Logon&uid=" + name + "&psw=" + psw + "&callback=cb", cookies, out status));
            site.Park("insert into Park_InOutRedList(PlateNo, Remark, CDateTime) values('粤B-MNT01', 'staff', @p0)", DateTime.Now);
            Assert.Contains("\"PlateNo\":\"粤B-MNT01\"", Get("/Park/Business/ParkInOutRedList/Service.ashx?action=Gets", cookies, out status));

            // a page of 045 behind the dongle sends the browser to the management site's logon, which this site serves
            string refusal = Get("/Park/Report/Day/Service.aspx?method=GetData", new CookieContainer(), out status);
            Assert.Equal("<script language='javascript'>alert('加密狗出错!');top.location.href='/WebManage/Logon.aspx'</script>", refusal);
            string logon = Get("/WebManage/Logon.aspx", new CookieContainer(), out status);
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("name=\"psw\"", logon);
        }

        [Fact]
        public void ParkDeviceTree_ListsTheWorkstations_AndTheControllersUnderOne()
        {
            site.Park("insert into Pub_DeviceType(LangID, DeviceTypeID, DeviceTypeName, PIDs) values(0, 100, '工作站', '')");
            site.Park("insert into Pub_DeviceType(LangID, DeviceTypeID, DeviceTypeName, PIDs) values(0, 200, '控制器', '100')");
            site.Park("insert into Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, AliasName) values('WS1', 100, 0, 'Gate A')");
            site.Park("insert into Pub_DeviceInfo(DeviceName, DeviceTypeID, PDeviceID, AliasName) values('C1', 200, 1, 'Barrier 1')");
            HttpStatusCode status;

            Assert.Contains("\"text\":\"[工作站]Gate A\",\"id\":1,\"pid\":0,\"isLeaf\":false", Get("/Park/Deploy/Ajax/DeviceTree.ashx", new CookieContainer(), out status));
            Assert.Contains("\"text\":\"[控制器]Barrier 1\",\"id\":2,\"pid\":1,\"isLeaf\":true", Get("/Park/Deploy/Ajax/DeviceTree.ashx?id=1", new CookieContainer(), out status));
        }
    }
}
