/*
 * Page code-behind whose class carries an authorization attribute with code 11021605, and whose
 * load handler does nothing.
 */
using System;
using TordeNia.Web.Handlers;
using PELVOTO.WebUI.Base;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.Entity;
using PELVOTO.Business;
namespace PELVOTO.WebUI.Business.ParkAllInOne
{
    [AuthorizeAttribute("11021605")]
    public partial class AllInOneList : PageBase
    {
        /// <summary>
        /// Nothing runs on load, so the class attribute is the only access rule stated in this
        /// file.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
