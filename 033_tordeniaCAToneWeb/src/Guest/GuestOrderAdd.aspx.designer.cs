namespace tordenia.CATone.Web.Guest
{
    public partial class GuestOrderAdd
    {
        protected global::tordenia.CATone.Web.Controls.TordeniaToolbar ucPageHeader;

        protected global::tordenia.CATone.Web.Controls.TordeniaToolbarMenuItem TordeniaToolbarMenuItem1;

        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::tordenia.CATone.Web.Controls.AreaSelector ucAreaSelector;

        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
    }
}
