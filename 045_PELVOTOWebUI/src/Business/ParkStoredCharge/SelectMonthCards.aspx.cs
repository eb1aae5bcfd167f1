/*
 * Declares a BasePage-derived page whose Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Business.ParkStoredCharge
{
    public partial class SelectMonthCards : BasePage
    {
        /// <summary>
        /// No work on load, so what the page shows comes from outside this class.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
