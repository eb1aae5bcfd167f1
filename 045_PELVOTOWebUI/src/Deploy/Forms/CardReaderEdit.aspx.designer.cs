namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class CardReaderEdit
    {
        protected global::System.Web.UI.WebControls.TextBox CardReaderNo;

        protected global::System.Web.UI.WebControls.TextBox Channel;

        protected global::System.Web.UI.WebControls.DropDownList ReaderType;

        protected global::System.Web.UI.WebControls.CheckBox ScanDiscount;

        protected global::System.Web.UI.WebControls.CheckBox AutoSend;

        protected global::System.Web.UI.WebControls.TextBox Remark;

        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
