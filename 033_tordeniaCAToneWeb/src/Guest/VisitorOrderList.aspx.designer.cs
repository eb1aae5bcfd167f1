namespace tordenia.CATone.Web.Guest
{
    public partial class VisitorOrderList
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem menuShare;
        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divGuestOrderList;
    }
}
