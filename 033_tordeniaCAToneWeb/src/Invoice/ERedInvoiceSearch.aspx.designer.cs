namespace tordenia.CATone.Web.Invoice
{
    public partial class ERedInvoiceSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divList4Admin;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;

        protected global::System.Web.UI.WebControls.TextBox txtEInvoiceCode;

        protected global::System.Web.UI.WebControls.TextBox txtEInvoiceNumber;

        protected global::System.Web.UI.WebControls.TextBox txtLicensePlate;

        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;

        protected global::System.Web.UI.WebControls.TextBox txtEndDate;

        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.LinkButton btnReset;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvOrderList;
    }
}
