/*
 * Prepares the sub-system edit page on the first request. Users who are not super admins are
 * logged and sent to the default page. The "edit" query value "1" switches the page into edit mode
 * with a matching title and breadcrumb.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.Util;

namespace tordenia.CATone.Web.Sys
{
    /// <summary>
    /// 子系统编辑页面
    /// </summary>
    public partial class SubSystemEdit : AdminPageBase
    {
        /// <summary>
        /// 是否编辑模式
        /// </summary>
        protected bool IsEdit { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (((UserBase)UserInfo).UserType != UserType.SuperAdmin)
                {
                    Logger.GetRoot().Error(string.Format("无权使用系统监控配置：{0}", ((UserBase)UserInfo).UserID));
                    // 转到默认页面
                    AppUtil.GotoDefaultPage();
                }

                // Any other value, or none, leaves IsEdit false and the titles from the markup
                // unchanged.
                if ("1".Equals(Request.QueryString["edit"]))
                {
                    IsEdit = true;
                    this.breadcrumbNav.Breadcrumb2 = "修改子系统";
                    this.Title = "修改子系统";
                }
            }
        }
    }
}
