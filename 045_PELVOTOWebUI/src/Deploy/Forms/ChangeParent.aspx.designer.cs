namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class ChangeParent
    {
        protected global::System.Web.UI.WebControls.DropDownList dropNodes;

        protected global::System.Web.UI.WebControls.Button btnSubmit;
    }
}
