namespace tordenia.CATone.Web.PropertyManage
{
    public partial class PropertyChargePaySearch
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divOrderList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmpty;
    }
}
