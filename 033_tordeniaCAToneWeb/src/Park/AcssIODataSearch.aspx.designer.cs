namespace tordenia.CATone.Web.Park
{
    public partial class AcssIODataSearch
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAcssIOList;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAcssIOList4Admin;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;

        protected global::System.Web.UI.WebControls.TextBox txtCardNo;

        protected global::System.Web.UI.WebControls.TextBox txtUserName;

        protected global::System.Web.UI.WebControls.TextBox txtMobile;

        protected global::System.Web.UI.WebControls.DropDownList ddlIOFlag;

        protected global::System.Web.UI.WebControls.TextBox txtBeginDate;

        protected global::System.Web.UI.WebControls.TextBox txtEndDate;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.LinkButton btnReset;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvOrderList;

        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
