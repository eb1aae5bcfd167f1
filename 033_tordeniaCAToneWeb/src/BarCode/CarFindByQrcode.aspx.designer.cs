namespace tordenia.CATone.Web.BarCode
{
    public partial class CarFindByQrcode
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
