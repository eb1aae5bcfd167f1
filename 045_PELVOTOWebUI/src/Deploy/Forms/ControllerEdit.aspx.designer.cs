namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class ControllerEdit
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox ControllerNo;
        protected global::System.Web.UI.WebControls.TextBox Address;
        protected global::System.Web.UI.WebControls.TextBox LocalAddr;
        protected global::System.Web.UI.WebControls.DropDownList CardDeviceType;
        protected global::System.Web.UI.WebControls.CheckBox IsGroundDetect;
        protected global::System.Web.UI.WebControls.CheckBox HourOnController;
        protected global::System.Web.UI.WebControls.DropDownList CtrlIOType;
        protected global::System.Web.UI.WebControls.DropDownList ETCPayType;
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
        protected global::System.Web.UI.WebControls.TextBox LEDInfo;
        protected global::System.Web.UI.WebControls.DropDownList CtrlDevice1;
        protected global::System.Web.UI.WebControls.DropDownList CtrlDevice2;
        protected global::System.Web.UI.WebControls.DropDownList CtrlDevice3;
        protected global::System.Web.UI.WebControls.DropDownList CtrlDevice4;
        protected global::System.Web.UI.WebControls.RadioButtonList InOutFlag;
        protected global::System.Web.UI.WebControls.DropDownList BelongAreaID;
        protected global::System.Web.UI.WebControls.CheckBox IsCharge;
        protected global::System.Web.UI.WebControls.DropDownList FromAreaID;
        protected global::System.Web.UI.WebControls.DropDownList ToAreaID;
        protected global::System.Web.UI.WebControls.PlaceHolder phControl;
        protected global::System.Web.UI.WebControls.TextBox FreeLeaveMinute;
        protected global::System.Web.UI.WebControls.TextBox FreeMinutes;
        protected global::System.Web.UI.WebControls.CheckBox ICIsWrite;
        protected global::System.Web.UI.WebControls.TextBox ICSectorNo;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox ControllerTime;
        protected global::System.Web.UI.WebControls.Button btnReadTime;
        protected global::System.Web.UI.WebControls.Button btnWriteTime;
        protected global::System.Web.UI.WebControls.TextBox CommunicateIP;
        protected global::System.Web.UI.WebControls.DropDownList MonthConfirm;
        protected global::System.Web.UI.WebControls.CheckBox MCPhotoPerson;
        protected global::System.Web.UI.WebControls.CheckBox MCPhotoCar;
        protected global::System.Web.UI.WebControls.CheckBox HourConfirm;
        protected global::System.Web.UI.WebControls.CheckBox InputPlate;
        protected global::System.Web.UI.WebControls.CheckBox MonthNeedPsw;
        protected global::System.Web.UI.WebControls.DropDownList CaptureMode;
        protected global::System.Web.UI.WebControls.CheckBox IsQuickPass;
        protected global::System.Web.UI.WebControls.TextBox DisplayAddr;
        protected global::System.Web.UI.WebControls.TextBox DisplaySeqNo;
        protected global::System.Web.UI.WebControls.DropDownList CtrlCounterType;
        protected global::System.Web.UI.WebControls.TextBox Remark;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnSetParam;
        protected global::System.Web.UI.WebControls.Button btnGetParam;
    }
}
