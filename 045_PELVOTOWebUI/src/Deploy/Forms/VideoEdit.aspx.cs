/*
 * Edits one VideoDevice belonging to a workstation in a dialog form. The first load fetches the
 * record by id, or starts a new one with CaptureDirection 3, and fills the controls; a save
 * postback rebuilds the record from the controls and stores it. Page_Load runs on every request
 * and sets ID and No before btnSave_Click reads them. BindForm and BindModel map the same controls
 * in opposite directions, while InitSource fills the drop-down lists from the workstation's
 * controllers, all park controllers and the language-1 type lists. Success closes the dialog, and
 * failure shows a message and keeps it open.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.Entity;
using PELVOTO.BLL;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class VideoEdit : FormBase
    {
        public int ID;
        public string No;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or non-numeric id leaves ID at 0, which means a new device both here and
            // in btnSave_Click.
            int.TryParse(Request["id"], out ID);
            No = Request["No"] ?? string.Empty;
            // The No value is required; without it the request ends with 404, on postbacks too.
            if (string.IsNullOrWhiteSpace(No))
                throw new HttpException(404, "workstationNo arg error");
            if (!IsPostBack)
            {
                VideoDevice data = null;
                if (ID > 0)
                    data = VideoDevice.Get(ID);
                else
                {
                    data = new VideoDevice();
                    data.CaptureDirection = 3;
                }
                // The request's No replaces any stored workstation, so the Workstation check below
                // tests the one the page was opened for.
                data.WorkStationNo = No;
                if (data.Workstation == null)
                {
                    throw new HttpException(404, "Workstation not exist");
                }
                // Control values are set before the lists are filled; the page-wide DataBind in
                // InitSource runs afterwards.
                BindForm(data);
                InitSource(data);
            }
        }
        /// <summary>
        /// Copies control values onto the model. Text that does not parse gives null for the
        /// nullable numbers and 0 for VideoNo, and the workstation comes from the hidden field that
        /// BindForm filled.
        /// </summary>
        void BindModel(VideoDevice model)
        {
            model.FullName = FullName.Text.Trim();
            model.WorkStationNo = WorkStationNo.Value; 
            int i = 0;
            model.VideoNo = int.TryParse(VideoNo.Text, out i) ? (byte)i : (byte)0;
            model.Usage = int.TryParse(Usage.SelectedValue, out i) ? (short?)i : null;
            model.Remark = Remark.Text;
            model.NetCam = NetCam.Checked;
            model.NetCamIp = NetCamIp.Text;
            model.NetCamPort = int.TryParse(NetCamPort.Text,out i) ? (int?)i : null;
            model.ControllerNo1 = ControllerNo1.SelectedValue;
            model.ControllerNo2 = ControllerNo2.SelectedValue;
            model.ControllerNo3 = ControllerNo3.SelectedValue;
            model.ControllerNo4 = ControllerNo4.SelectedValue;
            model.ShowDateTime = ShowDateTime.Checked;
            model.ShareVideo = ShareVideo.Checked;
            model.UseDoubleGo = UseDoubleGo.Checked;
            model.TailDeviceId = int.TryParse(TailDeviceId.SelectedValue, out i)?(int?)i:null;
            model.DiscardPlateColorId = int.TryParse(DiscardPlateColorId.SelectedValue, out i) ? (int?)i : null;
            model.NetCamType = int.TryParse(NetCamType.SelectedValue, out i) ? (int?)i : null;
            model.NetCamUserName = NetCamUserName.Text;
            model.NetCamPassword = NetCamPassword.Text;
            model.DisableVideo =DisableVideo.Checked;
            model.SecondaryDev = SecondaryDev.Checked;
            model.RearCamera = RearCamera.Checked;
            model.LicensePlate = LicensePlate.Checked;
            model.VideoOpengate = VideoOpengate.Checked;
            model.GateOnLine = GateOnLine.Checked;
            model.UseOffline = UseOffline.Checked;
            model.HDVideo = HDVideo.Checked;
            model.CaptureTriggerType = int.TryParse(CaptureTriggerType.SelectedValue, out i) ? (int?)i : null;
            model.CaptureDirection = int.TryParse(CaptureDirection.SelectedValue, out i) ? (int?)i : null;
        }

        /// <summary>
        /// Null flags show as unchecked, and a null TailDeviceId, DiscardPlateColorId or NetCamType
        /// selects the 0 item. CaptureTriggerType and CaptureDirection are selected in InitSource
        /// after their lists are bound.
        /// </summary>
        void BindForm(VideoDevice model)
        {
            FullName.Text = model.FullName;
            WorkStationNo.Value = model.WorkStationNo;
            WorkstationName.Text = model.Workstation!=null ? model.Workstation.FullName : string.Empty;
            VideoNo.Text = model.VideoNo.ToString();
            // A null Usage gives an empty string here, not 0.
            Usage.SelectedValue = model.Usage.ToString();
            Remark.Text = model.Remark;
            NetCam.Checked = model.NetCam ?? false;
            NetCamIp.Text = model.NetCamIp;
            NetCamPort.Text = model.NetCamPort.ToString();
            ControllerNo1.SelectedValue = model.ControllerNo1;
            ControllerNo2.SelectedValue = model.ControllerNo2;
            ControllerNo3.SelectedValue = model.ControllerNo3;
            ControllerNo4.SelectedValue = model.ControllerNo4;
            ShowDateTime.Checked = model.ShowDateTime ?? false;
            ShareVideo.Checked = model.ShareVideo ?? false;
            UseDoubleGo.Checked = model.UseDoubleGo ?? false;
            TailDeviceId.SelectedValue = ( model.TailDeviceId??0).ToString();
            DiscardPlateColorId.SelectedValue = (model.DiscardPlateColorId ?? 0).ToString();
            NetCamType.SelectedValue = (model.NetCamType ?? 0).ToString();
            NetCamUserName.Text = model.NetCamUserName;
            NetCamPassword.Text = model.NetCamPassword;
            DisableVideo.Checked = model.DisableVideo ?? false;
            SecondaryDev.Checked = model.SecondaryDev ?? false;
            RearCamera.Checked = model.RearCamera ?? false;
            LicensePlate.Checked = model.LicensePlate ?? false;
            VideoOpengate.Checked = model.VideoOpengate ?? false;
            GateOnLine.Checked = model.GateOnLine ?? false;
            UseOffline.Checked = model.UseOffline ?? false;
            HDVideo.Checked = model.HDVideo ?? false;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            VideoDevice data = null;
            // An existing record keeps its creator and only gets the last-modifying operator; a
            // new record gets the current operator as both.
            if (ID > 0)
            {
                data = VideoDevice.Get(ID);
                data.LMOperID = (short)pageMember.OperID;
            }
            else
            {
                data = new VideoDevice();
                data.COperID = (short)pageMember.OperID;
                data.LMOperID = (short)pageMember.OperID;
            }
            BindModel(data);
            bool IsSucceeded = true;
            string err = string.Empty;
            try
            {
                // Both flags must be set and true to block the save. The return comes before Save,
                // so nothing is written or logged.
                if (data.RearCamera.HasValue && data.SecondaryDev.HasValue)
                {
                    if (data.RearCamera.Value && data.SecondaryDev.Value)
                    {
                        MessageBox(err + T("“车尾识别器”与“辅助识别器”不能同时勾选"));
                        return;
                    }
                }
                IsSucceeded = data.Save();
                if (IsSucceeded)
                {
                    // Logged only on success, with 2 for an edit and 1 for an add, together with
                    // the saved AutoID.
                    WriteLog(string.Empty, "11010100", 13, ID > 0 ? 2 : 1, T("视频卡"), data.AutoID.ToString(), 0, 0, "");
                }
            }
            catch (Exception ex)
            {
                IsSucceeded = false;
                // Save can also report failure by returning false, which leads to the same message
                // without a reason.
                err = T(ex.Message);
            }
            if (IsSucceeded)
            {
                PopClose();
            }
            else
            {
                // With a reason the text reads the reason, a comma, then the failure message;
                // without one only the failure message shows.
                err = err == string.Empty ? string.Empty : err + ",";
                MessageBox(err + T("保存失败"));
            }
        }
        /// <summary>
        /// Overrides the base form's size to 800 by 520.
        /// </summary>
        protected override int Width
        {
            get
            {
                return 800;
            }
        }
        protected override int Height
        {
            get
            {
                return 520;
            }
        }
        void InitSource(VideoDevice model)
        {
            SetValidation(model);

            var q = model.Workstation;
            var ctrls = q.Controllers;
            // The four controller lists are filled only when the workstation has controllers; they
            // share one query that is enumerated again for each bind.
            if (ctrls != null && ctrls.Count() > 0)
            {
                var cNos = q.Controllers.Select(i => new { value = i.ControllerNo, text = T(i.FullName) });
                ControllerNo1.DataSource = cNos; ;
                ControllerNo2.DataSource = cNos;
                ControllerNo3.DataSource = cNos;
                ControllerNo4.DataSource = cNos;
            }
            // Only rows with LangID 1 are used; each list then filters by SysType and shows the
            // translated ItemValue for each ItemID.
            var infos = BLL.Sys_TypeList.Instance().GetList().Where(i => i.LangID == 1);
            var controllers = BLL.Park_Controller.Instance().GetList();
            Usage.DataSource = infos.Where(i => i.SysType == "VideoUsage").Select(i => new { value = i.ItemID, text = T(i.ItemValue) });
            NetCamType.DataSource = infos.Where(i => i.SysType == "NetCamType").Select(i => new { value = i.ItemID, text = T(i.ItemValue) });
            // Tail device choices come from every park controller, not only this workstation's.
            TailDeviceId.DataSource = controllers.Select(i => new { value = i.DeviceID, text = T(i.FullName) });
            try
            {
                // Page-wide bind of every list that has a DataSource; any exception is ignored so
                // the form still opens.
                DataBind();
            }
            catch
            { }
            // These two lists are bound and then selected here, after the page bind, with a null
            // value selecting the 0 item.
            CaptureTriggerType.DataSource = infos.Where(i => i.SysType == "CaptureTriggerType").Select(i => new { value = i.ItemID, text = T(i.ItemValue) });
            CaptureTriggerType.DataBind();
            CaptureTriggerType.SelectedValue = (model.CaptureTriggerType ?? 0).ToString();
            CaptureDirection.DataSource = infos.Where(i => i.SysType == "CaptureDirection").Select(i => new { value = i.ItemID, text = T(i.ItemValue) });
            CaptureDirection.DataBind();
            CaptureDirection.SelectedValue = (model.CaptureDirection ?? 0).ToString();
        }
    }
}
