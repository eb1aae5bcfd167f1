/*
 * Page code-behind that derives straight from System.Web.UI.Page rather than a shared base page,
 * and whose load handler does no server-side work.
 */
using System;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditProcessM
{
    public partial class AuditProcessMList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
