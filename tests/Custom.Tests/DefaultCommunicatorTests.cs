using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using tordenia.os.CATone;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// ClientCommunicatorDefault (config.server.flag empty): its loop that sends the parking-space maps waiting in the
    /// upload queue (Pub_Upload) to the CATone centre's ParkService, and moves each one the centre takes to the history.
    /// </summary>
    public class DefaultCommunicatorTests
    {
        // the CATone centre's UpdateBerthMap (the ParkService contract's name and namespace), on 127.0.0.1; answers with ErrCode
        [ServiceContract(Name = "ParkService", Namespace = "http://tempuri.org/")]
        public interface CatCentreMaps
        {
            [OperationContract]
            ResResult UpdateBerthMap(int areaId, string mapNo, string mapName, byte[] imgData);
        }

        [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
        sealed class CatCentre : CatCentreMaps
        {
            public int ErrCode;
            public readonly List<string> Calls = new List<string>();
            public ResResult UpdateBerthMap(int areaId, string mapNo, string mapName, byte[] imgData)
            {
                lock (Calls) Calls.Add(areaId + "/" + mapNo + "/" + mapName + "/" + imgData.Length);
                return new ResResult(ErrCode, ErrCode == 0 ? "OK" : "refused");
            }
        }

        // one pass of UpdatePlsMapToCat with one map queued; the centre answers errCode; returns the centre's calls
        static List<string> UploadOneMap(SqlServerStandIn db, int errCode)
        {
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            AppSettings.Set("pls.db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            AppSettings.Set("cat.areaID", "7");
            db.Scalar("INSERT INTO PLS_MapInfo (MapNo, MapName, ImgData) VALUES ('M1', 'B1', @p0)", new byte[] { 1, 2, 3 });
            object mapId = db.Scalar("SELECT AutoID FROM PLS_MapInfo WHERE MapNo = 'M1'");
            db.Scalar("INSERT INTO Pub_Upload (Customer, TableName, PK, PKV, Action, UploadStatus, InDate) VALUES ('', 'PLS_MapInfo', 'AutoID', @p0, 1, 0, @p1)", Convert.ToString(mapId), DateTime.Now);

            var centre = new CatCentre { ErrCode = errCode };
            string address = "http://127.0.0.1:" + PlatformStandIn.FreePort() + "/ParkService";
            var host = new ServiceHost(centre);
            host.AddServiceEndpoint(typeof(CatCentreMaps), new BasicHttpBinding(), address);
            host.Open();
            // the ParkService proxy ObjectFactory.GetCatWebService hands out (cached by contract), pointed at the centre
            var proxies = (Hashtable)typeof(ObjectFactory).GetField("_webservices", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var proxy = new ChannelFactory<ParkService>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
            ((ICommunicationObject)proxy).Open();
            lock (proxies) proxies[typeof(ParkService).FullName] = proxy;
            try
            {
                ClientCommunicator c = DorvirelCommunicatorTests.Create("");
                Assert.IsType<tordenia.WSConsole.ClientCommunicatorDefault>(c);
                var status = typeof(ClientCommunicator).GetProperty("Status");
                status.SetValue(c, CommunicatorStatus.Open);
                var loop = new Thread(() => c.GetType().GetMethod("UpdatePlsMapToCat", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null)) { IsBackground = true };
                loop.Start();
                for (int i = 0; i < 100 && centre.Calls.Count == 0; i++) Thread.Sleep(100);
                status.SetValue(c, CommunicatorStatus.CLOSED);
                Assert.True(loop.Join(5000));
                return centre.Calls;
            }
            finally
            {
                lock (proxies) proxies.Remove(typeof(ParkService).FullName);
                host.Close();
            }
        }

        // a map the centre takes goes up with the area, map number, name and image, and leaves the queue for the history as sent
        [Fact]
        public void AcceptedMapIsMarkedSent()
        {
            using (var db = new SqlServerStandIn("Park", "006_tordeniaosPub/db", "016_TordeNiaParkLotSystemDAL/db"))
            {
                Assert.Equal(new[] { "7/M1/B1/3" }, UploadOneMap(db, 0));
                Assert.Equal(0, Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM Pub_Upload")));
                Assert.True(Convert.ToBoolean(db.Scalar("SELECT UploadStatus FROM Pub_UploadHistory WHERE TableName = 'PLS_MapInfo'")));
            }
        }

        // a map the centre refuses stays queued for the next pass
        [Fact]
        public void RefusedMapStaysQueued()
        {
            using (var db = new SqlServerStandIn("Park", "006_tordeniaosPub/db", "016_TordeNiaParkLotSystemDAL/db"))
            {
                Assert.Single(UploadOneMap(db, 1));
                Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM Pub_Upload WHERE UploadStatus = 0")));
                Assert.Equal(0, Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM Pub_UploadHistory")));
            }
        }
    }
}
