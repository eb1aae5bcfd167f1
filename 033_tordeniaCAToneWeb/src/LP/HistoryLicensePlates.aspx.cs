/*
 * Hides the page header on the first request when the page runs inside Alipay or WeChat; in every
 * other client the header stays visible.
 */
using System;
using tordenia.CATone.Common;
using tordenia.Util;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.LP
{
    /// <summary>
    /// 历史车牌列表
    /// </summary>
    public partial class HistoryLicensePlates : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ClientSystem == ClientSystem.Alipay
                    || ClientSystem == ClientSystem.WX)
                {
                    // 支付宝和微信上不使用页面头部
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
