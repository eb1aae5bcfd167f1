namespace tordenia.CATone.Web.FaceDevice
{
    public partial class FaceDeviceManage
    {
        protected global::tordenia.CATone.Web.Controls.BreadcrumbNav breadcrumbNav;
        protected global::System.Web.UI.WebControls.DropDownList ddlAreaList;
        protected global::System.Web.UI.WebControls.TextBox txtDeviceNo;
        protected global::System.Web.UI.WebControls.TextBox txtDeviceName;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.TextBox txtSerialNo;
        protected global::System.Web.UI.WebControls.RadioButtonList cblIOFlag;
        protected global::System.Web.UI.WebControls.RadioButtonList cblModuleType;
        protected global::System.Web.UI.WebControls.TextBox txtUnifiedCode;
        protected global::System.Web.UI.WebControls.LinkButton btnSearch;
        protected global::System.Web.UI.WebControls.LinkButton btnExport;
        protected global::System.Web.UI.WebControls.LinkButton btnSync;
        protected global::tordenia.CATone.Web.Controls.TordeniaGridView gvDataList;
    }
}
