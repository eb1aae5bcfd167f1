/*
 * Admin landing page with no page logic of its own: the constructor sets the base class's
 * AdminAccessRights to the six user types listed in CurrentAdminAccessRights, and Page_Load is
 * empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;

namespace tordenia.CATone.Web
{
    public partial class AdminMain : AdminPageBase
    {
        /// <summary>
        /// A single static array shared by every AdminMain instance; the constructor assigns this
        /// same array rather than a copy.
        /// </summary>
        internal static readonly UserType[] CurrentAdminAccessRights = new UserType[] { UserType.SuperAdmin, UserType.AreaOwner, UserType.OperationManager, UserType.AreaBackstageOperator, UserType.OperationUser, UserType.Merchants };
        public AdminMain()
        {
            this.AdminAccessRights = CurrentAdminAccessRights;
        }
       
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
