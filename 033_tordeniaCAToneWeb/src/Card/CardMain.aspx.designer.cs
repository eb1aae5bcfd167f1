namespace tordenia.CATone.Web.Card
{
    public partial class CardMain
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
