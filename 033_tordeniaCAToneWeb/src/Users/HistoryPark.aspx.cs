/*
 * A parking-history page whose only code hides the toolbar header on first load for iPad, Mobile
 * and Mobile_REST clients.
 */
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using System;

namespace tordenia.CATone.Web.Users
{
    /// <summary>
    /// 车主停车历史记录页面
    /// </summary>
    public class HistoryPark : PageBase
    {
        protected TordeniaToolbar ucPageHeader;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Mobile_REST is checked here in addition to the iPad and Mobile cases used by the
                // other pages.
                if (this.ClientSystem == ClientSystem.IPad || this.ClientSystem == ClientSystem.Mobile|| this.ClientSystem == ClientSystem.Mobile_REST)
                {
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
