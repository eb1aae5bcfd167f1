namespace tordenia.CATone.Web.Car
{
    public partial class ParkLocationSearch
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList4Admin;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;

        protected global::System.Web.UI.WebControls.TextBox txtSearchNo;

        protected global::System.Web.UI.WebControls.TextBox txtParkLotName;

        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeStart;

        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeEnd;

        protected global::System.Web.UI.WebControls.TextBox txtOutDateStart;

        protected global::System.Web.UI.WebControls.TextBox txtOutDateEnd;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.LinkButton btnReset;

        protected global::System.Web.UI.WebControls.LinkButton btnExport;

        protected global::System.Web.UI.WebControls.Label lblAmount;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvList;

        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
