namespace tordenia.CATone.Web.Park
{
    public partial class CarFind
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;
    }
}
