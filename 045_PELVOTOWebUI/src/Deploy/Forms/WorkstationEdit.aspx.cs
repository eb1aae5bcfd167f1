/*
 * Edits one WorkstationDevice: on first load the page fetches it by the id query value or creates
 * a new one with a default number, fills the drop-down sources and copies the model into the
 * controls. Postbacks targeted at updatePc or updateKiosk rebind the PC or kiosk list and keep the
 * current choice. Saving fetches or creates the model again, copies the controls back, sets its
 * parent node from pid and the operator ID, then calls PopClose or shows a translated error.
 * InitSource must run before BindForm so that the lists already hold the values BindForm selects.
 */
namespace PELVOTO.WebUI.Deploy.Forms
{
    using PELVOTO.BLL;
    using PELVOTO.DeviceDeploy.Models;
    using PELVOTO.WebUI;
    using TordeNia.CardSystem.Role.WebUI;
    using TordeNia.Web.Providers;
    using System;
    using System.Linq;

    public class WorkstationEdit : FormBase
    {
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.TextBox FullName;
        protected System.Web.UI.WebControls.HiddenField WorkStationNo;
        protected System.Web.UI.WebControls.DropDownList WorkStationType;
        protected System.Web.UI.UpdatePanel updatePc;
        protected System.Web.UI.WebControls.DropDownList PCNo;
        protected System.Web.UI.UpdatePanel updateKiosk;
        protected System.Web.UI.WebControls.DropDownList KioskNo;
        protected System.Web.UI.WebControls.DropDownList WorkMode;
        protected System.Web.UI.WebControls.DropDownList PayTerm;
        protected System.Web.UI.WebControls.DropDownList StartUI;
        protected System.Web.UI.WebControls.CheckBox AloneLeaveTime;
        protected System.Web.UI.WebControls.TextBox FreeLeaveMinute;
        protected System.Web.UI.WebControls.CheckBox FastpassWorkstation;
        protected System.Web.UI.WebControls.TextBox FreeLeaveTimes;
        protected System.Web.UI.WebControls.CheckBox Monitor;
        protected System.Web.UI.WebControls.TextBox PosNo;
        protected System.Web.UI.WebControls.TextBox TaxComNo;
        protected System.Web.UI.WebControls.TextBox VideoReserveDay;
        protected System.Web.UI.WebControls.CheckBox PhotoNetSave;
        protected System.Web.UI.WebControls.TextBox PhotoPCIP;
        protected System.Web.UI.WebControls.TextBox LoginName;
        protected System.Web.UI.WebControls.TextBox LoginPassword;
        protected System.Web.UI.WebControls.TextBox MappedDirectory;
        protected System.Web.UI.WebControls.TextBox FileServer;
        protected System.Web.UI.WebControls.CheckBox LinkGate;
        protected System.Web.UI.WebControls.TextBox GateComNo;
        protected System.Web.UI.WebControls.CheckBox HasBankPos;
        protected System.Web.UI.WebControls.TextBox BankPosCOM;
        protected System.Web.UI.WebControls.CheckBox UseLCD;
        protected System.Web.UI.WebControls.TextBox LCDIp;
        protected System.Web.UI.WebControls.CheckBox Unmanned;
        protected System.Web.UI.WebControls.TextBox LogDirectory;
        protected System.Web.UI.WebControls.TextBox Remark;
        protected System.Web.UI.WebControls.Button btnSave;

        /// <summary>
        /// 类型编号
        /// </summary>
        public int TypeID;
        /// <summary>
        /// Record ID from the id query value; 0 (missing or non-numeric) means a new workstation is
        /// created rather than loaded.
        /// </summary>
        public int ID;
        /// <summary>
        /// Parent node ID from the pid query value, written to model.RealNode.PID on save.
        /// </summary>
        public int PID;
        public int SK;

