namespace tordenia.CATone.Web.Alipay.Fuwu
{
    public partial class Gateway
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
