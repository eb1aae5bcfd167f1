namespace tordenia.CATone.Web.Businesses
{
    public partial class CouponSelectPrint
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
