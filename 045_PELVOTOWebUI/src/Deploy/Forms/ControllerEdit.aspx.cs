/*
 * Edit dialog for one controller device, selected by the query parameters id, typeid and pid. On
 * first load, InitSource fills the lookup dropdowns and the edit-only section. BindForm then
 * copies the stored or new model into the controls. btnSave_Click rereads the device, applies the
 * form through BindModel, attaches it to parent PID and saves it. The remaining buttons talk to
 * the controller itself: reading or writing its clock, downloading parameters, or reading them
 * back. A full parameter download sets DownloadStatus to 1, and every save resets it to 0.
 */
using System;
using System.Linq;
using PELVOTO.DeviceDeploy;
using PELVOTO.Business;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.Common;
using PELVOTO.BLL;
using PELVOTO.DeviceDeploy.Configuration;
using System.Configuration;


namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class ControllerEdit : FormBase
    {
        /// <summary>
        /// Query values stored in fields so the postback handlers and the Width property can use
        /// them; a missing or non-numeric parameter leaves 0.
        /// </summary>
        public int TypeID;
        public int ID;
        public int PID;

        protected void Page_Load(object sender, EventArgs e)
        {
            int.TryParse(Request["typeid"], out TypeID);
            int.TryParse(Request["id"], out ID);
            int.TryParse(Request["pid"], out PID);
            if (!IsPostBack)
            {
                ControllerDevice model = null;
                // ID 0 means a new device, which starts with a default number instead of a
                // database record.
                if (ID > 0)
                    model = DeviceBase.Get<ControllerDevice>(ID);
                else
                {
                    model = new ControllerDevice();
                    model.ControllerNo = model.GetDefaultNo();
                }
                // InitSource runs before BindForm so the dropdowns already hold their items when
                // BindForm assigns SelectedValue.
                InitSource(model);
                BindForm(model);
            }
        }

        /// <summary>
        /// Copies the controls into the model. Each numeric field that fails short.TryParse becomes
        /// 0, for example empty text or "40000", which exceeds short.MaxValue.
        /// </summary>
        private void BindModel(ControllerDevice model)
        {
            short parseVal = 0;

            model.ControllerNo = ControllerNo.Text;
            model.Address = short.TryParse(Address.Text, out parseVal) ? parseVal : (short?)0;
            model.LocalAddr = short.TryParse(LocalAddr.Text, out parseVal) ? parseVal : (short?)0;
            // Unlike the other fields this uses int.Parse, so an empty or non-numeric selected
            // value throws FormatException instead of becoming 0.
            model.CardDeviceType = int.Parse(CardDeviceType.SelectedValue);
            model.LEDInfo = LEDInfo.Text;
            model.CtrlDevice1 = short.TryParse(CtrlDevice1.Text, out parseVal) ? parseVal : (short?)0;
            model.CtrlDevice2 = short.TryParse(CtrlDevice2.Text, out parseVal) ? parseVal : (short?)0;
            model.CtrlDevice3 = short.TryParse(CtrlDevice3.Text, out parseVal) ? parseVal : (short?)0;
            model.CtrlDevice4 = short.TryParse(CtrlDevice4.Text, out parseVal) ? parseVal : (short?)0;
            model.InOutFlag = short.TryParse(InOutFlag.SelectedValue, out parseVal) ? parseVal : (short?)0;
            model.ToAreaID = short.TryParse(ToAreaID.SelectedValue, out parseVal) ? parseVal : (short?)0;
            model.FromAreaID = short.TryParse(FromAreaID.SelectedValue, out parseVal) ? parseVal : (short?)0;
            model.BelongAreaID = short.TryParse(BelongAreaID.SelectedValue, out parseVal) ? parseVal : (short?)0;
            model.IsGroundDetect = IsGroundDetect.Checked;
            model.IsCharge = IsCharge.Checked;
            model.HourOnController = HourOnController.Checked;

            model.CtrlIOType = short.TryParse(CtrlIOType.SelectedValue, out parseVal) ? parseVal : (short?)0;
            model.MonthNeedPsw = MonthNeedPsw.Checked;
            model.DisplaySeqNo = short.TryParse(DisplaySeqNo.Text, out parseVal) ? parseVal : (short?)0;
            model.CtrlCounterType = short.TryParse(CtrlCounterType.SelectedValue, out parseVal) ? parseVal : (short?)0;
            model.MCPhotoPerson = MCPhotoPerson.Checked;
            model.MCPhotoCar = MCPhotoCar.Checked;
            model.HourConfirm = HourConfirm.Checked;
            model.InputPlate = InputPlate.Checked;
            model.IsQuickPass = IsQuickPass.Checked;
            model.DisplayAddr = short.TryParse(DisplayAddr.Text, out parseVal) ? parseVal : (short?)0;
            model.Remark = Remark.Text;
            model.MonthConfirm = short.TryParse(MonthConfirm.SelectedValue, out parseVal) ? parseVal : (short?)0;
            model.CaptureMode = short.TryParse(CaptureMode.SelectedValue, out parseVal) ? parseVal : (short?)0;

        }

        /// <summary>
        /// Copies the model into the controls. A null nullable short becomes empty text, and a null
        /// nullable bool leaves its checkbox unchecked.
        /// </summary>
        private void BindForm(ControllerDevice model)
        {
            ControllerNo.Text = model.ControllerNo;
            // Under a VirtualNode parent only LocalAddr is editable. Under any other parent, or
            // with no PID, only Address is editable.
            if (PID > 0 && NodeBase.Get(PID) is VirtualNode)
            {
                Address.Enabled = false;
                LocalAddr.Enabled = true;
            }
            else
            {
                Address.Enabled = true;
                LocalAddr.Enabled = false;
            }
            Address.Text = model.Address.ToString();
            LocalAddr.Text = model.LocalAddr.ToString();
            CardDeviceType.SelectedValue = model.CardDeviceType.ToString();
            LEDInfo.Text = model.LEDInfo;
            CtrlDevice1.SelectedValue = model.CtrlDevice1.ToString();
            CtrlDevice2.SelectedValue = model.CtrlDevice2.ToString();
            CtrlDevice3.SelectedValue = model.CtrlDevice3.ToString();
            CtrlDevice4.SelectedValue = model.CtrlDevice4.ToString();
            InOutFlag.Text = model.InOutFlag.ToString();
            ToAreaID.SelectedValue = model.ToAreaID.ToString();
            FromAreaID.SelectedValue = model.FromAreaID.ToString();
            BelongAreaID.SelectedValue = model.BelongAreaID.ToString();
            // IsGroundDetect is assigned directly, with no null fallback like the checkboxes
            // below.
            IsGroundDetect.Checked = model.IsGroundDetect;
            HourOnController.Checked = model.HourOnController ?? false;
            IsCharge.Checked = model.IsCharge ?? false;
            CtrlIOType.SelectedValue = model.CtrlIOType.ToString();
            MonthNeedPsw.Checked = model.MonthNeedPsw ?? false;
            DisplaySeqNo.Text = model.DisplaySeqNo.ToString();
            CtrlCounterType.Text = model.CtrlCounterType.ToString();
            MCPhotoPerson.Checked = model.MCPhotoPerson ?? false;
            MCPhotoCar.Checked = model.MCPhotoCar ?? false;
            HourConfirm.Checked = model.HourConfirm ?? false;
            InputPlate.Checked = model.InputPlate ?? false;
            IsQuickPass.Checked = model.IsQuickPass ?? false;
            DisplayAddr.Text = model.DisplayAddr.ToString();
            MonthConfirm.SelectedValue = model.MonthConfirm.ToString();
            CaptureMode.SelectedValue = model.CaptureMode.ToString();
            Remark.Text = model.Remark;

        }

        /// <summary>
        /// Reloads the stored device rather than reusing the first-load instance, so fields without
        /// a control on this form keep their saved values.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            ControllerDevice model = null;

            if (ID > 0)
            {
                model = DeviceBase.Get<ControllerDevice>(ID);
                // The creator operator is set only for new devices; an edit updates only the
                // last-modified operator.
                model.LMOperID = (short)pageMember.OperID;
            }
            else
            {
                model = new ControllerDevice();
                model.COperID = (short)pageMember.OperID;
                model.LMOperID = (short)pageMember.OperID;
            }
            BindModel(model);
            model.RealNode.PID = PID;
            // Any save marks the device as not yet downloaded; only a fully successful
            // btnSetParam_Click sets this back to 1.
            model.DownloadStatus = 0;
            bool isSuccess = true;
            try
            {
                isSuccess = isSuccess && model.Save();
            }
            catch (Exception ex)
            {
                isSuccess = false;
                MessageBox(ex.Message);
            }

            // After a new device is saved, the redirect carries its new id, so the page reloads in
            // edit mode with the controller section and buttons visible.
            if (isSuccess && ID == 0)
            {
                ID = model.ID;
                Response.Redirect(string.Format("ControllerEdit.aspx?id={0}&typeid={1}&pid={2}", ID, TypeID, PID));
            }
            else
            {
                MessageBoxResult("保存", isSuccess);
            }
        }

        protected override int Width
        {
            get
            {
                // The wider size matches the case where InitSource shows phControl, which is when
                // the device already exists.
                return (ID > 0) ? 700 : 530;
            }
        }

        protected override int Height
        {
            get
            {
                return 515;
            }
        }

        /// <summary>
        /// Fills every dropdown, then shows or hides the controller section. Items are anonymous
        /// objects with Value and Text properties.
        /// </summary>
        private void InitSource(ControllerDevice model)
        {
            // Only dictionary rows whose LangID equals 1 are used for the lookup lists.
            var dicts = PELVOTO.BLL.Sys_TypeList.Instance().GetList().Where(i => i.LangID == 1);
            var signDevices = ConfigurationManager.GetSection("parkDevice") as ParkDeviceSection;
            var devices = signDevices.Devices;

            Func<DeviceElement, object> convert = i =>
            {
                return new { Value = i.ID, Text = i.Name };
            };
            // Slot N lists only the configured devices whose ComIDs contain N. For example, a
            // device with ComIDs {1,3} appears in the lists for CtrlDevice1 and CtrlDevice3.
            CtrlDevice1.DataSource = devices.Where(i => i.ComIDs.Contains(1)).Select(i => convert(i));
            CtrlDevice2.DataSource = devices.Where(i => i.ComIDs.Contains(2)).Select(i => convert(i));
            CtrlDevice3.DataSource = devices.Where(i => i.ComIDs.Contains(3)).Select(i => convert(i));
            CtrlDevice4.DataSource = devices.Where(i => i.ComIDs.Contains(4)).Select(i => convert(i));

            var ctrlIOTypes = dicts.Where(i => i.SysType == "CtrlIOType").Select(i => new { Value = i.ItemID, Text = i.ItemName });
            CtrlIOType.DataSource = ctrlIOTypes;

            // The same area query feeds three dropdowns, so each one lists identical items.
            var areas = Park_AreaParams.Instance().GetList().Select(i => new { Value = i.AreaID, Text = i.AreaNo });
            FromAreaID.DataSource = areas;
            ToAreaID.DataSource = areas;
            BelongAreaID.DataSource = areas;

            var ctrlCardTypes = dicts.Where(i => i.SysType == "CtrlCardType").Select(i => new { Value = i.ItemID, Text = i.ItemName });
            CardDeviceType.DataSource = ctrlCardTypes;

            var MonthConfirms = dicts.Where(i => i.SysType == "MonthConfirm").Select(i => new { Value = i.ItemID, Text = i.ItemName });
            MonthConfirm.DataSource = MonthConfirms;

            var CaptureModes = dicts.Where(i => i.SysType == "CaptureMode").Select(i => new { Value = i.ItemID, Text = i.ItemName });
            CaptureMode.DataSource = CaptureModes;

            var CtrlCounterTypes = dicts.Where(i => i.SysType == "CtrlCounterType").Select(i => new { Value = i.ItemID, Text = i.ItemName });
            CtrlCounterType.DataSource = CtrlCounterTypes;
            
            // Binds the whole page in one call, after all the data sources above are assigned.
            DataBind();

            if (model != null && model.ID > 0)
            {
                phControl.Visible = true;
                btnSetParam.Visible = true;
                FreeLeaveMinute.Text = model.FreeLeaveMinute.ToString();
                FreeMinutes.Text = model.FreeMinutes.ToString();
                ICSectorNo.Text = model.ICSectorNo.ToString();
                // The checkbox is checked only when ICReadWriteMode equals 48; any other value
                // leaves it unchecked.
                ICIsWrite.Checked = model.ICReadWriteMode == 48 ? true : false;
                CommunicateIP.Text = model.CommunicateIP;
            }
            else
            {
                phControl.Visible = false;
                btnSetParam.Visible = false;
            }

            // The controller number can be typed only while creating a device; after that it is
            // read-only.
            ControllerNo.Enabled = (model == null || model.ID == 0);
            SetValidation(model);
        }

        /// <summary>
        /// Reads the controller clock and displays it; a null result means the read failed.
        /// </summary>
        protected void btnReadTime_Click(object sender, EventArgs e)
        {
            if (ID > 0)
            {
                ControllerDevice con = null;
                con = DeviceBase.Get<ControllerDevice>(ID);
                var time = con.GetTime();
                if (time != null)
                {
                    MiniParse();
                    ControllerTime.Text = time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                    MessageBox("读控制机时间失败");
            }
        }

        /// <summary>
        /// Sends the web server's current local time to the controller.
        /// </summary>
        protected void btnWriteTime_Click(object sender, EventArgs e)
        {
            if (ID > 0)
            {
                ControllerDevice con = null;
                DateTime time = DateTime.Now;

                con = DeviceBase.Get<ControllerDevice>(ID);
                var isSuccess = con.SetTime(time);
                MessageBoxResult("写控制机时间", isSuccess);
            }
        }

        /// <summary>
        /// Runs seven download steps in a fixed order and reports each result. If ID is 0, only the
        /// generic failure message is shown.
        /// </summary>
        protected void btnSetParam_Click(object sender, EventArgs e)
        {
            var messageFormat = "下传公钥{0},\\r\\n初始化控制机{1},\\r\\n设置控制机参数{2},\\r\\n设置led显示{3},\\r\\n设置进出标志{4},\\r\\n设置波特率{5}\\r\\n设置车场电话号码{6}\\r\\n";
            var message = "下传参数失败";

            if (ID > 0)
            {
                ControllerDevice con = null;
                con = DeviceBase.Get<ControllerDevice>(ID);

                // Each step runs only if all earlier steps succeeded, because && short-circuits.
                // If SetParam fails, steps 1 and 2 report success, and steps 3 to 7 report failure
                // without being attempted.
                var isSuccess1 = con.InitKey();
                var isSuccess2 = isSuccess1 && con.SetArea();
                var isSuccess3 = isSuccess2 && con.SetParam();
                var isSuccess4 = isSuccess3 && con.SetLedInfo();
                var isSuccess5 = isSuccess4 && con.SetInOutFlag();
                var isSuccess6 = isSuccess5 && con.SetBaudRate();
                var isSuccess7 = isSuccess6 && con.SetParkingTel();


                Func<bool, string> toText = i => i ? "成功" : "失败";
                // isSuccess2 can be true only when isSuccess1 is, so this condition requires all
                // seven steps to succeed before the device is saved as downloaded.
                if (isSuccess2 && isSuccess3 && isSuccess4 && isSuccess5 && isSuccess6 && isSuccess7)
                {
                    con.DownloadStatus = 1;
                    con.Save();
                }
                // toText turns each flag into one of two status words, and they fill the seven
                // placeholders in step order.
                message = string.Format(messageFormat, toText(isSuccess1), toText(isSuccess2), toText(isSuccess3), toText(isSuccess4), toText(isSuccess5), toText(isSuccess6), toText(isSuccess7));
            }
            MessageBox(message);
        }

        /// <summary>
        /// Reports only whether GetParam returned a non-null result. A device that cannot be loaded
        /// counts as a failure.
        /// </summary>
        protected void btnGetParam_Click(object sender, EventArgs e)
        {
            ControllerDevice con = DeviceBase.Get<ControllerDevice>(ID);
            bool isSuccess = false;
            if (con != null)
            {
                isSuccess = (con.GetParam() != null);
            }
            MessageBoxResult("读控制机参数", isSuccess);
        }
    }
}
