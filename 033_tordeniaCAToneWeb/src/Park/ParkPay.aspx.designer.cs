namespace tordenia.CATone.Web.Park
{
    public partial class ParkPay
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAliPay;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWxPay;

        protected global::tordenia.CATone.Web.Controls.MonthlyCardBind ucMonthlyCardBind;
    }
}
