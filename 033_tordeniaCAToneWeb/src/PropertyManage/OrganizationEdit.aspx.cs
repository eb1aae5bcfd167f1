/*
 * On first load, hides the toolbar header for Pad, WX and Ali clients and passes the current
 * user's ID, as a string, to the organization dropdown control.
 */
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.Util;
using System;
namespace tordenia.CATone.Web.PropertyManage
{
    public class OrganizationEdit : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected BreadcrumbNav breadcrumbNav;
        protected OrganizationDropdownList organizationDropdownList;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                if (this.ClientSystem == ClientSystem.Pad || this.ClientSystem == ClientSystem.WX || this.ClientSystem == ClientSystem.Ali)
                {
                    ucPageHeader.Visible = false;
                }
                // Assigned only on first load; postbacks do not set it again.
                this.organizationDropdownList.UserID = UserID.ToString();
            }
        }
    }
}
