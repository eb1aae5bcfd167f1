using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Msg
{
    public partial class TempMsgConfigEdit : AdminPageBase
    {
        #region 构造函数

        UserType[] CurrentAdminAccessRights = new UserType[]
        {
            UserType.Admin
        };

        public TempMsgConfigEdit()
        {
            // Assigned in the constructor, so the narrowed rights are in place on AdminPageBase
            // before any page event runs. Only UserType.Admin is allowed onto this page, which
            // otherwise has no load logic.
            this.AdminAccessRights = CurrentAdminAccessRights;
        }
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        { }
        #endregion
    }
}
