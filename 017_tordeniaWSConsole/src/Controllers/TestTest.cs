/*
 * Logs the posted JSON body and returns a new LormetecDownResponse without reading anything else
 * from the request.
 */
using tordenia.os.Custom.Lormetec;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Http;

namespace tordenia.WSConsole.Controllers
{
    public class TestTest : ApiController
    {
        [HttpGet, HttpPost]
        public LormetecDownResponse Post([FromBody]JObject req)
        {
            LormetecDownResponse response = new LormetecDownResponse();
            string parameter = req.ToString();
            Logger.GetRoot().InfoFormat("诺诺王SDK开具发票参数：{0}",JsonConvert.SerializeObject(req));
            return response;
        }
    }
}
