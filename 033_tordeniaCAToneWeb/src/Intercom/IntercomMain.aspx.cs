/*
 * Restricts the intercom main page to four admin user types by assigning AdminAccessRights in the
 * constructor; Page_Load is empty, so the code-behind adds nothing beyond that restriction.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using System.Web.UI.WebControls;
using System.Web.UI;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Intercom
{
    public class IntercomMain : AdminPageBase
    {
        private UserType[] CurrentAdminAccessRights = new UserType[] { UserType.SystemAdmin, UserType.SpecAdmin, UserType.GroupLeader, UserType.ParkAdmin };
        public IntercomMain()
        {
            this.AdminAccessRights = CurrentAdminAccessRights;
        }
        protected void Page_Load(object sender, EventArgs e)
        {
          
        }
    }
}
