using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using tordenia.os.Custom;
using tordenia.os.Util;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The custom car entry/exit upload (UploadService, a WCF operation) to the Quarelix platform, through the service ObjectFactory finds.
    /// </summary>
    public class UploadTests
    {
        // Pub_DeviceInfo from 006, Park_Controller from 026 (005's holds too few columns for the lane query), Pub_Operator from 015
        static SqlServerStandIn Database()
        {
            var db = new SqlServerStandIn("Park", "006_tordeniaosPub/db", "026_PELVOTODeviceDeploy/db", "005_tordeniaosPark/db", "015_MELTERIADAL/db", "050_PELVOTODAL/db", "046_tordeniaosGate/db", "079_TordeNiaCardSystemRoleDAL/db");
            AppSettings.Set("db.type", "1");
            AppSettings.Set("db.connection.string.sqlserver", db.ConnectionString + ";Enlist=false");
            db.Scalar("INSERT INTO Pub_DeviceInfo (DeviceName, DeviceTypeID) VALUES ('In1', 1)");
            object deviceId = db.Scalar("SELECT DeviceID FROM Pub_DeviceInfo WHERE DeviceName = 'In1'");
            db.Scalar("INSERT INTO Park_Controller (DeviceID, ControllerNo, FullName, InOutFlag, ETCPort, IsMonitored, CtrlLat, CtrlLng) VALUES (@p0, '101', 'In1', 1, 0, 0, 0, 0)", deviceId);
            db.Scalar("INSERT INTO Park_InDataDetail (InLicensePlate, InDateTime, InControllerNo) VALUES ('A12345', @p0, '101')", new DateTime(2026, 1, 2, 3, 4, 5));
            return db;
        }

        // entry: the entry record and its lane are read, sent to the platform, and the record is marked sent (Uploaded 1)
        [Fact]
        public void CarEntryIsUploadedAndMarkedSent()
        {
            using (var db = Database())
            using (var platform = new PlatformStandIn("{'status':'success','errorCode':''}"))
            {
                AppSettings.Set("quarelix.upload.parkinout.address", platform.Url + "inout");
                long id = Convert.ToInt64(db.Scalar("SELECT AutoID FROM Park_InDataDetail WHERE InLicensePlate = 'A12345'"));

                ResResult res = ObjectFactory.GetService<UploadService>().UploadParkInOut(id, 1);

                Assert.True(res.ErrCode == 0, res.ErrMsg);
                var sent = JObject.Parse(platform.Requests.Single().Body);
                Assert.Equal("A12345", (string)sent["Plate"]);
                Assert.Equal("101", (string)sent["ChannelName"]);
                Assert.Equal(1, (int)sent["ChannelType"]);
                Assert.Equal(1, Convert.ToInt32(db.Scalar("SELECT Uploaded FROM Park_InDataDetail WHERE AutoID = @p0", id)));
            }
        }

        // a refused upload marks the record failed (Uploaded 3, the state the re-upload queries pick up)
        [Fact]
        public void RefusedEntryIsMarkedFailed()
        {
            using (var db = Database())
            using (var platform = new PlatformStandIn("{'status':'fail','errorCode':'E1'}"))
            {
                AppSettings.Set("quarelix.upload.parkinout.address", platform.Url + "inout");
                long id = Convert.ToInt64(db.Scalar("SELECT AutoID FROM Park_InDataDetail WHERE InLicensePlate = 'A12345'"));

                ResResult res = ObjectFactory.GetService<UploadService>().UploadParkInOut(id, 1);

                Assert.Equal(1, res.ErrCode);
                Assert.Equal(3, Convert.ToInt32(db.Scalar("SELECT Uploaded FROM Park_InDataDetail WHERE AutoID = @p0", id)));
            }
        }
    }
}
