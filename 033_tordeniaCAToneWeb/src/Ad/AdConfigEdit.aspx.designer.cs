namespace tordenia.CATone.Web.Ad
{
    public partial class AdConfigEdit
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.DropDownList ddlPageList;

        protected global::System.Web.UI.WebControls.DropDownList ddlPositionList;
    }
}
