/*
 * Page built on PageBase that declares an order-list container and an empty-state container and
 * adds no server-side processing of its own.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace tordenia.CATone.Web.Card
{
    public partial class CardRechargeSearch : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
