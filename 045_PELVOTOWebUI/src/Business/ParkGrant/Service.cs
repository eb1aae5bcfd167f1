/*
 * Serves JSON endpoints for managing rows of Park_GrantD, each of which links a grant and a time
 * group to either an area or a controller. The request type in Save (0 for area, 1 for controller)
 * must match IOGrantMode from ParkParameters, and GetGrantDetails filters rows by the same mode as
 * stored in Sys_InfoSet. GetAreas and GetControllers offer only items that have no active row in
 * the grant yet. Delete only sets IsDeleted=1, so a deleted item appears among the candidates
 * again. GetTimeGroups and GetGrantDetails share one fixed time-group dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.Common;
using System.Web;
using ALROREN.Center.Comm;
using PELVOTO.Parameters;
using Newtonsoft.Json;

namespace PELVOTO.WebUI.Business.ParkGrant
{
    public class Service : DefaultHandler
    {
        public ActionResult GetTimeGroups()
        {
            var q = GetTGroups();
            // Each dictionary entry becomes a Value/Text pair, such as Value=1 with its translated
            // label.
            var data = (from i in q select new { Value = i.Key, Text = i.Value }).ToList();
            return new JsonResult()
            {
                Data = data
            };
        }
        private IDictionary<int, string> GetTGroups()
        {
            // Only IDs 1 and 2 exist, so a stored TimeGroupID outside them leaves TimeGroupName
            // empty in GetGrantDetails.
            return new Dictionary<int, string>() { { 1, T.T("时间组1") }, { 2, T.T("时间组2") } };

        }
        public ActionResult GetControllers(int gid)
        {
            // The subquery ignores soft-deleted rows and null controller numbers, so only
            // controllers with a live row in this grant are excluded.
            string s = @"select distinct A.FullName ControllerName,A.ControllerNo,B.FullName WorkstationName
                from Park_Controller A
                left join Park_WorkStation B on A.WorkStationNo=B.WorkStationNo                
                where A.ControllerNo not in 
					(select ControllerNo from Park_GrantD T where T.ControllerNo is not null and T.GrantID={0} and IsDeleted=0 )";
            string sql = string.Format(s, gid);
            var q = Service.Query(sql);
            return new JsonResult()
            {
                Data = q
            };
        }
        public ActionResult GetAreas(int gid)
        {
            string s = @"  select distinct A.AreaNo,A.AreaID 
                  from Park_AreaParams A
                  where  A.AreaID not in 
					(select AreaID from Park_GrantD T where T.AreaID is not null and T.GrantID={0} and IsDeleted=0 )";
            string sql = string.Format(s, gid);
            var q = Service.Query(sql);
            return new JsonResult()
            {
                Data = q
            };
        }
        public ActionResult Save([Bind(Format = Format.Dynamic)] dynamic json)
        {
            // Type 0 means area and 1 means controller; any other value fails the mode check
            // below.
            int type = int.Parse(json.type.ToString());
            //判断已设置的权限和设置的是否一致
            ParkParameters Parameters = new ParkParameters();
            // Type 0 passes only when IOGrantMode is 1, and type 1 only when it is 2; type 0 under
            // mode 2 throws.
            if (!((type == 0 && Parameters.IOGrantMode == 1) || (type == 1 && Parameters.IOGrantMode == 2)))
            {
                throw new Exception("通行权限模式不一致");
            }

            // int.Parse throws on non-numeric text, so a malformed ID fails before the zero test.
            if (string.IsNullOrWhiteSpace(json.gid) || int.Parse(json.gid) == 0) throw new Exception("权限组不能为空");
            if (string.IsNullOrWhiteSpace(json.tgid) || int.Parse(json.tgid) == 0) throw new Exception("时间组不能为空");
            if (string.IsNullOrWhiteSpace(json.no)) throw new Exception("分区或控制机不能为空");
            // Only one of AreaID or ControllerNo is set, and GetGrantDetails uses that column to
            // decide which rows count under the current mode.
            dynamic model = new System.Dynamic.ExpandoObject();
            model.GrantID = json.gid;
            model.TimeGroupID = json.tgid;
            model.IsDeleted = 0;
            model.COperID = OperID;
            model.CDateTime = DateTime.Now;
            if (type == 0)
            {
                model.AreaID = json.no;
            }
            else
            {
                model.ControllerNo = json.no;
            }

            Service.Insert(model, table: "Park_GrantD");
            return new JsonResult()
            {
                Data = true
            };
        }
        public ActionResult Delete(int id)
        {
            // The row is kept, and every query here filters on IsDeleted=0 to hide it.
            string s = @"Update Park_GrantD Set IsDeleted=1
                  where AutoID={0}";
            string sql = string.Format(s,id);
            Service.Excute(sql);
            return new JsonResult()
            {
                Data = true
            };
        }
        public ActionResult GetGrantDetails(int gid)
        {
            // Name joins AreaNo and the controller FullName, with null taken as empty, so
            // whichever link exists supplies the name. Under mode 1 only rows with an AreaID are
            // returned, under mode 2 only rows with a non-empty ControllerNo, and under any other
            // value no rows.
            string s = @"select A.AutoID,A.GrantID,A.TimeGroupID,A.AreaID,A.ControllerNo,isnull(B.AreaNo,'')+isnull(C.FullName,'') Name,'' TimeGroupName
                  from Park_GrantD A
				  left join Park_AreaParams B on A.AreaID=B.AreaID
				  left join Park_Controller C on A.ControllerNo=C.ControllerNo
                  where A.GrantID={0} and IsDeleted=0 and (
                    (exists(select *
	                from Sys_InfoSet
	                where SysType='Parking' and ItemName='IOGrantMode' and ItemValue='1')
		                and A.AreaID is not null)
		                or
		                (exists(select *
	                from Sys_InfoSet
	                where SysType='Parking' and ItemName='IOGrantMode' and ItemValue='2')
		                and isnull(A.ControllerNo,'')<>'')
                    )";
            string sql = string.Format(s, gid);
            var q = Service.Query(sql);
            IDictionary<int, string> tGroups = this.GetTGroups();
            string name;
            // Each row is changed in place before serialization, filling the empty TimeGroupName
            // from the shared dictionary.
            foreach (dynamic i in q)
            {
                if (tGroups.TryGetValue(i.TimeGroupID, out name))
                {
                    i.TimeGroupName = name;
                }
            }
            return new JsonResult()
            {
                Data = q
            };
        }
    }
}
