using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Transactions;
using Tests.Shared;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.os.Communicator.Communicate;
using LogListView = tordenia.os.Util.LogListView;
using tordenia.WSConsole;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Xunit;

namespace Console.Tests
{
    /// <summary>
    /// Names looked up at run time: the endpoint name the communicators hand to GetCatWebService, the site's
    /// client endpoint of the WeChat platform service, and the CATone dongle-delay list the site pages.
    /// </summary>
    [Collection("Console")]
    public class CatEndpointNamesTests
    {
        readonly ConsoleFixture console;
        public CatEndpointNamesTests(ConsoleFixture console) { this.console = console; }

        // the default communicator uploads a queued parking map through the endpoint it names (BasicHttpBinding_CAToneParkService)
        // to the ParkService the console hosts, which keeps it as the area's berth map
        [Fact]
        public void DefaultCommunicatorUploadsTheParkingMapToTheHostedParkService()
        {
            string areaId = ConfigurationManager.AppSettings["cat.areaID"];
            // no connection joins an ambient transaction (Mono can leave one on the test thread, and the stand-in has no DTC)
            using (new TransactionScope(TransactionScopeOption.Suppress))
            using (var pls = new SqlServerStandIn("ParkLotSystem", "016_TordeNiaParkLotSystemDAL/db"))
            try
            {
                AppSettings.Set("pls.db.connection.string.sqlserver", pls.ConnectionString + ";Enlist=false");
                AppSettings.Set("cat.areaID", "53");
                // the park's credentials at the cloud, which the proxy's message inspector sends in each call's headers
                AppSettings.Set("cat.AppID", "park-53");
                AppSettings.Set("cat.AppSecret", "secret-53");
                pls.Scalar("INSERT INTO PLS_MapInfo (MapNo, MapName, ImgData) VALUES ('M53', 'B53', @p0)", new byte[] { 5, 3 });
                object mapId = pls.Scalar("SELECT AutoID FROM PLS_MapInfo WHERE MapNo = 'M53'");
                console.Db.Scalar("INSERT INTO Pub_Upload (Customer, TableName, PK, PKV, Action, UploadStatus, InDate) VALUES ('', 'PLS_MapInfo', 'AutoID', @p0, 1, 0, @p1)", Convert.ToString(mapId), DateTime.Now);

                AppSettings.Set("config.server.flag", "");
                var log = (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView));
                ClientCommunicator c = CommunicatorUtil.CreateCommunicator("127.0.0.1", SqlServerStandIn.FreePort(), log);
                Assert.IsType<ClientCommunicatorDefault>(c);
                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("UpdatePlsMapToCat", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                object kept = null;
                for (int i = 0; i < 600 && kept == null; i++)
                {
                    Thread.Sleep(100);
                    kept = console.Db.Scalar("SELECT MapName FROM Cat_BerthMapInfo WHERE AreaID = 53 AND MapNo = 'M53'");
                }
                status.SetValue(c, CommunicatorStatus.CLOSED);
                Assert.True(loop.Join(5000));
                Assert.Equal("B53", kept);
            }
            finally { AppSettings.Set("cat.areaID", areaId); }
        }

        // the site's (033) client endpoint of the WeChat platform service reaches the service the console hosts
        [Fact]
        public void TheSitesConfigReachesTheWeChatPlatformService()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(SqlServerStandIn.Root, "033_tordeniaCAToneWeb", "Web.config") };
            var site = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var endpoint = ((ClientSection)site.GetSection("system.serviceModel/client")).Endpoints.Cast<ChannelEndpointElement>()
                .Single(e => e.Contract == "CAToneWxPlatformService.WxPlatformService");
            var factory = new ChannelFactory<tordenia.CATone.WSProxy.CAToneWxPlatformService.WxPlatformService>(new BasicHttpBinding(), new EndpointAddress(endpoint.Address));
            try
            {
                // no platform record for this app id yet: the service answers 0, as the verify-ticket handler reads it
                Assert.Equal(0, factory.CreateChannel().ExistsPlatformInfo("wx-site-53").ErrCode);
            }
            finally { factory.Abort(); }
        }

        // the dongle-delay list the site pages (CAToneDogInfoWebService.GetDogDelayList) carries each delay's key
        [Fact]
        public void DogDelayListCarriesEachDelaysKey()
        {
            console.Db.Scalar("INSERT INTO Cat_AreaParams (AreaId, AreaName) VALUES (5308, 'Dog area')");
            console.Db.Scalar("INSERT INTO Cat_DogInfo (AreaID, HardSerialNumber, PExpiryDate) VALUES (5308, 'HS5308', @p0)", DateTime.Today);
            object dogId = console.Db.Scalar("SELECT AutoID FROM Cat_DogInfo WHERE HardSerialNumber = 'HS5308'");
            console.Db.Scalar("INSERT INTO Cat_DogDelay (DogID, PExpiryDateBefore, PExpiryDateAfter, CUserID, CDateTime) VALUES (@p0, @p1, @p2, 1, @p1)", dogId, DateTime.Today, DateTime.Today.AddYears(1));
            object delayId = console.Db.Scalar("SELECT AutoID FROM Cat_DogDelay WHERE DogID = @p0", dogId);
            var factory = console.Client<CAToneDogInfoWebService>("tordenia.os.CATone.DogInfo.DogInfoBusiness");
            try
            {
                ResResult res = factory.CreateChannel().GetDogDelayList(new DogDelayModel { AreaID = 5308 }, new DBQueryFormat(0, 20));
                Assert.Equal(0, res.ErrCode);
                var delay = Assert.IsType<DogDelayModel>(Assert.Single(res.List));
                Assert.Equal(Convert.ToInt64(delayId), delay.AutoID);
                Assert.Equal("HS5308", delay.HardSerialNumber);
            }
            finally { factory.Abort(); }
        }
    }
}
