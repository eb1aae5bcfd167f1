/*
 * Shows the user service agreement; the only code-behind logic hides the header for in-app
 * clients.
 */
using System;
using System.Web.UI;
using tordenia.CATone.Web.Controls;

using tordenia.Util;
using tordenia.CATone.WSModel;
using tordenia.CATone.Common;

namespace tordenia.CATone.Web.Sys
{
    /// <summary>
    /// 用户服务协议
    /// </summary>
    /// 
    public partial class UserServiceAgreement : PageBase
    {
        /// <summary>
        /// OnInit
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnInit(EventArgs e)
        {
            // OnInit delegates to InitPage with both flags false and does not call base.OnInit
            // itself.
            InitPage(e, false, false);
        }

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // 微信界面显示
                if (ClientSystem == ClientSystem.AlipayNotice || ClientSystem == ClientSystem.WeChat || ClientSystem == ClientSystem.Alipay)
                {
                    // The header is hidden on first load for AlipayNotice, WeChat and Alipay
                    // clients, one more client type than the other pages check.
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
