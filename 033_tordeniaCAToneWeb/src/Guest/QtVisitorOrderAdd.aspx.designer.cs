namespace tordenia.CATone.Web.Guest
{
    public partial class QtVisitorOrderAdd
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem TordeniaToolbarMenuItem1;
    }
}
