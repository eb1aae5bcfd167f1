namespace tordenia.CATone.Web.Park
{
    public partial class ParkBookSearch
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList4Admin;
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
        protected global::System.Web.UI.WebControls.TextBox txtOrderNo;
        protected global::System.Web.UI.WebControls.TextBox txtLP;
        protected global::System.Web.UI.WebControls.TextBox txtWorkStationNo;
        protected global::System.Web.UI.WebControls.TextBox txtBookingPerson;
        protected global::System.Web.UI.WebControls.TextBox txtBookingPersonTel;
        protected global::System.Web.UI.WebControls.TextBox txtCertificateNo;
        protected global::System.Web.UI.WebControls.TextBox txtStartTime;
        protected global::System.Web.UI.WebControls.TextBox txtEndTime;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrderStatusList;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected global::System.Web.UI.WebControls.LinkButton btnCancelBook;
        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvOrderList;
        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
