namespace tordenia.CATone.Web
{
    public partial class Logout
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
