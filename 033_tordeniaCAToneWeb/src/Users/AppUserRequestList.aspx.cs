/*
 * Chooses which page header the app user request list shows, based on the client system the
 * request comes from.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util.Packets;

using System.Web.Configuration;
using tordenia.Util;

namespace tordenia.CATone.Web.Users
{
    public class AppUserRequestList : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected TordeniaToolbarDropdownMenuItem TordeniaToolbarMenuItem1;
        protected TordeniaToolbarDropdownMenuItem TordeniaToolbarMenuItem2;
        protected TordeniaNavbar ucNavbar;
        protected TordeniaNavbarButton ucNavbarBack;
        protected TordeniaNavbarButton ucNavbarReceive;
        protected TordeniaNavbarButton ucNavbarSend;
        protected NoRecord divEmpty;
        protected HtmlGenericControl divRequestList;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs only on the first request; on postbacks this method sets nothing.
            if (!this.IsPostBack)
            {
                // Exactly one of the two headers is visible: the navbar for AndorzApp and Alipay
                // clients, and the toolbar for every other client system.
                if (this.ClientSystem == ClientSystem.AndorzApp || this.ClientSystem == ClientSystem.Alipay)
                {
                    ucPageHeader.Visible = false;
                    ucNavbar.Visible = true;
                }
                else
                {
                    ucPageHeader.Visible = true;
                    ucNavbar.Visible = false;
                }
            }
        }
    }
}
