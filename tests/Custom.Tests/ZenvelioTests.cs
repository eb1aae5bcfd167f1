/*
 * Checks the ZENVELIO entry and exit uploads against a PlatformStandIn that answers every request
 * with status 201. Each test fetches a service from ObjectFactory and passes it through WithAreas.
 * WithAreas swaps the service's private area DAO for a proxy that returns a single area status.
 * The test then reads the JSON body the platform received. Settings go into AppSettings before the
 * service is called, so the upload address and the park id are read from there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.ZENVELIO;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using CommunicatorUtil = tordenia.WSConsole.CommunicatorUtil;
using Tests.Shared;
using Xunit;

namespace Custom.Tests
{
    /// <summary>
    /// The ZENVELIO entry/exit uploads ClientCommunicatorZENVELIO runs, through the services ObjectFactory finds.
    /// The free-space figures come from the area status (AreaDao), whose SQL reads a table-valued function the
    /// SQL Server stand-in can't hold: the test hands the business that one answer.
    /// </summary>
    public class ZenvelioTests
    {
        /// <summary>
        /// A RealProxy posing as AreaDao. Every call made on its transparent proxy arrives in
        /// Invoke, which fails the test unless the method is GetAreaStatusInfos, and otherwise
        /// returns the fixed list.
        /// </summary>
        sealed class Areas : RealProxy
        {
            readonly List<AreaStatusInfo> list;
            public Areas(List<AreaStatusInfo> list) : base(typeof(AreaDao)) { this.list = list; }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Assert.Equal("GetAreaStatusInfos", call.MethodName);
                // The list is the return value; there are no out arguments, hence null and 0.
                return new ReturnMessage(list, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Replaces the private _areaDao field of the given business by reflection. GetField
        /// returns null for a type without that field, and SetValue then throws, so only businesses
        /// declaring _areaDao can be passed.
        /// </summary>
        static T WithAreas<T>(T business)
        {
            // Area 7 is the only area. The entry test expects spare_berth 35, taken from
            // UseLotNow, and parking_num 165, which is MonthNumber 100 plus TempNumber 65.
            var areas = new List<AreaStatusInfo> { new AreaStatusInfo { AreaId = 7, UseLotNow = 35, MonthNumber = 100, TempNumber = 65 } };
            business.GetType().GetField("_areaDao", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(business, new Areas(areas).GetTransparentProxy());
            return business;
        }

        [Fact]
        public void FlagPicksItsCommunicator()
        {
            // The flag is read when the communicator is created, and it is reset in finally so
            // that later tests do not get the ZENVELIO communicator.
            AppSettings.Set("config.server.flag", "ZENVELIO");
            try
            {
                // GetUninitializedObject makes a LogListView without running any constructor; the
                // call only needs an instance to pass along.
                var log = (LogListView)FormatterServices.GetUninitializedObject(typeof(LogListView));
                ClientCommunicator c = CommunicatorUtil.CreateCommunicator("127.0.0.1", PlatformStandIn.FreePort(), log);
                Assert.Equal("tordenia.WSConsole.ClientCommunicatorZENVELIO", c.GetType().FullName);
            }
            finally { AppSettings.Set("config.server.flag", ""); }
        }

        // entry: the park, the car, its card type in the platform's codes (ordinary 2) and the area's free spaces go to the platform
        [Fact]
        public void CarEntryIsUploadedWithAreaSpaces()
        {
            using (var platform = new PlatformStandIn("{\"status\":201,\"message\":\"ok\"}"))
            {
                // The service posts to this address, so it must point at the platform's listener.
                AppSettings.Set("zenvelio.upload.parks.address", platform.Url + "parks");
                AppSettings.Set("system.parkID", "P1");
                var service = WithAreas(ObjectFactory.GetService<ParkInDataService>());
                var entry = new ParkInDataModel { CardInID = "1", LicensePlate = "A12345", CardNo = "C1", AreaID = "7", ControllerNo = "101",
                    ParkCardTypeID = ((int)tordenia.os.Common.ParkCardType.Normal).ToString(), InDateTime = new DateTime(2026, 1, 2, 3, 4, 5) };

                WSResult res = service.UploadInCarInfo(new List<ParkInDataModel> { entry });

                Assert.Equal(201, res.Status);
                var sent = JObject.Parse(platform.Requests.Single().Body);
                Assert.Equal("P1", (string)sent["park_code"]);
                var car = sent["parkinginfo"][0];
                Assert.Equal("A12345", (string)car["plate_num"]);
                // The time is sent as yyyyMMddHHmmss: 2026-01-02 03:04:05 becomes 20260102030405.
                Assert.Equal("20260102030405", (string)car["arrival_time"]);
                Assert.Equal("2", (string)car["card_type"]);
                Assert.Equal("35", (string)car["spare_berth"]);
                Assert.Equal("165", (string)car["parking_num"]);
            }
        }

        // exit: the departure time goes too; a card type the platform has no code for is sent as 5
        [Fact]
        public void CarExitIsUploadedWithDepartureTime()
        {
            using (var platform = new PlatformStandIn("{\"status\":201,\"message\":\"ok\"}"))
            {
                AppSettings.Set("zenvelio.upload.parks.address", platform.Url + "parks");
                var service = WithAreas(ObjectFactory.GetService<ParkOutDataService>());
                // Monthly is the card type the platform has no code for, so the assertion below
                // expects 5.
                var exit = new ParkOutDataModel { LicensePlate = "A12345", AreaID = "7", ParkCardTypeID = ((int)tordenia.os.Common.ParkCardType.Monthly).ToString(),
                    InDateTime = new DateTime(2026, 1, 2, 3, 4, 5), OutDateTime = new DateTime(2026, 1, 2, 5, 0, 0) };

                WSResult res = service.UploadOutCarInfo(new List<ParkOutDataModel> { exit });

                Assert.Equal(201, res.Status);
                var car = JObject.Parse(platform.Requests.Single().Body)["parkinginfo"][0];
                // 2026-01-02 05:00:00 formats as 20260102050000.
                Assert.Equal("20260102050000", (string)car["departure_time"]);
                Assert.Equal("5", (string)car["card_type"]);
            }
        }

        // a record whose area the status list doesn't hold (or that has none) still goes, without the area's spaces
        [Fact]
        public void RecordOfAnUnknownAreaIsStillUploaded()
        {
            using (var platform = new PlatformStandIn("{\"status\":201,\"message\":\"ok\"}"))
            {
                AppSettings.Set("zenvelio.upload.parks.address", platform.Url + "parks");
                var entries = WithAreas(ObjectFactory.GetService<ParkInDataService>());
                var exits = WithAreas(ObjectFactory.GetService<ParkOutDataService>());

                // Only area 7 is in the status list, so both an empty AreaID and "9" take the path
                // where no area is found.
                Assert.Equal(201, entries.UploadInCarInfo(new List<ParkInDataModel> { new ParkInDataModel { LicensePlate = "A1", AreaID = "" } }).Status);
                Assert.Equal(201, exits.UploadOutCarInfo(new List<ParkOutDataModel> { new ParkOutDataModel { LicensePlate = "A2", AreaID = "9" } }).Status);

                // Each upload call makes exactly one request, in call order.
                Assert.Equal(2, platform.Requests.Count);
                Assert.Equal("A1", (string)JObject.Parse(platform.Requests[0].Body)["parkinginfo"][0]["plate_num"]);
                Assert.Equal("A2", (string)JObject.Parse(platform.Requests[1].Body)["parkinginfo"][0]["plate_num"]);
            }
        }

        // a platform that can't be reached: the upload throws, which the communicator turns into a failed batch (nothing marked sent)
        [Fact]
        public void UnreachablePlatformThrows()
        {
            // A free port with nothing listening on it, so the connection is refused.
            AppSettings.Set("zenvelio.upload.parks.address", "http://127.0.0.1:" + PlatformStandIn.FreePort() + "/parks");
            var service = WithAreas(ObjectFactory.GetService<ParkInDataService>());
            // Assert.Throws requires the exception to be exactly Exception, not a subclass.
            var ex = Assert.Throws<Exception>(() => service.UploadInCarInfo(new List<ParkInDataModel> { new ParkInDataModel { AreaID = "7" } }));
            Assert.Equal("推送车辆入场信息时出现错误。", ex.Message);
        }
    }
}
