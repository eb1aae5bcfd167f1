namespace tordenia.CATone.Web.BarCode
{
    public partial class ParkIn
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
