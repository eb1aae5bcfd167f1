namespace tordenia.CATone.Web.Comments
{
    public partial class ShowBigImg
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
