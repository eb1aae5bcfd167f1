// Written for the build: the handlers of the park settings the cloud reads through 011 CaCenterUtil from api.aspx: the
// park's parameters (076 AreaBusiness: park.params.get, read by the names of 085's ParkParamModel, from Sys_InfoSet's
// Parking items through 085 ISysInfoSetService) and a merchant's discounts (076 BusinessBusiness: park.discountset.get,
// read as 005's DiscountSetModel.From reads them, from Park_DiscountSet through 005 DiscountSetBusiness).
using ALROREN.Center.Comm.Packets;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.DiscountSet;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>park.params.get: the park's parameters (free minutes, hourly charge, e-invoice and monthly-card limits).</summary>
    public class ParkParamsGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            ParkParamModel param;
            using (var factory = new PubFactory())
                param = factory.GetService<ISysInfoSetService>().GetParkParam();
            return new ResJsonPacket { Code = 200, Status = true, Data = JObject.FromObject(param) };
        }
    }

    /// <summary>park.discountset.get: the discounts the merchant BusinessID gives.</summary>
    public class ParkDiscountSetGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var list = new JArray();
            foreach (DiscountSetModel set in new DiscountSetBusiness().GetDiscountSetList((int)packet.Data["BusinessID"]) ?? new System.Collections.Generic.List<DiscountSetModel>())
            {
                list.Add(new JObject
                {
                    ["AutoID"] = set.AutoID, ["BusinessID"] = set.BusinessID, ["DiscountID"] = set.DiscountID, ["DiscountName"] = set.DiscountName,
                    ["PresentType"] = set.PresentType, ["DiscountRate"] = set.DiscountRate, ["MaxValue"] = set.MaxValue,
                });
            }
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }
}
