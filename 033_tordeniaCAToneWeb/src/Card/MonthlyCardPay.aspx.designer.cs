namespace tordenia.CATone.Web.Card
{
    public partial class MonthlyCardPay
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.WebControls.DropDownList ddlCardList;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAliPay;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divWxPay;
    }
}
