/*
 * Code-behind for a page derived from BasePage with an empty load handler and no other members.
 */
using TordeNia.CardSystem.Role.WebUI;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkInOutParams
{
    public partial class AuditSetting : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
