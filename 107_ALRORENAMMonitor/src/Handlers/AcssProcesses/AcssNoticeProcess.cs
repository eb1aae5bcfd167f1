/*
 * Writes an alarm notice when a 0x2282 response reports a listed door type for this device's door.
 * The constructor argument is a comma-separated list of door type values. The notice is skipped
 * when the data service's CheckSameDoor returns true for the device's controller and door.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALROREN.AM.Monitor.Acss.Models;
using TordeNia.CardSystem.Server.Packages.Acss;
using ALROREN.AM.Monitor.Services;
using ALROREN.AM.Monitor.Acss;

namespace ALROREN.AM.Monitor.Handlers.AcssProcesses
{
    public class AcssNoticeProcess : I2282AcssProcess
    {
        public AcssNoticeProcess(string args)
        {
            _service = ALROREN.AM.Monitor.Services.ServiceFactory.Instance.CreateDataService();
            _doorTypes = ALROREN.AM.Monitor.Acss.ServiceFactory.Instance.CreateDataService().GetDoorTypes();
            _alarmStates = new HashSet<byte>();
            // Example: "1, 10,x,300" gives {1, 10}, because surrounding spaces are allowed while
            // "x" and "300" fail to parse as a byte.
            if(!string.IsNullOrWhiteSpace(args))
            {
                var items = args.Split(SPLIT);
                byte i = 0;
                foreach(var item in items)
                {
                    i = 0;
                    if(byte.TryParse(item, out i))
                    {
                        _alarmStates.Add(i);
                    }
                }
            }
        }

        public void Process(ALROREN.AM.Monitor.Acss.DoorDevice device, TordeNia.CardSystem.Server.Packages.Acss.X2282ResPackage package)
        {
            var ack = package as X2282ResPackage;
            // Compares the 0-based channel with the 1-based door number.
            if(ack.ChannelNo != device.DoorNo - 1) return;

            var typeName = string.Empty;
            // When the type has no name, TryGetValue leaves typeName null and the message ends
            // right after the colon.
            device.DoorTypes.TryGetValue(ack.DoorType, out typeName);

            if(_alarmStates.Contains(ack.DoorType))
            {
                var content = "{0}:{1}";

                if(_service.CheckSameDoor(device.ControllerNo, device.DoorNo))
                {
                    return;
                }

                // Example: Location "Gate", controller 3, door 2 and type name "Open" give "Gate
                // 3-2:Open".
                var msg = string.Format(content, device.Location + " " + device.ControllerNo + "-" + device.DoorNo, typeName);
                _service.WriteNotice(string.Empty, msg, NoticeType.Alarm);
            }
        }

        private ALROREN.AM.Monitor.Services.IDataService _service;
        private IDictionary<int, string> _doorTypes;
        private HashSet<byte> _alarmStates;

        private static readonly char[] SPLIT = new char[] { ',' };
    }
}
