/*
 * Code-behind with an empty load handler, so all page behavior comes from BasePage; it has no
 * authorization attribute of its own.
 */
using System;
using TordeNia.CardSystem.Function;
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditCheckPort
{
    public partial class AuditCheckPortEdit : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
