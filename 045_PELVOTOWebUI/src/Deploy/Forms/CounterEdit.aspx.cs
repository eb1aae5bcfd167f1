/*
 * Popup form that creates or edits a counter device. On first load it reads the typeid, id and pid
 * query values, then either loads the device by id or makes a new one with a default number.
 * InitSource fills the dropdowns and BindForm copies the device into the controls. On save,
 * btnSave_Click reloads or creates the device, stamps operator IDs and copies the controls back
 * through BindModel. It then attaches the device to the parent node and saves, closing the popup
 * or showing a message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using PELVOTO.Entity;
using PELVOTO.BLL;
using PELVOTO.DeviceDeploy;
using PELVOTO.DeviceDeploy.Models;


namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class CounterEdit : FormBase
    {
        public int TypeID;
        public int ID;
        public int PID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // TryParse leaves 0 when a value is missing or not numeric, so ID 0 means a new device
            // and PID 0 means no parent.
            int.TryParse(Request["typeid"], out TypeID);
            int.TryParse(Request["id"], out ID);
            int.TryParse(Request["pid"], out PID);

            if (!IsPostBack)
            {
                CounterDevice device = null;
                if (ID > 0)
                    device = DeviceBase.Get<CounterDevice>(ID);
                else
                {
                    device = new CounterDevice();
                    device.CounterNo = device.GetDefaultNo();
                }

                // InitSource must bind the dropdown items before BindForm sets their
                // SelectedValue.
                InitSource(device);
                BindForm(device);
            }
            if (IsPostBack)
            {
                string target = Request["__EVENTTARGET"] ?? "";

                // Only a postback raised by the UpdateLocation panel refreshes the site list.
                // Rebinding replaces the items, so the current selection is saved first and
                // restored after.
                if (target == UpdateLocation.ClientID)
                {
                    string sid = Location.SelectedValue;
                    Location.DataSource = BLL.Pub_Site.Instance().GetList().Select(i => new TordeNia.Common.KeyValue<int, string>(i.SiteID, i.SiteName));
                    Location.DataBind();

                    Location.SelectedValue = sid;
                }
            }
        }

        private void BindModel(CounterDevice model)
        {
            model.CounterNo = CounterNo.Text;

            int temp = 0;
            // Empty or non-numeric text becomes null instead of throwing.
            model.Address = int.TryParse(Address.Text, out temp) ? (int?)temp : null;
            model.LocalAddr = int.TryParse(LocalAddr.Text, out temp) ? (short?)temp : null;
            model.Location = int.TryParse(Location.SelectedValue, out temp) ? (short?)temp : null;
            // The area dropdowns must hold a numeric selection, or short.Parse throws.
            model.InAreaID = short.Parse(InAreaID.SelectedValue);
            model.OutAreaID = short.Parse(OutAreaID.SelectedValue);
            model.Remark = Remark.Text;
        }
        private void BindForm(CounterDevice model)
        {
            // Under a VirtualNode parent only the local address is editable; otherwise only
            // Address is.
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

            CounterNo.Text = model.CounterNo;
            Address.Text = model.Address.ToString();
            LocalAddr.Text = model.LocalAddr.ToString();

            Location.SelectedValue = model.Location.ToString();

            LastIn.Text = model.LastIn.ToString();
            // A null LastOut is shown as 0.
            LastOut.Text = (model.LastOut ?? 0).ToString();

            InAreaID.SelectedValue = model.InAreaID.ToString().ToString();
            OutAreaID.SelectedValue = model.OutAreaID.ToString().ToString();

            Remark.Text = model.Remark;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            CounterDevice device = null;

            if ((ID > 0))
            {
                device = DeviceBase.Get<CounterDevice>(ID);
                // An existing device only records its last modifier, while a new one records both
                // creator and modifier.
                device.LMOperID = (short)pageMember.OperID;
            }
            else
            {
                device = new CounterDevice();
                device.COperID = (short)pageMember.OperID;
                device.LMOperID = (short)pageMember.OperID;
            }

            BindModel(device);
            // The parent is set after BindModel so the device is saved under the node given by the
            // pid query value.
            device.RealNode.PID = PID;

            bool result = true;
            try
            {
                result = device.Save();
                // Success closes the popup at once, and an exception shows its translated message.
                // A false result falls through to the generic failure message.
                if (result) { PopClose(); return; }
            }
            catch (Exception ex)
            {
                result = false;
                MessageBox(T(ex.Message));
                return;
            }

            if (result)
            {
                PopClose();
            }
            else
            {
                MessageBox(T("保存失败"));
            }
        }

        /// <summary>
        /// The popup size is fixed at 600 by 230.
        /// </summary>
        protected override int Width
        {
            get { return 600; }
        }
        protected override int Height
        {
            get { return 230; }
        }

        private void InitSource(CounterDevice model)
        {
            Location.DataSource = BLL.Pub_Site.Instance().GetList().Select(i => new TordeNia.Common.KeyValue<int, string>(i.SiteID, i.SiteName));

            var area = BLL.Park_AreaParams.Instance().GetList().Select(i => new TordeNia.Common.KeyValue<int, string>(i.AreaID, i.AreaNo));
            OutAreaID.DataSource = area;
            InAreaID.DataSource = area;

            DataBind();

            // The counter number can be typed only for a new device.
            CounterNo.Enabled = (model == null || model.ID == 0);

            SetValidation(model);
        }
    }
}
