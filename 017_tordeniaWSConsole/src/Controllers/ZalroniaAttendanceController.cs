/*
 * Accepts a JSON array of attendance entries and saves each one through AttendanceService.
 */
using tordenia.os.Custom.Zalronia;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    public class ZalroniaAttendanceController : ApiController
    {
        private readonly AttendanceService _attendanceService;

        public ZalroniaAttendanceController()
        {
            _attendanceService = ObjectFactory.GetService<AttendanceService>();

        }

        [HttpPost]
        public ResResult Post([FromBody] JArray req)
        {
            Logger.GetRoot().InfoFormat("参数：{0}", JsonConvert.SerializeObject(req));
            // Only a missing array gets 400; anything else reaches the loop.
            if (req == null) return new ResResult { ErrCode = 400, ErrMsg = "Fail" };
            // Entries without personNo are skipped, and failed saves are only logged, so the reply
            // is 200 Success even if nothing was saved.
            foreach (var token in req)
            {
                var model = ConvertToInfo(token);
                if (model == null) continue;
                var result = _attendanceService.Save(model);
                if (!result)
                {
                    Logger.GetRoot().ErrorFormat("保存失败：{0}", JsonConvert.SerializeObject(model));
                }
            }
            return new ResResult { ErrCode = 200, ErrMsg = "Success" };
        }

        private AttendanceInfo ConvertToInfo(JToken token)
        {
            var info = new AttendanceInfo();
            if (token["personNo"] == null) return null;
            info.PersonNo = token["personNo"].ToString();
            // attendance_card is optional and stays unset when absent.
            if (token["attendance_card"] != null) info.AttendanceCard = token["attendance_card"].ToString();
            return info;
        }
    }
}
