namespace tordenia.CATone.Web.Menu
{
    public partial class MenuManager
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.LinkButton LocalMenuSearch;
        protected global::System.Web.UI.WebControls.LinkButton WXMenuSearch;
        protected global::System.Web.UI.WebControls.LinkButton AliMenuSearch;
        protected global::System.Web.UI.WebControls.LinkButton LocalMenuSave;
        protected global::System.Web.UI.WebControls.LinkButton WXMenuPublish;
        protected global::System.Web.UI.WebControls.LinkButton AliMenuPublish;
        protected global::System.Web.UI.WebControls.TextBox txtMenuString;
    }
}
