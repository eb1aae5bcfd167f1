using System.Collections.Generic;
using System.Web;

namespace TordeNia.CardSystem.Role.WebUI
{
    /// <summary>
    /// The management site's application class: holds the operators logged on, operator id to
    /// session id, so a second logon of one account elsewhere is told apart.
    /// </summary>
    public class Global : HttpApplication
    {
        public static Dictionary<int, string> useronline = new Dictionary<int, string>();
    }
}
