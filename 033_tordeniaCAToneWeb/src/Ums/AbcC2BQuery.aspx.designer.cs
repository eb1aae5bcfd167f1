namespace tordenia.CATone.Web.Ums
{
    public partial class AbcC2BQuery
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
