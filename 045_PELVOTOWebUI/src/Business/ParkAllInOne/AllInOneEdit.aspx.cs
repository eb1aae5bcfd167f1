/*
 * Defines a page class that derives from BasePage and leaves Page_Load empty, so any work done for
 * a request comes from the base class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using PELVOTO.BLL;
using PELVOTO.Business;
using PELVOTO.DeviceDeploy;
using PELVOTO.Entity;
using PELVOTO.Parameters;
using ALROREN.Center.Comm;
using TordeNia.CardSystem.Function.Utils;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.Common;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Function.Log;
using TordeNia.CardSystem.Role.Entity;
using TordeNia.CardSystem.Server;

namespace PELVOTO.WebUI.Business.ParkAllInOne
{
    public partial class AllInOneEdit : BasePage
    {
        /// <summary>
        /// Empty on purpose of the code shown: no controls are filled and no request values are
        /// read here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }




    }
}
