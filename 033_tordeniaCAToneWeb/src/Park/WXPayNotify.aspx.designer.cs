namespace tordenia.CATone.Web.Park
{
    public partial class WXPayNotify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
