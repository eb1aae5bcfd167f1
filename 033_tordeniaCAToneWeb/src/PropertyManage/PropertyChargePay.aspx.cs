/*
 * Code-behind for a page derived from PageBase whose load handler does nothing, so the page adds
 * no server-side logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using log4net;

namespace tordenia.CATone.Web.PropertyManage
{
    public partial class PropertyChargePay : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
