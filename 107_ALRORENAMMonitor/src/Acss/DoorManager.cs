/*
 * Keeps one shared list of door devices, loaded once from the data service, and answers lookups by
 * source address and door position. Packages carry 0-based channel numbers while devices hold
 * 1-based DoorNo values, so every match compares the channel plus one with DoorNo. Process turns a
 * 0x2282 response into outgoing requests: alarm-area requests first, then whatever each matching
 * device returns. The two Create methods build one request per distinct address and split them
 * into rounds, so that no round holds two addresses with the same low byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALROREN.AM.Monitor.Acss.Models;
using ALROREN.AM.Monitor.Handlers;
using TordeNia.Common.Log;
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.Common;
using TordeNia.CardSystem.Server.Packages;

using X2200ReqPackage = TordeNia.CardSystem.Server.Packages.Acss.X2200ReqPackage;

namespace ALROREN.AM.Monitor.Acss
{
    public class DoorManager
    {
        /// <summary>
        /// Runs once, when Instance is initialised, so the device list is read a single time and
        /// later data changes are not seen.
        /// </summary>
        private DoorManager()
        {
            _dataService = ServiceFactory.Instance.CreateDataService();
            _devices = _dataService.CreateDevices();
        }

        public static readonly DoorManager Instance = new DoorManager();

        #region Properties

        /// <summary>
        /// Falls back to an empty sequence when the data service returned no list, so callers can
        /// enumerate without a null check.
        /// </summary>
        public IEnumerable<DoorDevice> Devices
        {
            get
            {
                if(_devices == null)
                    return Enumerable.Empty<DoorDevice>();
                return _devices;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Example: SrcAddr 5 with ChannelNo 0 matches the device with Addr 5 and DoorNo 1; null is
        /// returned when no device matches.
        /// </summary>
        public DoorDevice GetDevice(X2282ResPackage package)
        {
            var addr = package.SrcAddr;
            var device = _devices.FirstOrDefault(i => i.Addr == package.SrcAddr && package.ChannelNo + 1 == i.DoorNo);
            return device;
        }

        /// <summary>
        /// position is the 0-based channel, as in the 0x2082 overload.
        /// </summary>
        public DoorDevice GetDevice(int addr,int position)
        {
            var device = _devices.FirstOrDefault(i => i.Addr == addr && position + 1 == i.DoorNo);
            return device;
        }

        /// <summary>
        /// The result is a deferred Where, so the filter runs again on each enumeration.
        /// </summary>
        public IEnumerable<DoorDevice> GetDevices(int addr)
        {
            var devices = _devices.Where(i => i.Addr == addr);
            return devices;
        }

        /// <summary>
        /// The result is empty when no device has the source address or when the package is not a
        /// 0x2282 response.
        /// </summary>
        public IEnumerable<ReqPackage> Process(ResPackage package)
        {
            List<ReqPackage> result = new List<ReqPackage>();
            var addr = package.SrcAddr;
            var devices = _devices.Where(i => i.Addr == package.SrcAddr);

            if(devices != null && devices.Count() > 0)
            {
                foreach(var device in devices)
                {
                    if(package is X2282ResPackage)
                    {

                        var ack = package as X2282ResPackage;
                        // Only the device whose door matches the reported channel acts, and only
                        // for door type 10 when that device has alarm areas.
                        if(ack.ChannelNo == device.DoorNo - 1 && ack.DoorType == 10 && device.AlarmAreaIDs != null)
                        {
                            // The search covers every device, not only those at the source
                            // address, so the requests can go to other controllers, including this
                            // door if its own area is listed.
                            var alarms = _devices.Where(i => device.AlarmAreaIDs.Contains(i.AreaID));
                            if(alarms != null && alarms.Count() > 0)
                            {
                                foreach(var alarm in alarms)
                                {
                                    // Each target gets its own request, addressed to its Addr and
                                    // with its door converted back to a 0-based channel.
                                    result.Add(new X2200ReqPackage() { DoorNo = (byte)(alarm.DoorNo - 1), DestAddr = (ushort)alarm.Addr, DoorState = 2 });
                                }
                            }
                        }
                    }
                    // Only 2282 responses are passed on to the device.
                    var packages = package is X2282ResPackage ? device.Process(package as X2282ResPackage) : null;
                    // The device's own requests are appended after any alarm requests, device by
                    // device in list order.
                    if(packages != null && packages.Count() > 0)
                    {
                        foreach(var item in packages)
                        {
                            result.Add(item);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one 0x1102 request per distinct device address and returns them as rounds of
        /// requests.
        /// </summary>
        public IEnumerable<IEnumerable<ReqPackage>> CreateHeartbeatPackages()
        {
            List<IEnumerable<ReqPackage>> packages = new List<IEnumerable<ReqPackage>>();
            List<ReqPackage> total = new List<ReqPackage>();
            if(Devices != null && Devices.Count() != 0)
            {
                var addrs = Devices.Select(i => i.Addr).Distinct();
                foreach(var item in addrs)
                {
                    var tmp = new SimpleReqPackage(0x1102);
                    tmp.DestAddr = (ushort)item;
                    total.Add(tmp);
                }

                var items = total
                    .Select(i => i.DestAddr & 0xff)
                    .Distinct();

                // Example: addresses 0x0101, 0x0201 and 0x0102 group into {0x0101, 0x0201} and
                // {0x0102}; round one is [0x0101, 0x0102] and round two is [0x0201].
                var groups = total.GroupBy(i => i.DestAddr & 0xff);
                List<List<ReqPackage>> groupPackages = new List<List<ReqPackage>>();
                foreach(var item in groups)
                {
                    groupPackages.Add(item.ToList());
                }

                // There are at most 16 rounds, so in a group larger than 16 the requests after the
                // sixteenth are left out.
                for(int i = 0; i < 16; i++)
                {
                    List<ReqPackage> result = new List<ReqPackage>();
                    for(int j = 0; j < groupPackages.Count; j++)
                    {
                        var gp = groupPackages[j];
                        if(gp.Count == 0) continue;
                        var package = gp.First();
                        result.Add(package);
                        gp.Remove(package);
                    }
                    // Empty rounds are dropped, so the count of rounds equals the size of the
                    // largest group, up to 16.
                    if(result.Count > 0)
                        packages.Add(result);
                }
            }
            return packages;
        }

        /// <summary>
        /// Uses the same grouping into rounds as the heartbeat builder, but with command 0x2082.
        /// </summary>
        public IEnumerable<IEnumerable<ReqPackage>> Create2082ReqPackages()
        {
            List<IEnumerable<ReqPackage>> packages = new List<IEnumerable<ReqPackage>>();
            List<ReqPackage> total = new List<ReqPackage>();
            if(Devices != null && Devices.Count() != 0)
            {
                var addrs = Devices.Select(i => i.Addr).Distinct();
                foreach(var item in addrs)
                {
                    var tmp = new SimpleReqPackage(0x2082);
                    tmp.DestAddr = (ushort)item;
                    total.Add(tmp);
                }

                var items = total
                    .Select(i => i.DestAddr & 0xff)
                    .Distinct();

                var groups = total.GroupBy(i => i.DestAddr & 0xff);
                List<List<ReqPackage>> groupPackages = new List<List<ReqPackage>>();
                foreach(var item in groups)
                {
                    groupPackages.Add(item.ToList());
                }

                for(int i = 0; i < 16; i++)
                {
                    List<ReqPackage> result = new List<ReqPackage>();
                    for(int j = 0; j < groupPackages.Count; j++)
                    {
                        var gp = groupPackages[j];
                        if(gp.Count == 0) continue;
                        var package = gp.First();
                        result.Add(package);
                        gp.Remove(package);
                    }
                    if(result.Count > 0)
                        packages.Add(result);
                }
            }
            return packages;
        }

        #endregion Methods

        #region Fields

        private IEnumerable<DoorDevice> _devices;
        private IDataService _dataService;

        #endregion Fields
    }
}
