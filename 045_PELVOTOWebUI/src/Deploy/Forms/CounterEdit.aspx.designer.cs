namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class CounterEdit
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.TextBox CounterNo;

        protected global::System.Web.UI.WebControls.TextBox Address;

        protected global::System.Web.UI.WebControls.TextBox LocalAddr;

        protected global::System.Web.UI.UpdatePanel UpdateLocation;

        protected global::System.Web.UI.WebControls.DropDownList Location;

        protected global::System.Web.UI.WebControls.TextBox Remark;

        protected global::System.Web.UI.WebControls.DropDownList InAreaID;

        protected global::System.Web.UI.WebControls.DropDownList OutAreaID;

        protected global::System.Web.UI.WebControls.TextBox LastIn;

        protected global::System.Web.UI.WebControls.TextBox LastOut;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
