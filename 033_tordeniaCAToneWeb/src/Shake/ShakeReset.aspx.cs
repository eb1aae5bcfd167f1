/*
 * Exposes ShakeMobile, the phone number used for the shake feature, and on the first request hides
 * the toolbar for Alipay and WeChat Pay clients.
 */
using System;
using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Shake
{
    public class ShakeReset : PageBase
    {
        protected TordeniaToolbar ucPageHeader;

        protected string ShakeMobile 
        { 
            get 
            {
                // The mobile of the first shake area is used when shake data with at least one
                // area exists; otherwise it falls back to the user's own mobile.
                if (UserInfo != null && UserInfo.Shake != null 
                    && UserInfo.Shake.ShakeAreaList != null 
                    && UserInfo.Shake.ShakeAreaList.Length > 0)
                {
                    return UserInfo.Shake.ShakeAreaList[0].Mobile;
                }
                else
                {
                    return UserInfo.Mobile;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // 来自支付宝、微信的请求不显示工具条
                if (ClientSystem == ClientSystem.ALI_PAY || ClientSystem == ClientSystem.WxPay)
                {
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