        protected void Page_Load(object sender, EventArgs e)
        {
            // TryParse leaves the field at 0 when the query value is absent or not an integer, so
            // each field defaults to 0 rather than throwing.
            int.TryParse(Request["typeid"], out TypeID);
            int.TryParse(Request["id"], out ID);
            int.TryParse(Request["pid"], out PID);
            // SystemParameter is read through dynamic, so DalvoNix is looked up at runtime; SK
            // stays 0 unless that value is exactly the string "1".
            dynamic config = new SystemParameter();
            if (config.DalvoNix == "1")
                SK = 1;

            // First request only: later postbacks keep control values from view state, so
            // rebinding here would overwrite the user's edits.
            if (!IsPostBack)
            {
                // The checkbox label is passed through BasePage.T once, on the first request.
                Unmanned.Text = BasePage.T(Unmanned.Text);
                WorkstationDevice model = null;
                if (ID > 0)
                    model = DeviceBase.Get<WorkstationDevice>(ID);
                else
                {
                    model = new WorkstationDevice();
                    // A new device gets its number from GetDefaultNo; it goes into the hidden
                    // WorkStationNo field and comes back through BindModel on save.
                    model.WorkStationNo = model.GetDefaultNo();
                }

                InitSource(model);
                BindForm(model);
            }

            // This runs on every postback, including the save click, but only rebinds a list when
            // __EVENTTARGET names one of the two update panels.
            if (IsPostBack)
            {
                // __EVENTTARGET is the ASP.NET postback field naming the control that raised the
                // postback; ?? "" covers a postback that sends none.
                var refreshType = Request["__EVENTTARGET"] ?? "";
                if (refreshType == "updatePc")
                {
                    // The selection is captured before DataBind replaces the items, then restored;
                    // the restored value must still exist in the new list, or setting
                    // SelectedValue throws.
                    var pc = PCNo.SelectedValue;
                    var list = Pub_PCSet.Instance().GetList();
                    // An empty or null PC list leaves the drop-down as it was instead of clearing
                    // it.
                    if (list != null && list.Count > 0)
                    {
                        PCNo.DataSource =
                            list.Select(
                                i =>
                                new
                                {
                                    ID = i.PCNo,
                                    FullName = i.HostName
                                });
                        PCNo.DataBind();
                        if (!string.IsNullOrWhiteSpace(pc))
                            PCNo.SelectedValue = pc;
                    }
                }
                if (refreshType == "updateKiosk")
                {
                    var kiosk = KioskNo.SelectedValue;
                    var kiosks = Park_Kiosk.Instance().GetList();
                    if (kiosks != null && kiosks.Count > 0)
                    {
                        // Kiosk items use KioskNo as value and KioskName as text, the same
                        // ID/FullName shape as the PC list.
                        KioskNo.DataSource = Park_Kiosk.Instance().GetList().Select(i => new { ID = i.KioskNo, FullName = i.KioskName });
                        KioskNo.DataBind();
                        if (!string.IsNullOrWhiteSpace(kiosk))
                            KioskNo.SelectedValue = kiosk;
                    }
                }
            }
        }

