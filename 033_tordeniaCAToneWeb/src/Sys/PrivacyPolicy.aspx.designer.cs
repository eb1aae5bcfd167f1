namespace tordenia.CATone.Web.Sys
{
    public partial class PrivacyPolicy
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
