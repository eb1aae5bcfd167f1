using TordeNia.Touch.UI.ViewModels;
using Xunit;

namespace Touch.Tests
{
    /// <summary>
    /// The upgrade notice 119's UDPGrade and 045's SelfService/Service.ashx send to the kiosk's UDP 18800, as the
    /// kiosk's listener (MainWindow.udpListen) hands it to PackData and OnGetData checks its command.
    /// </summary>
    public class UpgradeNoticeTests
    {
        [Fact]
        public void TheSendersNoticeIsTheCommandTheKioskUpgradesOn()
        {
            byte[] notice = { 0xF5, 0x92, 0x1E, 0x00, 0x0E, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x90, 0x11, 0x00, 0x00 };
            var pd = new PackData();

            pd.ReceiveSpecifySize(notice, notice.Length);

            Assert.True(pd.bCmd);
            Assert.Equal(PackData.UpgradeCmd, pd.cmd);
            Assert.Equal(0, pd.dataLen);
        }
    }
}
