/*
 * Represents one door on a controller: its addressing and area fields, a connected flag, and its
 * handling of card-read responses. Setting Connected to a different value logs an event code
 * through the log service and, on a disconnect, writes an alarm notice built from the location,
 * controller number and door number. Process ignores responses for other channels, logs the
 * accepted one, and returns a single acknowledgement addressed back to the sender. Door type names
 * are fetched once, on first use, from a newly created data service and kept for later calls.
 */
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.Acss;
using System.Collections.Generic;
using ALROREN.AM.Monitor.Services;

namespace ALROREN.AM.Monitor.Acss
{
    public class DoorDevice
    {
        /// <summary>
        /// Starts as true, so a first assignment of true raises nothing; only a change to false
        /// logs and alarms.
        /// </summary>
        private bool _connected = true;
        private ALROREN.AM.Monitor.Services.IDataService _noticeService;
        private IDataService _logService;
        private IDictionary<int, string> _doorTypes;
        public string ControllerNo
        {
            get;
            set;
        }

        public int DoorNo
        {
            get;
            set;
        }

        public short DoorID
        {
            get;
            set;
        }

        public int Addr
        {
            get;
            set;
        }

        public int AreaID
        {
            get;
            set;
        }

        public string AreaNo
        {
            get;
            set;
        }

        public int[] AlarmAreaIDs
        {
            get;
            set;
        }

        public short? IOFlag
        {
            get;
            set;
        }

        public string VideoNo
        {
            get;
            set;
        }

        public string Location
        {
            get;
            set;
        }

        public bool Connected
        {
            get
            {
                return _connected;
            }
            set
            {
                // Only a real change calls OnConnectStatusChange, so writing the same value again
                // logs nothing.
                if (value != _connected)
                {
                    _connected = value;
                    OnConnectStatusChange();
                }
            }
        }

        public DoorDevice()
        {
            _noticeService = ALROREN.AM.Monitor.Services.ServiceFactory.Instance.CreateDataService();
            _logService = ServiceFactory.Instance.CreateDataService();
        }

        public IDictionary<int, string> DoorTypes
        {
            get
            {
                if (_doorTypes == null)
                {
                    _doorTypes = ServiceFactory.Instance.CreateDataService().GetDoorTypes();
                }
                return _doorTypes;
            }
        }

        public IEnumerable<ReqPackage> Process(X2282ResPackage package)
        {
            var pkgs = new List<ReqPackage>();
            var pack = package;
            // Channels are zero-based and DoorNo is one-based: door 1 answers channel 0. Any other
            // channel returns an empty list, so responses meant for sibling doors on the same
            // controller are dropped.
            if (pack.ChannelNo != DoorNo - 1) return pkgs;
            string doorType = string.Empty;
            DoorTypes.TryGetValue((int)pack.DoorType, out doorType);
            _logService.Log(this, package);
            pkgs.Add(new X2282ReqPackage
            {
                DestAddr = pack.SrcAddr,
                CardID = pack.CardID,
                CardMaterial = pack.CardMaterial,
            });

            return pkgs;
        }

        protected virtual void OnConnectStatusChange()
        {
            // A connected device maps to code 254 and a disconnected one to 238. The same code is
            // logged and, for 238, is used as the DoorTypes key for the notice text.
            int doorType = Connected ? 254 : 238;
            _logService.Log(this, doorType);
            if (doorType == 238)
            {
                string fmt = "{0}:{1}";
                string doorName = string.Empty;
                DoorTypes.TryGetValue(doorType, out doorName);
                // Example: Location "Gate", ControllerNo "C01", DoorNo 2 gives "Gate C01-2:"
                // followed by the type name. If code 238 has no name, TryGetValue leaves null and
                // the part after the colon is empty.
                string message = string.Format(fmt, Location + " " + ControllerNo + "-" + DoorNo, doorName);
                _noticeService.WriteNotice(string.Empty, message, NoticeType.Alarm);
            }
        }
    }
}
