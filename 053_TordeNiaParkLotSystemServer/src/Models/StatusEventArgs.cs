/*
 * Event arguments type that adds no data to EventArgs.
 */
using System;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs()
        {
        }
    }
}
