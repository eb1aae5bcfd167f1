namespace tordenia.CATone.Web.Sys
{
    public partial class ClientConnectionList
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvAreaList;
    }
}
