/*
 * Marks a known controller as alive when a heartbeat package arrives. The constructor builds the
 * data service from ServiceFactory and keeps its controller list in _cs. Process looks for command
 * 0x1104, finds the controller whose address equals the package's source address, and sets the
 * heartbeat time and connected flag on that controller object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.Server.Models;
using TordeNia.ParkLotSystem.Server.Services;

namespace TordeNia.ParkLotSystem.Server.Handlers
{
    public class HeartbeatProcess : IProcess
    {
        private IEnumerable<Controller> _cs;

        private IDataService _service;

        private SystemStatus _status;
        public virtual SystemStatus Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
        public virtual bool IsClose
        {
            get
            {
                // Closing counts as closed too, so this is already true once shutdown has begun.
                return this.Status == SystemStatus.Close || this.Status == SystemStatus.Closing;
            }
        }

        public HeartbeatProcess()
        {
            ServiceFactory factory = new ServiceFactory();
            _service = factory.CreateDataService();
            _cs = _service.CreateControllers();
        }

        public void Process(Package package)
        {
            // Any other command is ignored.
            if (package.Command == 0x1104)
            {

                // A package from an address that matches no controller is dropped silently. If
                // several controllers share the address, only the first is updated.
                Controller ctrl = _cs.FirstOrDefault(i => i.Address == package.SrcAddr);
                if (ctrl == null) return;
                // Local time is recorded.
                ctrl.HeartbeatUpdated = DateTime.Now;
                ctrl.Connected = true;
            }
        }
    }


}
