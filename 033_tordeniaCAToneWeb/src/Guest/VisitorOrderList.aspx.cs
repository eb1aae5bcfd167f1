/*
 * Page whose only server-side logic, on first load, turns on the header toolbar's ShowBottom
 * option when ClientSystem is WeiXin or APLiPay; other clients keep the toolbar's default.
 */
using tordenia.CATone.Web.Controls;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.Guest
{
    public partial class VisitorOrderList : Common.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (ClientSystem == Util.ClientSystem.WeiXin || ClientSystem == Util.ClientSystem.APLiPay)
                {
                    ucPageHeader.ShowBottom = true;
                }
            }
        }
    }
}
