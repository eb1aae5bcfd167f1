namespace tordenia.CATone.Web.Card {
    public partial class DodgingTollSearch {
        protected tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
        protected tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnCombineEInvoice;
        protected tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnCancelCombineEInvoice;
        protected tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnSureCombineEInvoice;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList4Admin;
        protected tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.TextBox txtLicensePlate;
        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
        protected global::System.Web.UI.WebControls.TextBox txtInTimeStart;
        protected global::System.Web.UI.WebControls.TextBox txtInTimeEnd;
        protected global::System.Web.UI.WebControls.TextBox txtOutTimeStart;
        protected global::System.Web.UI.WebControls.TextBox txtOutTimeEnd;
        protected global::System.Web.UI.WebControls.DropDownList ddlPayStatusList;
        protected global::System.Web.UI.WebControls.DropDownList ddlPayType;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected tordenia.CATone.Web.Controls.TordeniaGridView gvDodgingList;
        protected tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
