// Written for the build: the handlers of the people urls the cloud posts to api.aspx through 011 CaCenterUtil
// (076 VisitorOrderBusiness: pub.user.info.get; 076 DeptBusiness: pub.dept.list), over the shared user service (085
// IUserService, Pub_HR_User) and the park's departments (006 DeptBusiness, Pub_HR_Dept). The callers read a user's
// UserNo, DeptID and DeptName, and each department as 006's DeptModel.From does (DeptID, DeptName).
using System.Collections.Generic;
using ALROREN.Center.Comm.Packets;
using ALROREN.Pub;
using ALROREN.Pub.User;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.Dept;

namespace ALROREN.Service.Handlers.Pub
{
    /// <summary>pub.user.info.get: the user whose mobile is Credential (CredentialType 4), or no data when none is.</summary>
    public class PubUserInfoGetHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            UserModel user;
            using (var factory = new PubFactory())
                user = factory.GetService<IUserService>().GetUserByMobile((string)packet.Data["Credential"]);
            if (user == null)
                return new ResJsonPacket { Code = 200, Status = true };
            var res = new JObject
            {
                ["UserNo"] = user.UserNo, ["UserName"] = user.FstName, ["Mobile"] = user.Mobile, ["DeptID"] = user.DeptID, ["DeptName"] = user.DeptName,
            };
            return new ResJsonPacket { Code = 200, Status = true, Data = res };
        }
    }

    /// <summary>pub.dept.list: the park's departments.</summary>
    public class PubDeptListHandler : IHandler
    {
        public JsonPacket Handle(JsonPacket packet)
        {
            var list = new JArray();
            foreach (var dept in new DeptBusiness().GetDeptList(null) ?? new List<tordenia.os.Pub.Dept.DeptModel>())
                list.Add(new JObject { ["DeptID"] = dept.DeptID, ["DeptName"] = dept.DeptName });
            return new ResJsonPacket { Code = 200, Status = true, Data = list, Total = list.Count };
        }
    }
}
