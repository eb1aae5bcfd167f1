namespace tordenia.CATone.Web.Users
{
    public partial class SysUserManage
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;

        protected global::System.Web.UI.WebControls.LinkButton btnUse;

        protected global::System.Web.UI.WebControls.LinkButton btnSuspend;

        protected global::System.Web.UI.WebControls.LinkButton btnDelete;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvSysUserList;
    }
}
