namespace tordenia.CATone.Web.Sys
{
    public partial class UserServiceAgreement
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