        /// <summary>
        /// 绑定界面数据
        /// </summary>
        /// <param name="model"></param>
        private void BindModel(WorkstationDevice model)
        {
            model.WorkStationNo = WorkStationNo.Value;
            model.FullName = FullName.Text;
            // short.Parse needs a numeric selected value; an empty drop-down throws here before
            // Save is reached.
            model.WorkStationType = short.Parse(WorkStationType.SelectedValue);
            model.PCNo = PCNo.SelectedValue;
            model.KioskNo = KioskNo.SelectedValue;
            model.WorkMode = short.Parse(WorkMode.SelectedValue);
            model.PayTerm = short.Parse(PayTerm.SelectedValue);
            model.StartUI = short.Parse(StartUI.SelectedValue);
            // VideoReserveDay must hold digits within short range; blank text throws, unlike the
            // free-leave fields below.
            model.VideoReserveDay = short.Parse(VideoReserveDay.Text);
            model.PhotoNetSave = PhotoNetSave.Checked;
            model.PhotoPCIP = PhotoPCIP.Text;
            model.LoginName = LoginName.Text;
            model.LoginPassword = LoginPassword.Text;
            model.MappedDirectory = MappedDirectory.Text;
            model.FileServer = FileServer.Text;
            model.Unmanned = Unmanned.Checked;
            model.Remark = Remark.Text;
            model.AloneLeaveTime = AloneLeaveTime.Checked;
            // A blank field is stored as 0; any non-blank text must be an integer or int.Parse
            // throws.
            if (string.IsNullOrEmpty(FreeLeaveMinute.Text))
            {
                model.FreeLeaveMinute = 0;
            }
            else
            {
                model.FreeLeaveMinute = int.Parse(FreeLeaveMinute.Text);
            }
            model.FastpassWorkstation = FastpassWorkstation.Checked;
            model.Monitor = Monitor.Checked;
            model.HasBankPos = HasBankPos.Checked;
            model.UseLCD = UseLCD.Checked;
            model.LCDIp = LCDIp.Text;
            model.PosNo = PosNo.Text;
            int taxComNo;
            // Blank or non-numeric text becomes null rather than an error, so these three COM/tax
            // fields round-trip with BindForm, where a null prints as an empty string.
            model.TaxComNo = int.TryParse(TaxComNo.Text, out taxComNo) ? (short?)taxComNo : null;
            model.LinkGate = LinkGate.Checked;
            int gateComNo;
            model.GateComNo = int.TryParse(GateComNo.Text, out gateComNo) ? (int?)gateComNo : null;
            int bankposcom;
            model.BankPosCOM = int.TryParse(BankPosCOM.Text, out bankposcom) ? (short?)bankposcom : null;
            model.LogDirectory = LogDirectory.Text;
            model.FreeLeaveTimes = string.IsNullOrEmpty(FreeLeaveTimes.Text) ? 0 : int.Parse(FreeLeaveTimes.Text);
        }

