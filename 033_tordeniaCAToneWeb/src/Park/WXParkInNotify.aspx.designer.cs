namespace tordenia.CATone.Web.Park
{
    public partial class WXParkInNotify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
