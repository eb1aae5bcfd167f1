namespace tordenia.CATone.Web.LP
{
    public partial class LicensePlateBind
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;

        protected global::tordenia.CATone.Web.Controls.CardBind ucCardBind;
    }
}
