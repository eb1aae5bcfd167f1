namespace tordenia.CATone.Web.Park
{
    public partial class ParkBook
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnMap;
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem btnBind;
        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;
    }
}
