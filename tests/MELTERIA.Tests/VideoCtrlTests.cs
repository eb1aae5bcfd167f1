/*
 * Checks how face cameras are loaded and saved through Pub_VideoCtrl, and how the MUD packet
 * length is written. GetAll takes a module type and must return only that module's cameras, with
 * their network fields. Saving a camera flagged for enrolment must clear the flag on the other
 * camera of the same module. The packet test needs no database.
 */
using System;
using System.Linq;
using TordeNia.CardSystem.Function;
using Xunit;

namespace MELTERIA.Tests
{
    /// <summary>
    /// The face cameras as 025's video server loads them at start (MELTERIA.BLL.Pub_VideoCtrl.GetAll of its module).
    /// </summary>
    [Collection("SqlServer")]
    public class VideoCtrlTests
    {
        public VideoCtrlTests(SqlServerFixture fixture) { }

        [Fact]
        public void ACameraOfTheModuleIsLoadedWithItsNetworkSettings()
        {
            DbHelperMSSQL.ExecuteSql("insert into Pub_VideoCtrl(ControllerNo,FullName,Vendor,Address,Netmask,Gateway,DeviceID,PortNo,ModuleType) values('V77','lobby cam','HK','127.0.0.1','255.255.255.0','127.0.0.254','D77',8000,'177')");
            // A camera of another module type, which GetAll must leave out.
            DbHelperMSSQL.ExecuteSql("insert into Pub_VideoCtrl(ControllerNo,FullName,Vendor,Address,PortNo,ModuleType) values('V78','gate reader','HK','127.0.0.1',8001,'178')");

            var cams = new MELTERIA.BLL.Pub_VideoCtrl().GetAll("177");
            var cam = Assert.Single(cams, c => c.ControllerNo == "V77");
            Assert.Equal("255.255.255.0", cam.Netmask);
            Assert.Equal("D77", cam.DeviceID);
            // The insert did not set IsEnroll, so it reads back false.
            Assert.False(cam.IsEnroll);
            Assert.DoesNotContain(cams, c => c.ControllerNo == "V78");
        }

        [Fact]
        public void TheMudPacketLengthCountsTheBodyBytesOfChineseText()
        {
            // 059's NetTCPClient sends the JSON to the camera as "MUD:", a 4-byte length, then the body bytes.
            string[] bytes = MELTERIA.Unity.StringConverter.HexConverter.ToMudHex("{\"name\":\"张三\"}").Split(' ');
            // Splitting the hex on spaces gives one entry per byte, and bytes 4 to 7 hold the
            // length in hex. Subtracting the 4-byte marker and the 4-byte length leaves the body
            // size. That size exceeds the character count because each Chinese character takes
            // three UTF-8 bytes.
            Assert.Equal(bytes.Length - 8, Convert.ToInt32(string.Concat(bytes.Skip(4).Take(4)), 16));
        }

        [Fact]
        public void AKsCameraMadeTheEnrollCamera_ReleasesTheModulesFormerOne()
        {
            DbHelperMSSQL.ExecuteSql("insert into Pub_VideoCtrl(ControllerNo,FullName,Vendor,Address,SerialNo,PortNo,ModuleType,IsEnroll) values('V91','desk cam','HK','127.0.0.91','S91',8000,'191',1)");
            DbHelperMSSQL.ExecuteSql("insert into Pub_VideoCtrl(ControllerNo,FullName,Vendor,Address,SerialNo,PortNo,ModuleType,IsEnroll) values('V92','ks cam','KS','127.0.0.92','127.0.0.92',8000,'191',0)");
            var bll = new MELTERIA.BLL.Pub_VideoCtrl();
            var ks = bll.GetModel("V92");
            ks.IsEnroll = true;
            string error = null;

            // Save's second argument is false here; if it fails, the error text becomes the assert
            // message.
            Assert.True(bll.Save(ks, false, ref error), error);
            Assert.True(bll.GetModel("V92").IsEnroll);
            Assert.False(bll.GetModel("V91").IsEnroll);
        }
    }
}
