/*
 * Declares a BasePage-derived page whose Page_Load is empty, so any request handling comes from
 * the base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.BLL;
using PELVOTO.Common;
using PELVOTO.DeviceDeploy;
using PELVOTO.Entity;
using ALROREN.Center.Comm;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkNRUDevice
{
    public partial class NRUDeviceList : BasePage
    {
        /// <summary>
        /// Does nothing on first load or on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
