namespace tordenia.CATone.Web.Card
{
    public partial class CardRechargeSearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmpty;
    }
}
