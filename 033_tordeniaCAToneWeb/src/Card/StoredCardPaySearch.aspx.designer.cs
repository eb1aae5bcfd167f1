namespace tordenia.CATone.Web.Card
{
    public partial class StoredCardPaySearch
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnCombineEInvoice;
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnCancelCombineEInvoice;
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnSureCombineEInvoice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList4Admin;
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.TextBox txtCardNo;
        protected global::System.Web.UI.WebControls.TextBox txtOrderNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeStart;
        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeEnd;
        protected global::System.Web.UI.WebControls.TextBox txtWorkStationNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderStatusList;
        protected global::System.Web.UI.WebControls.DropDownList ddlPayType;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvOrderList;
        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
