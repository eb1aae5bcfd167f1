// Written for the build: the handlers of the cat.upload.* notices the device servers post to api.aspx under their
// Sys_InfoSet BaseServerIpPort (112 AcssDataService and 063 CaCenterUtil: an access swipe in or out; 053 CaCenterUtil: a
// berth's status). Each is handed on to the cloud park service (CAToneParkWebService, as the Cat* jobs call it) for the
// park the cloud knows as CatAreaID; the caller reads the cloud's answer as status and message.
using System;
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Center.WSModel;
using ALROREN.Center.WSProxy;
using ALROREN.Service.Handlers.Pay;

namespace ALROREN.Service.Handlers.Cat
{
    /// <summary>The cloud's answer to a notice: its ErrCode and ErrMsg as code and message.</summary>
    public static class CatNotice
    {
        public static ResJsonPacket Reply(ResResult res)
        {
            if (res.ErrCode != 0)
                throw new CenterException(res.ErrCode, res.ErrMsg);
            return new ResJsonPacket { Code = 200, Status = true, Message = res.ErrMsg };
        }
    }

    /// <summary>cat.upload.indata: an entry (cardInId, cardNo, inDate and who passed where) to the cloud's UploadInData4.</summary>
    public class CatUploadInDataHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            return CatNotice.Reply(WSProxyFactory.GetCAToneParkWebService().UploadInData4(CatQrcode.AreaId, (int)data["cardInId"], (string)data["cardNo"],
                (string)data["licensePlate"], (DateTime)data["inDate"], (string)data["bookingNo"], 0, (int?)data["sourceType"] ?? 0, (string)data["username"],
                (string)data["mobile"], (string)data["gatename"], (string)data["userno"], (string)data["gateno"], (string)data["openmode"], (string)data["openmodename"], null, 0));
        }
    }

    /// <summary>cat.upload.outdata: an exit (cardInId, outDate and who passed where) to the cloud's UploadOutData2.</summary>
    public class CatUploadOutDataHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            return CatNotice.Reply(WSProxyFactory.GetCAToneParkWebService().UploadOutData2(new OutInfo
            {
                AreaId = CatQrcode.AreaId, CardInId = (int)data["cardInId"], OutDate = (DateTime)data["outDate"], CardNo = (string)data["cardNo"],
                SourceType = (int?)data["sourceType"] ?? 0, Username = (string)data["username"], Mobile = (string)data["mobile"], Gatename = (string)data["gatename"],
                UserNo = (string)data["userno"], GateNo = (string)data["gateno"], OpenMode = (string)data["openmode"], OpenModeName = (string)data["openmodename"],
            }));
        }
    }

    /// <summary>cat.upload.parklotstatus: a berth taken (status 1) is the car's place (UploadInParkLocation); any other status, its leaving (UploadOutParkLocation).</summary>
    public class CatUploadParkLotStatusHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            var cloud = WSProxyFactory.GetCAToneParkWebService();
            string plate = (string)data["licensePlate"], lotNo = (string)data["parkLotNo"], lotName = (string)data["parkLotName"];
            var date = (DateTime)data["updateDate"];
            return CatNotice.Reply("1".Equals((string)data["status"])
                ? cloud.UploadInParkLocation(CatQrcode.AreaId, plate, lotNo, lotName, date)
                : cloud.UploadOutParkLocation(CatQrcode.AreaId, plate, lotNo, lotName, date));
        }
    }
}
