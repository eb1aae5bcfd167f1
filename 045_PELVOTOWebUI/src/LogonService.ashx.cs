/*
 * JSON handler that signs a user in from the supplied credentials and answers with a script that
 * calls the given callback.
 */
using System.Reflection.Emit;
using TordeNia.CardSystem.Function;
using TordeNia.Web.Handlers;
using TordeNia.Web.Result;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI
{
    /// <summary>
    /// LogonService 的摘要说明
    /// </summary>
    public class LogonService : JsonHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Both overrides return true, so Logon can be reached without an existing session or
        /// access right.
        /// </summary>
        protected override bool IsAuthenticate(System.Web.HttpContextBase context)
        {
            return true;
        }

        protected override bool CanAccess(string id)
        {
            return true;
        }

        public ActionResult Logon(string uid, string psw, string callback)
        {
            string result = TordeNia.CardSystem.Role.WebUI.WebManage.service.checklogon.AutoLogin(System.Web.HttpContext.Current, uid, psw, "Year");
            // An AutoLogin result of "100" counts as success with no message. Any other result is
            // passed back as the message with a false flag.
            TordeNia.Common.KeyValue<bool, string> kp = new TordeNia.Common.KeyValue<bool, string>(result == "100", result == "100" ? null : result);

            System.Web.Script.Serialization.JavaScriptSerializer jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            string sKP = jsSerializer.Serialize(kp);
            // The callback name is placed in front unchanged; for example, cb plus the serialized
            // pair gives cb({...}).
            string v = string.Format("{0}({1})", callback, sKP);
            return new JavaScriptResult() { Script = v };
        }
    }
}
