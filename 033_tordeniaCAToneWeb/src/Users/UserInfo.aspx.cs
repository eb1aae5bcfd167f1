/*
 * Shows a user's profile. The user named by the userNo query value, or the logged-in user when it
 * is absent, is placed in CurrentUser for the markup. Toolbar and admin buttons stay visible only
 * when viewers look at their own record. The constructor hands the page's allowed admin roles to
 * PageBase before any page event runs.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Users
{
    /// <summary>
    /// 用户信息页面
    /// </summary>
    public partial class UserInfo : PageBase
    {
        /// <summary>
        /// 当前浏览的用户
        /// </summary>
        protected WSModel.UserModel CurrentUser { get; set; }

        /// <summary>
        /// 定义当前页允许访问的管理员角色类别
        /// </summary>
        private UserType[] CurrentAdminAccessRights = new UserType[] { 
                UserType.Sys, UserType.Admin, UserType.SecurityStaff, UserType.ManageStaff, UserType.Monitorer 
                ,UserType.ApplicationManager
            };

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserInfo()
        {
            // The roles passed on are Sys, Admin, SecurityStaff, ManageStaff, Monitorer and
            // ApplicationManager.
            AdminAccessRights = CurrentAdminAccessRights;
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin console hides the top toolbar and starts with the admin buttons shown; a
            // loaded user may hide them again below.
            if (AppUtil.IsAdmin)
            {
                ucPageHeader.Visible = false;   // 后台管理，隐藏顶部工具栏
                divButtons4Admin.Visible = true;
            }

            if (!string.IsNullOrEmpty(Request.QueryString["userNo"]))
            {
                try
                {
                    CAToneUserWebService userService = ObjectFactory.GetWebService<tordenia.CATone.WSProxy.CAToneUserWebService>();
                    // int.Parse throws on a non-numeric userNo, and the catch turns that into an
                    // alert that navigates back.
                    ResResult result = userService.GetUser(int.Parse(Request.QueryString["userNo"]));

                    if (result.ErrCode == 0)
                    {
                        CurrentUser = result.Data as WSModel.UserModel;
                        // In the admin console, the admin buttons show only for one's own record.
                        // Elsewhere, the bind-vehicle and edit-profile toolbar items are hidden
                        // for any other user.
                        if (ClientSystem == Util.ClientSystem.Admin)
                        {
                            // 隐藏修改个人用户信息按钮
                            divButtons4Admin.Visible = (CurrentUser.UserID == UserInfo.UserID);
                        }
                        else
                        {
                            if (CurrentUser.UserID != UserInfo.UserID)
                            {
                                // 隐藏：绑定车辆按钮
                                TordeniaToolbarMenuItem2.Visible = false;
                            }
                            
                            if (CurrentUser.UserID != UserInfo.UserID)
                            {
                                // 隐藏：修改个人信息按钮
                                TordeniaToolbarMenuItem1.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        tordenia.Util.ClientScript.ShowAndRedirect(result.ErrMsg, AppUtil.ResolveUrl("~/Default.aspx"));
                    }
                }
                catch (Exception ex)
                {
                    tordenia.Util.ClientScript.ShowAndBack("无法获取用户信息");
                    Logger.GetRoot().Error("无法获取用户信息", ex);
                }
            }
            else
            {
                // Without userNo the viewer's own record is shown, so no button is hidden.
                CurrentUser = UserInfo;
            }

            // App and WeChat clients always get the bottom menu footer, whichever user is shown.
            if (ClientSystem == Util.ClientSystem.App || ClientSystem == Util.ClientSystem.WXApp)
            {
                // APP或微信端
                ucPageHeader.ShowBottom = true; // 强制页脚为底部菜单
            }
        }
    }
}
