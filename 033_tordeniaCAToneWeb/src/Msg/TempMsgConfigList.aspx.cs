/*
 * Message template configuration list page whose code-behind only restricts access to SystemAdmin,
 * through AdminAccessRights set in the constructor; Page_Load is empty.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using System.Web.UI.WebControls;
using System.Web.UI;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Msg
{
    public class TempMsgConfigList : AdminPageBase
    {
        protected BreadcrumbNav breadcrumbNav;
        private UserType[] CurrentAdminAccessRights = new UserType[] { UserType.SystemAdmin };
        public TempMsgConfigList()
        {
            this.AdminAccessRights = CurrentAdminAccessRights;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}
