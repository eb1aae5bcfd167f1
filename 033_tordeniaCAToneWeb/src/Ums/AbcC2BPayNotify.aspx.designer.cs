namespace tordenia.CATone.Web.Ums
{
    public partial class AbcC2BPayNotify
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
