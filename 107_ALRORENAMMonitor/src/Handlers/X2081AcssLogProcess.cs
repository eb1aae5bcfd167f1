/*
 * Records door states from 0x2081 responses. Other commands and empty payloads are ignored. The
 * device is found by source address and 0-based channel, and its door type goes to Log2081.
 * InitStatus runs once when the handler is built.
 */
using TordeNia.Common.Data;
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.Common.Log;
using ALROREN.AM.Monitor.Acss;

namespace ALROREN.AM.Monitor.Handlers
{
    public class X2081AcssLogProcess : IProcess
    {
        private ALROREN.AM.Monitor.Acss.IDataService _service;

        public X2081AcssLogProcess()
        {
            _service = ALROREN.AM.Monitor.Acss.ServiceFactory.Instance.CreateDataService();
            _service.InitStatus();
        }

        public void Process(Package package)
        {
            if(package.Command != 0x2081) return;
            if(package.DataLength == 0) return;
            X2081ResPackage ack = package.Create<X2081ResPackage>();

            var device = DoorManager.Instance.GetDevice(ack.SrcAddr, ack.ChannelNo);
            if(device != null)
            {
                _service.Log2081(device, ack.DoorType);
            }
        }
    }
}
