// Written for the build: the handler of the door-list url the cloud (076 RoomBusiness.GetDoorListFromArea, through 011
// CaCenterUtil.GetDoorList) posts to api.aspx (acss.doorSet.list), over the park's own door register (101 DoorBusiness,
// Acss_DoorSet). The caller reads each door as 101's DoorModel.From does: controllerno, doorno, doorname, roomid.
using System.Linq;
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Acss.Door;

namespace ALROREN.Service.Handlers.Acss
{
    /// <summary>acss.doorSet.list: the park's doors, narrowed by controllerno, doorno, doorname and roomid when sent.</summary>
    public class AcssDoorSetListHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data as JObject ?? new JObject();
            var doors = new DoorBusiness().GetDoorList().Where(d =>
                (data["controllerno"] == null || d.ControllerNo == (string)data["controllerno"])
                && (data["doorno"] == null || d.DoorNo == (int)data["doorno"])
                && (data["doorname"] == null || d.DoorName == (string)data["doorname"])
                && (data["roomid"] == null || d.RoomID == (int)data["roomid"]));
            var list = new JArray(doors.Select(d => new JObject { ["controllerno"] = d.ControllerNo, ["doorno"] = d.DoorNo, ["doorname"] = d.DoorName, ["roomid"] = d.RoomID }));
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }
}
