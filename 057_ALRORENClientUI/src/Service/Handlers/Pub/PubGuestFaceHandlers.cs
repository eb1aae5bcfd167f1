// Written for the build: the handlers of the visitor and face urls posted to api.aspx through 011 CaCenterUtil: the cloud's
// visitor check (076 GuestBusiness and VisitorOrderBusiness: pub.guest.validate, a refusal coded 532 being a barred
// visitor), its face-photo check (076 GuestBusiness: pub.face.validate) and the removal of a departed person's face
// (017 ClientCommunicatorDalrobex: pub.face.delete, by the face's uuid) and the park's face devices the cloud keeps a copy
// of (076 FaceDeviceInfoBusiness: pub.face.device.list, read as its FaceDeviceInfoModel.Update reads them), over the
// shared guest and face services (085 IGuestService: Pub_ExamineUser; 085 IFaceService: Pub_FaceEnroll, Pub_VideoCtrl and
// the face devices).
using ALROREN.Center.Comm;
using ALROREN.Center.Comm.Packets;
using ALROREN.Pub;
using ALROREN.Pub.Face;
using ALROREN.Pub.Guest;
using Newtonsoft.Json.Linq;

namespace ALROREN.Service.Handlers.Pub
{
    /// <summary>pub.guest.validate: refuses (532) a visitor whose identityType/identityNo or mobile is a disabled visitor's.</summary>
    public class PubGuestValidateHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var data = packet.Data;
            bool valid;
            using (var factory = new PubFactory())
                valid = factory.GetService<IGuestService>().ValidateGuestInfo((int)data["identityType"], (string)data["identityNo"], (string)data["mobile"]);
            if (!valid)
                throw new CenterException(532, "黑名单访客");
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>pub.face.validate: whether facePhoto (base64) will do for a face enrolment, as the park's face-test device judges it.</summary>
    public class PubFaceValidateHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            using (var factory = new PubFactory())
            {
                if (!factory.GetService<IFaceService>().ValidateFacePhoto((string)packet.Data["facePhoto"]))
                    throw new CenterException(500, "人脸图片不可用");
            }
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>pub.face.delete: takes the face uuid off the face devices, then out of the face library.</summary>
    public class PubFaceDeleteHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            string uuid = (string)packet.Data["uuid"];
            using (var factory = new PubFactory())
            {
                var faces = factory.GetService<IFaceService>();
                FaceEnrollModel face = faces.GetFaceEnrollById(uuid);
                if (face == null)
                    throw new CenterException(404, "人脸不存在:" + uuid);
                if (!faces.ClearFace(face.UserNo))
                    throw new CenterException(500, "人脸设备删除人脸失败");
                faces.DeleteFace(uuid);
            }
            return new ResJsonPacket { Code = 200, Status = true };
        }
    }

    /// <summary>pub.face.device.list: the park's face devices (the HQ face controllers).</summary>
    public class PubFaceDeviceListHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var list = new JArray();
            using (var factory = new PubFactory())
            {
                foreach (VideoCtrlModel ctrl in factory.GetService<IFaceService>().GetVideoCtrls() ?? new System.Collections.Generic.List<VideoCtrlModel>())
                {
                    list.Add(new JObject
                    {
                        ["deviceNo"] = ctrl.ControllerNo, ["deviceName"] = ctrl.FullName ?? "", ["address"] = ctrl.Address ?? "", ["serialNo"] = ctrl.SerialNo ?? "",
                        ["ioFlag"] = ctrl.IOFlag, ["moduleType"] = ctrl.ModuleType,
                    });
                }
            }
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }
}
