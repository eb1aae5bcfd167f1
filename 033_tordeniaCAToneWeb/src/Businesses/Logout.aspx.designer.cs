namespace tordenia.CATone.Web.Businesses
{
    public partial class Logout
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
