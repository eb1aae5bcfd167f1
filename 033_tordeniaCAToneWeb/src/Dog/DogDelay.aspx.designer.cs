namespace tordenia.CATone.Web.Dog
{
    public partial class DogDelay
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.TextBox txtPExpiryDateBefore;

        protected global::System.Web.UI.WebControls.TextBox txtPExpiryDateAfter;
    }
}