        /// <summary>
        /// 加载数据到界面
        /// </summary>
        /// <param name="model"></param>
        private void BindForm(WorkstationDevice model)
        {
            WorkStationNo.Value = model.WorkStationNo;
            FullName.Text = model.FullName;
            // Each SelectedValue needs a matching item already bound by InitSource; a value with
            // no matching item makes the list throw.
            WorkStationType.SelectedValue = model.WorkStationType.ToString();
            PCNo.SelectedValue = model.PCNo;
            KioskNo.SelectedValue = model.KioskNo;
            WorkMode.SelectedValue = model.WorkMode.ToString();
            PayTerm.SelectedValue = model.PayTerm.ToString();
            StartUI.SelectedValue = model.StartUI.ToString();
            VideoReserveDay.Text = model.VideoReserveDay.ToString();
            // Nullable flags map null to unchecked; after a save they come back as false, not
            // null.
            PhotoNetSave.Checked = model.PhotoNetSave ?? false;
            PhotoPCIP.Text = model.PhotoPCIP;
            LoginName.Text = model.LoginName;
            LoginPassword.Text = model.LoginPassword;
            MappedDirectory.Text = model.MappedDirectory;
            FileServer.Text = model.FileServer;
            Unmanned.Checked = model.Unmanned ?? false;
            Remark.Text = model.Remark;
            AloneLeaveTime.Checked = model.AloneLeaveTime ?? false;
            FreeLeaveMinute.Text = model.FreeLeaveMinute.ToString();
            FastpassWorkstation.Checked = model.FastpassWorkstation ?? false;
            Monitor.Checked = model.Monitor ?? false;
            HasBankPos.Checked = model.HasBankPos ?? false;
            // ToString on a null nullable gives "", so a missing port shows as a blank box, which
            // BindModel turns back into null.
            BankPosCOM.Text = model.BankPosCOM.ToString();
            UseLCD.Checked = model.UseLCD ?? false;
            LCDIp.Text = model.LCDIp;
            LogDirectory.Text = model.LogDirectory;
            PosNo.Text = model.PosNo;
            TaxComNo.Text = model.TaxComNo.ToString();
            LinkGate.Checked = model.LinkGate ?? false;
            GateComNo.Text = model.GateComNo.ToString();
            FreeLeaveTimes.Text = model.FreeLeaveTimes.ToString();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The model is fetched again by ID instead of being kept across postbacks, so only the
            // fields BindModel writes change; other stored values are preserved.
            WorkstationDevice model = null;
            if (ID > 0)
            {
                model = DeviceBase.Get<WorkstationDevice>(ID);
                // Existing records record the editing operator in LMOperID, new ones the creator
                // in COperID.
                model.LMOperID = (short)pageMember.OperID;
            }
            else
            {
                model = new WorkstationDevice();
                model.COperID = (short)pageMember.OperID;
            }
            BindModel(model);
            // PID comes from the query string on every request, so the node's parent is set from
            // pid on each save.
            model.RealNode.PID = PID;
            var flag = true;
            var ReturnpageMember = string.Empty;
            try
            {
                // Save can fail in two ways: returning false, or throwing; both end in the else
                // branch below.
                flag = model.Save();
            }
            catch (Exception ex)
            {
                flag = false;
                ReturnpageMember = BasePage.T(ex.Message);
            }

            if (flag)
            {
                PopClose();
            }
            else
            {
                // With an exception message "X" the box shows "X," followed by the translated
                // failure text; a plain false result shows only the failure text.
                ReturnpageMember = ReturnpageMember == string.Empty ? string.Empty : ReturnpageMember + ",";
                MessageBox(ReturnpageMember + BasePage.T("保存失败"));
            }
        }

        /// <summary>
        /// Fixed form size reported to FormBase: 800 wide, 570 high.
        /// </summary>
        protected override int Width
        {
            get { return 800; }
        }

        protected override int Height
        {
            get { return 570; }
        }

        /// <summary>
        /// 初始化数据源
        /// </summary>
        private void InitSource(WorkstationDevice model)
        {
            // Only rows with LangID 1 are used; their display text is then translated per request
            // by BasePage.T.
            var list = Sys_TypeList.Instance().GetList().Where(i => i.LangID == 1);
            // Each drop-down draws from one SysType group, e.g. rows tagged InOutFlag feed
            // WorkMode, with ItemID as the value.
            WorkMode.DataSource = list.Where(i => i.SysType == "InOutFlag").Select(i => new { ID = i.ItemID, FullName = BasePage.T(i.ItemValue) });
            StartUI.DataSource = list.Where(i => i.SysType == "StartUI").Select(i => new { ID = i.ItemID, FullName = BasePage.T(i.ItemValue) });
            PayTerm.DataSource = list.Where(i => i.SysType == "WSPayTerm").Select(i => new { ID = i.ItemID, FullName = BasePage.T(i.ItemValue) });
            WorkStationType.DataSource = list.Where(i => i.SysType == "WSType").Select(i => new { ID = i.ItemID, FullName = BasePage.T(i.ItemValue) });
            // Kiosk options come from the model itself on first load, not from Park_Kiosk as in
            // the postback refresh.
            KioskNo.DataSource = model.Kiosks;
            var pcs = Pub_PCSet.Instance().GetList();
            if (pcs != null && pcs.Count > 0)
            {
                PCNo.DataSource =
                    pcs.Select(i => new { ID = i.PCNo, FullName = i.HostName });
            }
            // Page-level DataBind binds every control whose DataSource was set above; PCNo stays
            // unbound when no PCs exist.
            DataBind();

            // Validation setup is applied after binding, using the same model.
            SetValidation(model);
        }
    }
}
