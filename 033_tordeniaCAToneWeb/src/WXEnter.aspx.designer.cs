namespace tordenia.CATone.Web
{
    public partial class WXEnter
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
