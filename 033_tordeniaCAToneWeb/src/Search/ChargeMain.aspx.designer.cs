namespace tordenia.CATone.Web.Search
{
    public partial class ChargeMain
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
