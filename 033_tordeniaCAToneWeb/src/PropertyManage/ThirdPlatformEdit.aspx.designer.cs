namespace tordenia.CATone.Web.PropertyManage
{
    public partial class ThirdPlatformEdit
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.DropDownList ddlPlatformNo;
    }
}
