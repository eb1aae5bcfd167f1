namespace tordenia.CATone.Web.Shake
{
    public partial class ShakeRegister
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;
    }
}
