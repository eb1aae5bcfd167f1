/*
 * Reacts to a door status package by commanding linked doors. When the package's channel and door
 * type match the given door, each door in DoorManager whose AreaID is in that door's AlarmAreaIDs
 * gets an X2200 request. The requests go one at a time over the communicator passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages.Acss;
using TordeNia.CardSystem.Server.Packages;
using System.Threading;

using X2200ReqPackage = TordeNia.CardSystem.Server.Packages.Acss.X2200ReqPackage;

namespace ALROREN.AM.Monitor.Handlers.AcssProcesses
{
    public class AcssFireAlarmProcess:I2282AcssProcess
    {
        private ICommunicate _comm;

        public AcssFireAlarmProcess(ICommunicate comm)
        {
            _comm = comm;
        }

        #region I2282AcssProcess 成员
        public void Process(Acss.DoorDevice device, X2282ResPackage package)
        {
            // Channels count from 0 and doors from 1, so door 3 matches ChannelNo 2. Only door
            // type 10 triggers the linkage.
            if ((package.ChannelNo == device.DoorNo - 1) && (package.DoorType == 10))
            {
                //需要联动的门
                if (device.AlarmAreaIDs != null)
                {
                    // The Where query is lazy, so Count() and the foreach each scan Devices again.
                    IEnumerable<Acss.DoorDevice> target = Acss.DoorManager.Instance.Devices.Where(i => device.AlarmAreaIDs.Contains(i.AreaID));

                    if (target != null && target.Count() > 0)
                    {
                        foreach (Acss.DoorDevice item in target)
                        {
                            // Blocks the calling thread for 15 ms before every send, so four
                            // linked doors take at least 60 ms.
                            Thread.Sleep(15);

                            var p = new X2200ReqPackage();
                            p.DoorNo = (byte)(item.DoorNo - 1);
                            p.DestAddr = (ushort)item.Addr;
                            p.DoorState = 2;
                            _comm.Send(p);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
