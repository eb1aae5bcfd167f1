namespace tordenia.CATone.Web.Controls
{
    public partial class OrganizationTree
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hdAreaList;

        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
    }
}
