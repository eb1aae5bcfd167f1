/*
 * Declares a BasePage-derived page named TollDownloadList1 (not TollDownloadList) with an empty
 * Page_Load, so any request handling is left to the base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PELVOTO.BLL;
using PELVOTO.DeviceDeploy;
using ALROREN.Center.Comm;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using System.Data.SqlClient;
using TordeNia.CardSystem.Server;
using PELVOTO.Entity;
using PELVOTO.Common;
using TordeNia.CardSystem.Function;
using MELTERIA.Entity;
using MELTERIA.WSProxy;
using MELTERIA.BLL;

namespace PELVOTO.WebUI.Business.ParkToll.ParkTollDownload
{
    public partial class TollDownloadList1 : BasePage
    {
        /// <summary>
        /// No initialisation happens on either first load or postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
