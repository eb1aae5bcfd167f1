using PELVOTO.DeviceDeploy.Models;
using Xunit;

namespace PELVOTO.Tests
{
    /// <summary>
    /// Controller downloads (026) begin behind the dongle check, which stays in force: with no dongle the
    /// park key is not written. Its logging swaps the configuration under Mono, so it runs in a domain of its own.
    /// </summary>
    public class DeviceDeployTests
    {
        [Fact]
        public void ControllerKeyDownloadStopsAtTheDongleCheck()
        {
            ParkingDbTests.InOwnDomain(KeyDownload);
        }

        static void KeyDownload()
        {
            Assert.False(new ControllerDevice().InitKey());
        }
    }
}
