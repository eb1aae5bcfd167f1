namespace tordenia.CATone.Web.Businesses
{
    public partial class DiscountSearch
    {
        protected global::tordenia.CATone.Web.Controls.NoRecord divEmpty;
    }
}
