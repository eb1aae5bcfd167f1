using System;
using System.Configuration;
using System.Configuration.Internal;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Configuration;
using tordenia.os.Custom.BELMEVO;
using tordenia.os.Util;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// BELMEVO: the HR platform's web services (114's proxies) through the service ObjectFactory finds for BELMEVOService,
    /// the platform a SOAP stand-in on 127.0.0.1 that the config's client endpoints point at.
    /// </summary>
    public class BELMEVOTests
    {
        const string OrgContract = "BELMEVOWebService.ISysSynchroGetOrgWebService";
        const string AttendContract = "BELMEVOAttendWebService.ISysAttendWebService";

        static string Soap(string body) =>
            "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + body + "</s:Body></s:Envelope>";

        // the organisation pull: the requested org types go out, the platform's JSON list comes back as DataOrg
        [Fact]
        public void OrganisationsArePulled()
        {
            string reply = Soap("<ns2:getElementsBaseInfoResponse xmlns:ns2=\"http://out.webservice.organization.sys.kmss.landray.com/\"><return>"
                + "<count>1</count><message>[{\"id\":\"O1\",\"name\":\"总部\",\"parent\":\"\",\"isAvailable\":true}]</message><returnState>2</returnState><timeStamp>2024-01-02 03:04:05</timeStamp>"
                + "</return></ns2:getElementsBaseInfoResponse>");
            using (var platform = new PlatformStandIn(reply))
            using (ClientEndpoints.PointAt(platform.Url + "org", platform.Url + "attend"))
            {
                var res = ObjectFactory.GetService<BELMEVOService>().GetElementsBaseInfo(
                    new RequestAllBaseInfo { returnOrgType = "[{\"type\":\"org\"}]", returnType = "[{\"type\":\"no\"}]" });

                Assert.Equal(2, res.returnState);
                Assert.Equal("2024-01-02 03:04:05", res.timeStamp);
                var orgs = res.GetMessageObj<DataOrg>();
                Assert.Equal("O1", orgs.Single().id);
                var sent = platform.Requests.Single();
                Assert.Equal("/org", sent.PathAndQuery);
                Assert.Contains("getElementsBaseInfo", sent.Body);
                Assert.Contains("[{\"type\":\"org\"}]", sent.Body);
            }
        }

        // the attendance upload: the punches go out as datas; a state other than 2 is handed back as the platform gives it
        [Fact]
        public void AttendanceRefusalIsHandedBack()
        {
            string reply = Soap("<ns2:addAttendResponse xmlns:ns2=\"http://webservice.attend.sys.kmss.landray.com/\"><return>"
                + "<message>no such person</message><returnState>1</returnState></return></ns2:addAttendResponse>");
            using (var platform = new PlatformStandIn(reply))
            using (ClientEndpoints.PointAt(platform.Url + "org", platform.Url + "attend"))
            {
                var res = ObjectFactory.GetService<BELMEVOService>().AddAttend(
                    new RequestAttendance { appName = "CA", dataType = "1", datas = "[{\"createTime\":\"2024-01-02 03:04:05\"}]", others = "" });

                Assert.Equal(1, res.returnState);
                Assert.Equal("no such person", res.message);
                Assert.Equal("/attend", platform.Requests.Single().PathAndQuery);
                Assert.Contains("2024-01-02 03:04:05", platform.Requests.Single().Body);
            }
        }

        // no platform listening: the failure comes back as state 1, not as an exception
        [Fact]
        public void UnreachablePlatformIsStateOne()
        {
            string url = "http://127.0.0.1:" + PlatformStandIn.FreePort() + "/";
            using (ClientEndpoints.PointAt(url + "org", url + "attend"))
            {
                var res = ObjectFactory.GetService<BELMEVOService>().GetUpdatedElements(new RequestUpdatedInfo { returnOrgType = "[]", count = 10 });

                Assert.Equal(1, res.returnState);
                Assert.False(string.IsNullOrEmpty(res.message));
            }
        }

        /// <summary>
        /// Serves the config's system.serviceModel/client section (the two BELMEVO endpoints, basicHttpBinding) for the
        /// test's length through the configuration system's hook; every other section comes from the config file.
        /// </summary>
        sealed class ClientEndpoints : IInternalConfigSystem, IDisposable
        {
            static readonly FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            readonly IInternalConfigSystem inner;
            readonly ClientSection client = new ClientSection();

            ClientEndpoints(string orgUrl, string attendUrl)
            {
                ConfigurationManager.GetSection("appSettings");
                inner = (IInternalConfigSystem)field.GetValue(null);
                client.Endpoints.Add(new ChannelEndpointElement { Address = new Uri(orgUrl), Contract = OrgContract, Binding = "basicHttpBinding", Name = "org" });
                client.Endpoints.Add(new ChannelEndpointElement { Address = new Uri(attendUrl), Contract = AttendContract, Binding = "basicHttpBinding", Name = "attend" });
                field.SetValue(null, this);
            }

            public static ClientEndpoints PointAt(string orgUrl, string attendUrl) => new ClientEndpoints(orgUrl, attendUrl);

            public object GetSection(string configKey) => configKey == "system.serviceModel/client" ? client : inner.GetSection(configKey);
            public void RefreshConfig(string sectionName) => inner.RefreshConfig(sectionName);
            public bool SupportsUserConfig => inner.SupportsUserConfig;
            public void Dispose() => field.SetValue(null, inner);
        }
    }
}
