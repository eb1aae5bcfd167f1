// Written for the build: the handler of the find-car url the cloud (076 BerthBusiness.GetCarPositionInfo, through 011
// CaCenterUtil) posts to api.aspx (pls.car.pos.getByLP), over the park's own parking-guidance layer (005
// ParkLotStatusBusiness, on the guidance database its "pls." connection names). The caller reads the floor, berth and
// plate, and takes a reply without data as "car not found".
using ALROREN.Center.Comm.Packets;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.BerthStatus;

namespace ALROREN.Service.Handlers.Pls
{
    /// <summary>pls.car.pos.getByLP: the berth the plate (licensePlate) stands on: FloorName, ParkLotName, LicensePlate.</summary>
    public class PlsCarPosByLicensePlateHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            ParkLotStatusModel status = new ParkLotStatusBusiness().GetParkLogStatus((string)packet.Data["licensePlate"]);
            if (status == null)
                return new ResJsonPacket { Code = 200, Status = true };
            var data = new JObject();
            data["FloorName"] = status.FloorName;
            data["ParkLotName"] = status.ParkLotName;
            data["LicensePlate"] = status.LicensePlate;
            return new ResJsonPacket { Code = 200, Status = true, Data = data };
        }
    }
}
