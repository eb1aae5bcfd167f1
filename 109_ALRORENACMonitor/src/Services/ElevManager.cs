/*
 * A singleton whose private constructor asks the data service for the device list once. GetDevice
 * then matches a package's source address against that list.
 */
using System.Collections.Generic;
using System.Linq;
using ALROREN.AC.Monitor.Models;
using TordeNia.CardSystem.Server.Packages;

namespace ALROREN.AC.Monitor.Services
{
    public class ElevManager
    {
        public static readonly ElevManager Instance = new ElevManager();
        private IEnumerable<ElevDevice> _devices;

        private ElevManager()
        {
            _dataService = ServiceFactory.Instance.CreateDataService();
            _devices = _dataService.CreateDevices();
        }

        private Interface.IDataService _dataService;

        /// <summary>
        /// Gives an empty sequence instead of null when the data service returned none.
        /// </summary>
        public IEnumerable<ElevDevice> Devices
        {
            get
            {
                if (_devices == null)
                    return Enumerable.Empty<ElevDevice>();
                return _devices;
            }
        }

        public ElevDevice GetDevice(Package package)
        {
            ushort addr = package.SrcAddr;
            ElevDevice device = new ElevDevice();
            // Matches the full address or its low 12 bits, so 0x1005 also matches a device at 5.
            // No match gives null.
            device = _devices.FirstOrDefault(i => i.Addr == package.SrcAddr || i.Addr == (package.SrcAddr & 4095));
            return device;
        }
    }
}
