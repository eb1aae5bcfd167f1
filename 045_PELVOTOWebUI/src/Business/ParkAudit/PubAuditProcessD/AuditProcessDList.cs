/*
 * Page with an empty Page_Load that derives straight from System.Web.UI.Page, so loading it runs
 * no code of its own.
 */
using System;
using System.Web.UI;
using TordeNia.Web.BasePages;
using TordeNia.CardSystem.Function.Utils;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkAudit.PubAuditProcessD
{
    public class AuditProcessDList :Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
