namespace tordenia.CATone.Web.Park
{
    public partial class ParkPayOfflineTransfer
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;

        protected global::System.Web.UI.WebControls.DropDownList ddlPayTypeList;

        protected global::System.Web.UI.HtmlControls.HtmlInputText txtYearMonth;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.LinkButton btnTransfer;

        protected global::System.Web.UI.WebControls.LinkButton btnExport;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvOrderList;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbTotalAmount;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbTotalSettlementAmount;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lbTransferStatus;
    }
}
