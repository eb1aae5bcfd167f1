/*
 * Declares a page derived from PageBase rather than BasePage, with an empty Page_Load, so any
 * per-request behaviour comes from PageBase.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.BLL;
using PELVOTO.DeviceDeploy;
using PELVOTO.WebUI.Base;
using ALROREN.Center.Comm;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using System.Data.SqlClient;
using PELVOTO.Common;

namespace PELVOTO.WebUI.Business.ParkToll.ParkReceiptSet
{
    public partial class ReceiptSetList : PageBase
    {
        /// <summary>
        /// Reads nothing and binds nothing on any request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
