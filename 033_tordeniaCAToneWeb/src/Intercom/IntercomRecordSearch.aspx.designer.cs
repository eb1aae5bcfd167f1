namespace tordenia.CATone.Web.Intercom
{
    public partial class IntercomRecordSearch
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
        protected global::System.Web.UI.WebControls.TextBox txtRequestDateTimeStart;
        protected global::System.Web.UI.WebControls.TextBox txtRequestDateTimeEnd;
        protected global::System.Web.UI.WebControls.DropDownList ddlRequestSource;
        protected global::System.Web.UI.WebControls.TextBox txtDeviceName;
        protected global::System.Web.UI.WebControls.DropDownList ddlStatus;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnReset;
        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvIntercomList;
    }
}
