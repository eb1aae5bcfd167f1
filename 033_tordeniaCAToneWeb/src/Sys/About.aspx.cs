/*
 * On the first request the About page hides parts of itself by client source: the footer for China
 * Post, and the toolbar for any known source.
 */
using System;
using System.Web.UI.HtmlControls;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.Util;

namespace tordenia.CATone.Web.Sys
{
    public class About : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divFooter;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // 特定渠道来源时隐藏页脚信息
                if (ClientSystem == ClientSystem.CHINA_POST)
                {
                    divFooter.Visible = false;
                }

                // 来源已知时隐藏工具条
                if (ClientSystem != ClientSystem.UNKNOWN)
                {
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
