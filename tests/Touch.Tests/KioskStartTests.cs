using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using TordeNia.Touch.Serial;
using TordeNia.Touch.Services;
using TordeNia.Touch.UI;
using TordeNia.Touch.UI.ViewModels;
using Tests.Shared;
using Xunit;

namespace Touch.Tests
{
    /// <summary>
    /// The kiosk (118) on the shipped scripts and seeds alone, through its own ServiceFactory as its windows reach it:
    /// the start (App.OnStartup, SelfText's device check, MainWindow's load), the find-car page's plate search and the
    /// pay page's station lookup.
    /// </summary>
    [Collection("kiosk settings")]
    public sealed class KioskStartTests : IDisposable
    {
        readonly SqlServerStandIn sql = new SqlServerStandIn("TouchStart", "016_TordeNiaParkLotSystemDAL/db/ParkLotSystem.sql", "115_TordeNiaTouch/db");
        readonly IDataService service;

        public KioskStartTests()
        {
            AppSettings.Set("DBConnection", sql.ConnectionString);
            AppSettings.Set("IsOnline", "1");
            // the program's factory keeps the first data service it makes: this test's stand-in gets a fresh one
            ForgetDataService();
            service = new ServiceFactory().CreateDataService();
        }

        static void ForgetDataService() =>
            typeof(ServiceFactory).GetField("_dataService", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

        [Fact]
        public void TheKioskStartsOnTheShippedSettings()
        {
            // App.OnStartup marks the station's version, SelfText's device check reads the start settings and the terminal
            service.UpdateTouchVersion("2.1");
            DeviceContext.Init();
            Assert.Equal(WorkMode.ParkLot, DeviceContext.Current.WorkMode);
            Assert.True(DeviceContext.Current.IsEnableFinder);

            // MainWindow_Loaded's SetConfigToDb, and the home page's buttons: Pay and Find Car
            var config = ConfigHelper.GetInstance();
            Assert.Equal(EnumInvoiceType.JiBen, config.GetInvoiceType());
            Assert.True(service.SetInvoiceType(config.GetWsNo(), false));
            Assert.Equal("3", service.GetTouchAppSetting("PayOrFindCar"));
        }

        [Fact]
        public void TheFindCarPageFindsAParkedCarByItsPlate()
        {
            // NavigatorCarSearch.InitUI opens the first search its switches allow: the plate
            Assert.Equal(new[] { "1", "1", "1" }, new[] { "IsPlateSearch", "IsLotSearch", "IsNullSearch" }.Select(service.GetTouchAppSetting));
            sql.Scalar("INSERT INTO PLS_ParkLotInfo (ParkLotNo,ParkLotName,MapNo,ParkLotX,ParkLotY) VALUES (@p0,@p1,@p2,40,20)", "L18", "B2-018", "1");
            sql.Scalar("INSERT INTO PLS_ParkLotStatus_Fix (ParkLotNo,Status,LicensePlateNo,InDate) VALUES (@p0,1,@p1,@p2)", "L18", "粤B12345", new DateTime(2026, 3, 1, 8, 0, 0));

            // SearchPark_Click: the plate's bays; with no stored terminal-to-bay route, the bay groups holding it if any
            var lots = service.FindPlateFX("粤B12345");
            Assert.Equal(0, service.GetTermialToParklotPathCount());
            Assert.Empty(service.FindPlateInGroup("粤B12345"));
            Assert.Equal("L18", Assert.Single(lots).No);
        }

        [Fact]
        public void ThePayPageFindsItsStationAndTheParkClientsGateway()
        {
            // VXPayment.OneLoaded: the gateway and key, then the station of the program's wsNo
            Assert.Equal("http://localhost:8090/", service.GetTouchAppSetting("ChargeUrl"));
            Assert.Equal("", service.GetTouchAppSetting("sign"));
            Assert.NotNull(service.FindSelfDevice(ConfigurationManager.AppSettings["wsNo"]));
        }

        public void Dispose()
        {
            ForgetDataService();
            sql.Dispose();
        }
    }
}
