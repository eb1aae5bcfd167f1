namespace tordenia.CATone.Web.Park
{
    public partial class ParkDodgingTollPay
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAliPay;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWxPay;
    }
}
