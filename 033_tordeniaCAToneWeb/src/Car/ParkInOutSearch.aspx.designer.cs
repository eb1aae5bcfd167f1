namespace tordenia.CATone.Web.Car
{
    public partial class ParkInOutSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList4Admin;
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.TextBox txtSearchNo;
        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
        protected global::System.Web.UI.WebControls.TextBox txtInTimeStart;
        protected global::System.Web.UI.WebControls.TextBox txtInTimeEnd;
        protected global::System.Web.UI.WebControls.TextBox txtOutTimeStart;
        protected global::System.Web.UI.WebControls.TextBox txtOutTimeEnd;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected global::System.Web.UI.WebControls.LinkButton btnExport;
        protected global::System.Web.UI.WebControls.Label lblAmount;
        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvOrderList;
    }
}
