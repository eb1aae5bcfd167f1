/*
 * Logs the state of each door on a controller from a 0x2082 status response. The data service's
 * status is initialized once when the handler is built.
 */
using ALROREN.AM.Monitor.Acss;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;

namespace ALROREN.AM.Monitor.Handlers
{
    public class X2082AcssLogProcess : IProcess
    {
        private IDataService _service;

        public X2082AcssLogProcess()
        {
            _service = ServiceFactory.Instance.CreateDataService();
            _service.InitStatus();
        }

        public void Process(Package package)
        {
            if (package.Command != 0x2082) return;
            // An empty response has no states and is skipped.
            if (package.DataLength==0) return;
            var pack = package.Create<X2082ResPackage>();
            var devices = DoorManager.Instance.GetDevices(pack.SrcAddr);
            foreach (var item in devices)
            {
                // Each door's state is read at index DoorNo-1 and logged as state*16+14.
                int doorType = pack.DoorStates[item.DoorNo - 1];
                doorType = doorType << 4;
                doorType += 14;
                _service.Log2081(item, doorType); 
            }
        }
    }
}
