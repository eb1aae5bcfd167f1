/*
 * Code-behind for the ledger import page; its empty Page_Load adds nothing to BasePage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PELVOTO.WebUI.Business.ParkLedger
{
    public partial class ParkLedgerImport : TordeNia.CardSystem.Role.WebUI.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
