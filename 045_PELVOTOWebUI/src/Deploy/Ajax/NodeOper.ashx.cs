/*
 * Deletes a deployment node by id through two handler entry points. ProcessRequest1 reads the id
 * from the raw request and writes "true" or "false" as plain text. DeleteNode returns a JSON
 * boolean and also logs the removal against the node's device, with code 3 and the current
 * operator. Both turn any thrown exception into a false result.
 */
using System.Web;
using PELVOTO.BLL;
using PELVOTO.DeviceDeploy;
using PELVOTO.DeviceDeploy.Models;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.DeviceDeploy.Repositories.Linq;

namespace PELVOTO.WebUI.Deploy.Ajax
{
    public class NodeOper : DefaultHandler
    {
        public void ProcessRequest1(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string action = context.Request["action"] ?? string.Empty;
            string id = context.Request["id"] ?? "0";
            int _id = 0;
            int.TryParse(id, out _id);
            string result = "false";
            // A zero, negative or non-numeric id skips the deletion entirely and answers "false".
            if (_id > 0)
            {
                NodeBase node = NodeBase.Get(_id);
                bool success = true;
                try
                {
                    success = success && node.Delete();
                }
                catch
                {
                    success = false;
                }
                result = success ? "true" : "false";
            }
            context.Response.Write(result);
        }

        public ActionResult DeleteNode(int id)
        {
            NodeBase node = NodeBase.Get(id);
            bool success = true;
            try
            {
                // The log call below runs whenever Delete does not throw, even if it returns
                // false. An exception from either Delete or the log makes the response false.
                success = success && node.Delete();
                var helper = new HelperRepository();
                helper.Log(node.DeviceBase, 3, OperID);
            }
            catch
            {
                success = false;
            }
            return new JsonResult() { Data = success };
        }
    }
}
