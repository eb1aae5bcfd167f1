namespace tordenia.CATone.Web.Card
{
    public partial class MCardChargeApprove
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divButtons4Admin;
    }
}
