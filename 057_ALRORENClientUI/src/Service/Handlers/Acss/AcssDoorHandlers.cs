// Written for the build: the handler of the door-list url the cloud (076 RoomBusiness.GetDoorListFromArea, through 011
// CaCenterUtil.GetDoorList) posts to api.aspx (acss.doorSet.list), over the park's own door register (101 DoorBusiness,
// Acss_DoorSet). The caller reads each door as 101's DoorModel.From does: controllerno, doorno, doorname, roomid.
// And the handler of the remote door open the cloud (076 RoomBusiness.OpenDoor, through 011 CaCenterUtil.OpenDoorDirectly)
// posts (acss.door.open.directly): the card system's door command (087 X2200ReqPackage, door state 1 "open", as the access
// monitor sends it) to the door's controller (101 ControllerBusiness, Acss_Controller) over the card-server link (087
// CommunicateFactory: ServerIP/ServerPort); the caller reads only the status. And the Bluetooth door list (acss.doorBluetooth.list,
// 011 and 116 CaCenterUtil.GetDoorBluetoothList), as the card system's shake service gives it (095 ShakeSoapClient.GetDoorBluetooth,
// which 092's CatDoorBluetoothUploadJob reads too: BDID, DoorName).
using System.Linq;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Center.WSProxy;
using Newtonsoft.Json.Linq;
using TordeNia.CardSystem.Server.Packages.Acss;
using tordenia.os.Acss.Controller;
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

    /// <summary>
    /// acss.door.open.directly: opens door doorno of controller controllerno; a door not in the register answers 404, a
    /// controller that doesn't answer (no reply over the card-server link) answers 500.
    /// </summary>
    public class AcssDoorOpenDirectlyHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string controllerNo = (string)packet.Data["controllerno"];
            int doorNo = (int)packet.Data["doorno"];
            var controller = new ControllerBusiness().GetControllerList().FirstOrDefault(c => c.ControllerNo == controllerNo);
            if (controller == null || !new DoorBusiness().GetDoorList().Any(d => d.ControllerNo == controllerNo && d.DoorNo == doorNo))
                throw new CenterException(404, string.Format("门不存在:{0},{1}", controllerNo, doorNo));
            // the controller numbers its doors from 0
            var open = new X2200ReqPackage { DoorNo = (byte)(doorNo - 1), DoorState = 1 };
            open.DestAddr = open.SetAddr(0, controller.Address);
            if (open.SyncSend() == null)
                throw new CenterException(500, "远程开门失败");
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>acss.doorBluetooth.list: the Bluetooth doors the card system's shake service lists.</summary>
    public class AcssDoorBluetoothListHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var list = JArray.Parse(WSProxyFactory.GetShakeWebService().GetDoorBluetooth());
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }
}
