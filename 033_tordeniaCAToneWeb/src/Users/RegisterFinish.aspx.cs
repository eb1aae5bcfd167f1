/*
 * A registration-finished page. It sends visitors who have no registration login info to the
 * default page; otherwise, on first load, it gives the area editor the newly registered user's ID.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Users
{
    /// <summary>
    /// 注册成功页
    /// </summary>
    public class RegisterFinish : System.Web.UI.Page
    {
        protected AreaEdit ucAreaEdit;

        /// <summary>
        /// 页面加载时执行方法
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (UserUtil.GetLoginInfo4Register() == null)
            {
                AppUtil.GotoDefaultPage();
            }
            if (!IsPostBack)
            {
                // The registration login info is fetched again here and its UserID is passed as
                // text.
                this.ucAreaEdit.UserID = UserUtil.GetLoginInfo4Register().UserID.ToString();
            }
        }
    }
}
