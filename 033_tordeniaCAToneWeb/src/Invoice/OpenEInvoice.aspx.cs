/*
 * Supports issuing an electronic invoice. It reads the area ID and the order numbers from the
 * query string and offers the signed-in user's name as a default. On the first request, it loads
 * that user's earlier invoice buyer entries. Failures while loading that history are only logged,
 * and BuyerHistory is left null.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using tordenia.Util;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;

namespace tordenia.CATone.Web.Invoice
{
    public class OpenEInvoice : PageBase
    {
        protected TordeniaToolbar ucPageHeader;
        protected TordeniaToolbarMenuItem btnOpenEInvoice;

        public override int ParkID
        {
            get
            {
                // A missing areaID gives 0, and a non-numeric one makes int.Parse throw.
                return string.IsNullOrEmpty(this.Request.QueryString["areaID"]) ? 0 : int.Parse(this.Request.QueryString["areaID"]);
            }
        }

        protected string OrderNos
        {
            get
            {
                // The raw query string value, or null when it is absent.
                return this.Request.QueryString["orderNos"];
            }
        }

        protected string DefaultGfmc
        {
            get
            {
                // Signed-in users who are not guests get their user name; guests and requests
                // without user info get an empty string.
                return (UserInfo != null && UserInfo.UserType != UserType.Guest) ? UserInfo.UserName : "";
            }
        }


        /// <summary>
        /// Stays null unless the history lookup succeeds with at least one entry.
        /// </summary>
        protected EInvoiceBuyerHistoryModel[] BuyerHistory { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.GetBuyerHistory();
            }
        }

        private void GetBuyerHistory()
        {
            try
            {
                CAToneInvoiceWebService ws = ObjectFactory.GetWebService<CAToneInvoiceWebService>();
                ResResult res = ws.GetEInvoiceBuyerHistoryListByUserID(this.UserID);
                // An error or an empty result leaves BuyerHistory unset, and no message is shown
                // to the user.
                if (res.ErrCode == 0 && res.List != null && res.List.Length > 0)
                {
                    this.BuyerHistory = res.List.Cast<EInvoiceBuyerHistoryModel>().ToArray<EInvoiceBuyerHistoryModel>();
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取用户的开票历史抬头时出现错误", ex);
            }
        }
    }
}
