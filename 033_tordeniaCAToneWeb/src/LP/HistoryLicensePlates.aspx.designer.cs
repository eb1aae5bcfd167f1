namespace tordenia.CATone.Web.LP
{
    public partial class HistoryLicensePlates
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
