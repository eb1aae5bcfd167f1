namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class VirtualNodeEdit
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel updateNode;

        protected global::System.Web.UI.WebControls.DropDownList Nodes;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
