/*
 * Hides the toolbar header on the first load of the page when the client is a mobile phone or
 * WeiXin.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.Web.Controls;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;


namespace tordenia.CATone.Web.Businesses
{
    public class BusinessSet : BusniessPageBase
    {
        protected TordeniaToolbar ucPageHeader;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The check runs only on the first request; on postbacks this handler does nothing.
            if (!IsPostBack)
            {
                //手机端或微信端，隐藏头部菜单
                if (this.ClientSystem == Util.ClientSystem.MobilePhone || this.ClientSystem == Util.ClientSystem.WeiXin)
                {
                    ucPageHeader.Visible = false;
                }
            }
        }
    }
}
