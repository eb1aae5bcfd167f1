/*
 * Declares a BasePage-derived page with an empty Page_Load, so any request handling is left to the
 * base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;



using PELVOTO.Common;
using PELVOTO.BLL;
using PELVOTO.DeviceDeploy;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Role.WebUI;

namespace PELVOTO.WebUI.Business.ParkOutRemark
{
    public partial class OutRemarkEdit : BasePage
    {
        /// <summary>
        /// Neither reads request values nor binds data, on first load or on postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }


}
}
