/*
 * BasePage subclass whose Page_Load is empty, so it adds no load-time behavior of its own.
 */
using System;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.BLL;
using TordeNia.CardSystem.Function.Utils;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditProcessM
{
    public class AuditProcessMEdit : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
