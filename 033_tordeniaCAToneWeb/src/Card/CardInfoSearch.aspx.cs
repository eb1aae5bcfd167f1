/*
 * Shows the current user's bound cards in a drop-down, filled once on the first request from the
 * card web service's bind list for UserID. Each entry shows the card number and carries its bind
 * key as value, and a "no" query value preselects the entry with that bind key. The toolbar is
 * hidden for requests from the Alipay or WeChat Pay client.
 */
using System;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Card
{
    public class CardInfoSearch : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected DropDownList ddlCardList;

        #region
        // Event Handler
        protected void Page_Load(object sender, EventArgs e)
        {
            // This check runs on every request, post backs included, so the toolbar stays hidden
            // throughout.
            if (ClientSystem == ClientSystem.ALI_PAY
                || ClientSystem == ClientSystem.WxPay)
            {
                ucPageHeader.Visible = false;
            }

            if (!IsPostBack)
            {
                LoadCardList();
            }
        }

        // Private Methods
        private void LoadCardList()
        {
            try
            {
                CAToneCardWebService ws = ObjectFactory.GetWebService<CAToneCardWebService>();
                ResResult res = ws.GetCardBindList(UserID);
                // An error code, a null list or an empty list leaves the drop-down empty with no
                // message; only exceptions are logged and shown.
                if (res.ErrCode == 0 && res.List != null && res.List.Length > 0)
                {
                    this.ddlCardList.DataSource = res.List;
                    this.ddlCardList.DataTextField = "CardNo";
                    this.ddlCardList.DataValueField = "BindKey";
                    this.ddlCardList.DataBind();

                    if (!string.IsNullOrEmpty(Request.QueryString["no"]))
                    {
                        ddlCardList.SelectedValue = Request.QueryString["no"];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("加载绑定卡列表时出现错误", ex);
                tordenia.Util.ClientScript.ShowMessage("加载绑定卡列表时出现错误");
            }
        }
        #endregion
    }
}
