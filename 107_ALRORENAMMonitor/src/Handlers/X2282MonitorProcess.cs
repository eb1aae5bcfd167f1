/*
 * Passes every 0x2282 response to the DeviceManager singleton. That singleton is built no later
 * than this use; building it loads the devices and starts its background door-state loop.
 */
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Acss.Video;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;

namespace ALROREN.AM.Monitor.Handlers
{
    public class X2282MonitorProcess : IProcess
    {
        public void Process(Package package)
        {
            if (package.Command != 0x2282)
                return;
            if (package is ResPackage)
            {
                Models.DeviceManager.Instance.Process(package as ResPackage);
            }
        }
    }
}
