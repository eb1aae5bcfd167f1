// Written for the build: the handler of the lane's remote open the cloud (076 ControllerBusiness.OpenGate, through 011
// CaCenterUtil.OpenGate) posts to api.aspx (park.gate.open, deviceID): the card system's relay command (087 X2200ReqPackage,
// "开闸、开锁": output 0, state 1 pulsed), as the door open sends it (AcssDoorOpenDirectlyHandler), to the lane's controller
// (005 ControllerBusiness, Park_Controller) over the card-server link (087 CommunicateFactory: ServerIP/ServerPort); the
// caller reads only the status.
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using tordenia.os.Park.Controller;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>
    /// park.gate.open: opens the barrier of lane device deviceID; a device not in the register answers 404, a controller
    /// that doesn't answer (no reply over the card-server link) answers 500.
    /// </summary>
    public class ParkGateOpenHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            Open(int.Parse((string)packet.Data["deviceID"]));
            return new ResJsonPacket { Code = 200, Status = true };
        }

        /// <summary>Opens the barrier of lane device deviceId (park.gate.open, and park.out.notice for a car owing nothing).</summary>
        internal static void Open(int deviceId)
        {
            ControllerModel controller = new ControllerBusiness().GetController(deviceId);
            if (controller == null)
                throw new CenterException(404, "设备不存在:" + deviceId);
            var open = new TordeNia.CardSystem.Server.Packages.X2200ReqPackage { DoorNo = 0, DoorState = 1 };
            open.DestAddr = open.SetAddr(0, int.Parse(controller.Address));
            if (open.SyncSend() == null)
                throw new CenterException(500, "远程开闸失败");
        }
    }
}
