// Written for the build: the handler of the exit notice the cloud (076 CarBusiness.NoticeOutPark, through 011 CaCenterUtil
// .NoticeOutPark) posts to api.aspx (park.out.notice) when a driver scans the exit lane's code: the stay's fee is worked
// out as the kiosk's calc works it (085 CalcBase, as CalcController), and the lane's barrier opened (as park.gate.open)
// when nothing is owed. The cloud reads the calc (calcId, parkcost, amount ...) to record the stay's order.
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Park;
using ALROREN.Park.Charge;
using ALROREN.Pub;
using ALROREN.Pub.SysInfoSet;

namespace ALROREN.Service.Handlers.Park
{
    /// <summary>
    /// park.out.notice: the credential's (credentialType 1 plate, else card) stay at lane deviceID; a stay not found answers
    /// the calc's message, a fee still owed answers 520 with the fee in data, else the barrier opens and the calc is answered.
    /// </summary>
    public class ParkOutNoticeHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            CalcResult calc = new ParkFactory().CreateCalculator().Calc(new CalcParameter
            {
                Credential = (string)data["credential"], CredentialType = (int)data["credentialType"], CalcEndTime = CalcBase.UnixOrigin,
                PayType = (ALROREN.Center.WSModel.PayType)10, WSNo = string.Empty, FreeMinutes = "0", FreeAmount = "0",
            });
            if (!calc.Success)
                throw new CenterException(calc.Status, calc.Message);
            var res = calc.ToJObject(new PubFactory().GetService<ISysInfoSetService>().GetItemValue("Parking", "TariffCur"));
            if (decimal.Parse((string)res["amount"], System.Globalization.CultureInfo.InvariantCulture) > 0)
                return new ResJsonPacket { Code = 520, Status = false, Message = "请先缴纳停车费:" + (string)res["amount"], Data = res };
            ParkGateOpenHandler.Open((int)data["deviceID"]);
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }
    }
}
