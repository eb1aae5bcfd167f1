namespace tordenia.CATone.Web.Data
{
    public partial class ShowData
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
