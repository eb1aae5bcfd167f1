/*
 * Page whose only server-side logic, on first load, hides the header toolbar when ClientSystem is
 * WeiXin or APLiPay; on other clients the header stays visible.
 */
using tordenia.CATone.Web.Controls;
using tordenia.CATone.Common;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Web.Card
{
    public partial class CardMain : tordenia.CATone.Common.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ClientSystem == Util.ClientSystem.WeiXin || ClientSystem == Util.ClientSystem.APLiPay)
                {
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
