/*
 * One room decoded by DalretorQrcodeInfo.Parse: the two-digit building, cell, floor and room
 * numbers, plus the community number copied from the code.
 */
namespace ALROREN.AC.Monitor.Models
{
    public class DalretorRoomInfo
    {
        public virtual long CommunityNo { get; set; }
        public virtual int BuildingID { get; set; }
        public virtual int CellID { get; set; }
        public virtual int FloorNo { get; set; }
        public virtual int RoomID { get; set; }
    }
}
