namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class VideoEdit
    {
        protected global::System.Web.UI.WebControls.TextBox FullName;
        protected global::System.Web.UI.WebControls.TextBox WorkstationName;
        protected global::System.Web.UI.WebControls.HiddenField WorkStationNo;
        protected global::System.Web.UI.WebControls.TextBox VideoNo;
        protected global::System.Web.UI.WebControls.DropDownList Usage;
        protected global::System.Web.UI.WebControls.CheckBox ShowDateTime;
        protected global::System.Web.UI.WebControls.DropDownList ControllerNo1;
        protected global::System.Web.UI.WebControls.CheckBox ShareVideo;
        protected global::System.Web.UI.WebControls.DropDownList ControllerNo2;
        protected global::System.Web.UI.WebControls.DropDownList ControllerNo3;
        protected global::System.Web.UI.WebControls.DropDownList ControllerNo4;
        protected global::System.Web.UI.WebControls.CheckBox UseOffline;
        protected global::System.Web.UI.WebControls.CheckBox UseDoubleGo;
        protected global::System.Web.UI.WebControls.DropDownList TailDeviceId;
        protected global::System.Web.UI.WebControls.DropDownList DiscardPlateColorId;
        protected global::System.Web.UI.WebControls.TextBox Remark;
        protected global::System.Web.UI.WebControls.CheckBox NetCam;
        protected global::System.Web.UI.WebControls.TextBox NetCamIp;
        protected global::System.Web.UI.WebControls.TextBox NetCamPort;
        protected global::System.Web.UI.WebControls.DropDownList NetCamType;
        protected global::System.Web.UI.WebControls.TextBox NetCamUserName;
        protected global::System.Web.UI.WebControls.TextBox NetCamPassword;
        protected global::System.Web.UI.WebControls.CheckBox HDVideo;
        protected global::System.Web.UI.WebControls.CheckBox DisableVideo;
        protected global::System.Web.UI.WebControls.CheckBox SecondaryDev;
        protected global::System.Web.UI.WebControls.CheckBox RearCamera;
        protected global::System.Web.UI.WebControls.CheckBox LicensePlate;
        protected global::System.Web.UI.WebControls.CheckBox VideoOpengate;
        protected global::System.Web.UI.WebControls.CheckBox GateOnLine;
        protected global::System.Web.UI.WebControls.DropDownList CaptureTriggerType;
        protected global::System.Web.UI.WebControls.DropDownList CaptureDirection;
        protected global::System.Web.UI.WebControls.Button btnSave;
    }
}
