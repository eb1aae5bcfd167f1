/*
 * Accepts a JSON array of personnel entries, converts each one with ConvertToInfo and saves it
 * through PersonnelService. Entries without personNo or opera are skipped without logging, and
 * failed saves are only logged. The reply is therefore ErrCode 200 "Success" whenever the array is
 * present, and a null body gets 400.
 */
using System.Web.Http;
using tordenia.os.Custom.Zalronia;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.WSConsole.Controllers
{
    /// <summary>
    /// 人员同步
    /// </summary>
    public class ZalroniaPersonnelController : ApiController
    {
        private readonly PersonnelService _personnelService;
        public ZalroniaPersonnelController()
        {
            _personnelService = ObjectFactory.GetService<PersonnelService>();
        }

        /// <summary>
        /// 人员信息同步服务
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [HttpPost]
        public ResResult Post([FromBody] JArray req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}", JsonConvert.SerializeObject(req));
            if(null==req) return new ResResult{ErrCode = 400,ErrMsg = "Fail"};
            // Each entry is handled on its own, so one bad or unsaved entry does not stop the
            // rest.
            foreach (var t in req)
            {
                var info = ConvertToInfo(t);
                if (null == info) continue;
                var flag = _personnelService.Save(info);
                if(!flag) Logger.GetRoot().ErrorFormat("保存失败：{0}", JsonConvert.SerializeObject(info));
            }
            return new ResResult { ErrCode = 200, ErrMsg = "Success" };
        }

        /// <summary>
        /// 人员信息转换
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private PersonnelInfo ConvertToInfo(JToken token)
        {
            // personNo and opera are required. The other five fields are copied only when present
            // and stay unset otherwise. opera is checked after the optional fields, so an entry
            // without it is dropped even when every other field is filled.
            var info = new PersonnelInfo();
            if (null == token["personNo"]) return null;
            info.PersonNo =token["personNo"].ToString();

            if (null != token["name"]) info.Name = token["name"].ToString();
            if (null != token["personnelArea"]) info.PersonnelArea = token["personnelArea"].ToString();
            if (null != token["personnelAreaDesc"]) info.PersonnelAreaDesc = token["personnelAreaDesc"].ToString();
            if (null != token["organizationunit"]) info.OrganizationUnit = token["organizationunit"].ToString();
            if (null != token["organizationunitDesc"]) info.OrganizationUnitDesc = token["organizationunitDesc"].ToString();

            if (null == token["opera"]) return null;
            info.Opera = token["opera"].ToString();
            return info;
        }
    }
}
