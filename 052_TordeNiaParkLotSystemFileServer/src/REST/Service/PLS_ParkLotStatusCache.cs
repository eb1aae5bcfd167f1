/*
 * Plain holder for one parking lot's cached state: its number, the last in/out and last in times,
 * two last-in IDs and two status entity references. No logic runs here; each property just stores
 * what a caller sets. The two-argument constructor fills only the number and the last in/out time.
 */
using System;
using TordeNia.ParkLotSystem.Entity;
using TordeNia.ParkLotSystem.Common;
using TordeNia.ParkLotSystem.DAL;

namespace TordeNia.ParkLotSystem.FileServer.REST.Service
{
    public class PLS_ParkLotStatusCache
    {
        /// <summary>
        /// ParkLot No
        /// </summary>
        string parkLotNo;
        public string ParkLotNo
        {
            get { return parkLotNo; }
            set { parkLotNo = value; }
        }

        /// <summary>
        /// Read LastInOutTime
        /// </summary>
        DateTime lastInOutTime;
        public DateTime LastInOutTime
        {
            get { return lastInOutTime; }
            set { lastInOutTime = value; }
        }

        /// <summary>
        /// Read LastInTime
        /// </summary>
        DateTime lastInTime;
        public DateTime LastInTime
        {
            get { return lastInTime; }
            set { lastInTime = value; }
        }

        /// <summary>
        /// Read LastInAutoID
        /// </summary>
        long lastInAutoID;
        public long LastInAutoID
        {
            get { return lastInAutoID; }
            set { lastInAutoID = value; }
        }

        /// <summary>
        /// Read LastInAutoID4Report
        /// </summary>
        long lastInAutoID4Report;
        public long LastInAutoID4Report
        {
            get { return lastInAutoID4Report; }
            set { lastInAutoID4Report = value; }
        }

        Entity.PLS_ParkLotStatus parkLotStatus;
        public Entity.PLS_ParkLotStatus ParkLotStatus
        {
            get { return parkLotStatus; }
            set { parkLotStatus = value; }
        }

        /// <summary>
        /// ParkLotStatusFix
        /// </summary>
        Entity.PLS_ParkLotStatus parkLotStatusFix;
        /// <summary>
        /// Kept separately from ParkLotStatus; nothing in this class relates the two.
        /// </summary>
        public Entity.PLS_ParkLotStatus ParkLotStatusFix
        {
            get { return parkLotStatusFix; }
            set { parkLotStatusFix = value; }
        }

        /// <summary>
        /// Leaves the times at DateTime.MinValue, the IDs at 0 and ParkLotNo at null.
        /// </summary>
        public PLS_ParkLotStatusCache() { }

        /// <summary>
        /// LastInTime, both IDs and the status references keep their defaults.
        /// </summary>
        public PLS_ParkLotStatusCache(string parkLotNo, DateTime lastInOutTime)
        {
            this.ParkLotNo = parkLotNo;
            this.LastInOutTime = lastInOutTime;
        }
    }
}
