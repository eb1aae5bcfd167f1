namespace tordenia.CATone.Web.Park
{
    public partial class BerthFind
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnNavRecentArea;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnNavOpenArea;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnShowMapToolbar;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnHideMapToolbar;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarPanelMenuItem routeResult;
    }
}
