namespace tordenia.CATone.Web.BarCode
{
    public partial class ShowPath
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divResult;
    }
}
