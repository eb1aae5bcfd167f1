namespace tordenia.CATone.Web.TollInfo
{
    public partial class AddTollInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblSelectUserNameEd;

        protected global::System.Web.UI.WebControls.TextBox txtSelectUserIdEd;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvSysUserList;
    }
}
