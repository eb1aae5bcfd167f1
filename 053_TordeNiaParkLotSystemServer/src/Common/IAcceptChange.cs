// TordeNia.ParkLotSystem.Common.IAcceptChange / IAcceptNotice: what a bootstrapper hands its changes and notices to (a screen, the file server; written for this build).
using System.Collections.Generic;
using TordeNia.ParkLotSystem.Server.Models;

namespace TordeNia.ParkLotSystem.Common
{
    public interface IAcceptChange
    {
        void AcceptChanges(IEnumerable<ParkLot> lots, IEnumerable<LedBase> leds, IEnumerable<ParkingLight> parkingLights);
    }

    public interface IAcceptNotice
    {
        void AcceptNotice();
    }
}
