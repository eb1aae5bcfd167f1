namespace tordenia.CATone.Web.Sms
{
    public partial class SmsObserveSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList4Admin;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.TextBox txtIPAddress;

        protected global::System.Web.UI.WebControls.TextBox txtMobile;

        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeStart;

        protected global::System.Web.UI.WebControls.TextBox txtChargeTimeEnd;

        protected global::System.Web.UI.WebControls.LinkButton btnSearch;

        protected global::System.Web.UI.WebControls.LinkButton btnReset;

        protected global::System.Web.UI.WebControls.LinkButton btnExport;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvOrderList;

        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
