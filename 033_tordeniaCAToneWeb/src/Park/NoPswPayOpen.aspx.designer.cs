namespace tordenia.CATone.Web.Park
{
    public partial class NoPswPayOpen
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAreaSelector;
    }
}
