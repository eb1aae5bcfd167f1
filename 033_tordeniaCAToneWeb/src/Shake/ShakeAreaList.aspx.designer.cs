namespace tordenia.CATone.Web.Shake
{
    public partial class ShakeAreaList
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;
    }
}
