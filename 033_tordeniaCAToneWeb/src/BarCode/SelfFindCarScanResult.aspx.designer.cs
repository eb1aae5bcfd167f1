namespace tordenia.CATone.Web.BarCode
{
    public partial class SelfFindCarScanResult
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
