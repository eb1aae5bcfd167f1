namespace tordenia.CATone.Web.Comments
{
    public partial class CommentNew
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem TordeniaToolbarMenuItem1;

        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;
    }
}
