/*
 * A password change page. The constructor limits access to the VRU, VRSU, VRSCU, SU, AE and AC
 * user types via AdminAccessRights, and each load copies the application-wide complex-password
 * switch into IsEnabledComplexPsw for the markup to read.
 */
using System;
using System.Web.UI;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Users
{
    /// <summary>
    /// 用户修改密码页面
    /// </summary>
    public class ChangePassword : PageBase
    {
        protected BreadcrumbNav breadcrumbNav;

        //是否控制密码难度
        private bool _IsEnabledComplexPsw;
        public bool IsEnabledComplexPsw
        {
            get { return this._IsEnabledComplexPsw; }
            set { this._IsEnabledComplexPsw = value; }
        }

        /// <summary>
        /// 当前页面访问权限
        /// </summary>
        private UserType[] CurrentAdminAccessRights = { UserType.VRU, UserType.VRSU, UserType.VRSCU, UserType.SU, UserType.AE, UserType.AC };

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChangePassword()
        {
            this.AdminAccessRights = CurrentAdminAccessRights;
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, postbacks included, so the page always follows the current
            // AppUtil setting.
            this.IsEnabledComplexPsw = AppUtil.IsEnabledComplexPsw;
        }
    }
}
