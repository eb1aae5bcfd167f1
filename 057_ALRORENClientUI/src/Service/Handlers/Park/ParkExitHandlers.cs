// Written for the build: the handlers of the urls the kiosk's cash page posts at exit (116 CaCenterUtil.2:
// park.exit.confirm, park.notclearing.add, park.bindcard.get), over the park's exit service (085 IExitService).
using System;
using ALROREN.Center.Comm.Packets;
using ALROREN.Park;
using ALROREN.Park.Exit;
using Newtonsoft.Json.Linq;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>park.exit.confirm: notes on the order what the car paid at exit and the change still owed.</summary>
    public class ParkExitConfirmHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            using (var factory = new ParkFactory())
            {
                int rows = factory.GetService<IExitService>().ConfirmExit((string)data["orderNo"], (string)data["amount"],
                    (double)data["notDispensed"], (string)data["payType"]);
                if (rows == 0)
                    return new ResJsonPacket { Code = 530, Status = false, Message = "订单不存在" };
            }
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>park.notclearing.add: records a stay that left with its fee not cleared; the kiosk reads the reply's code.</summary>
    public class ParkNotClearingAddHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            using (var factory = new ParkFactory())
            {
                factory.GetService<IExitService>().AddNotClearing((DateTime)data["outdate"], (string)data["licensePlate"], (double)data["amount"],
                    (int)data["flag"], (int)data["errorCode"], (int)data["deviceType"], (DateTime)data["entertime"]);
            }
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>park.bindcard.get: the discount bound to the plate for this stay, its name in Message.</summary>
    public class ParkBindCardGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            string name;
            using (var factory = new ParkFactory())
            {
                name = factory.GetService<IExitService>().GetBindDiscountName((string)data["licensePlate"], (DateTime)data["calcendtime"]);
            }
            if (name == null)
                return new ResJsonPacket { Code = 404, Status = false, Message = string.Empty };
            return new ResJsonPacket { Code = 200, Status = true, Message = name };
        }
    }
}
