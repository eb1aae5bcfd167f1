/*
 * Holds one area's name, ID, total slot count and remaining count as plain settable properties.
 * There are no checks, so nothing here stops Remain from exceeding Total or going below zero, and
 * nothing stops the name or ID from being null.
 */
using System;

namespace TordeNia.ParkLotSystem.Server.Models
{
    public class AreaTotalRemainNum
    {
        private int total;
        private int remain;
        private String areaName;
        private String areaID;
        public int Total
        {
            get
            {
                return total;
            }
            set
            {
                this.total = value;
            }
        }
        public int Remain
        {
            get
            {
                return remain;
            }
            set
            {
                this.remain = value;
            }
        }
        public String AreaName
        {
            get
            {
                return areaName;
            }
            set
            {
                this.areaName = value;
            }
        }
        public String AreaID
        {
            get
            {
                return areaID;
            }
            set
            {
                this.areaID = value;
            }
        }
    }
}
