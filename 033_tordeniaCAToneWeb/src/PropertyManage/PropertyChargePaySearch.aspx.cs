/*
 * Page with an empty Page_Load. Its order-list and empty-state containers are declared but not
 * filled by any code here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.PropertyManage
{
    public partial class PropertyChargePaySearch : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
