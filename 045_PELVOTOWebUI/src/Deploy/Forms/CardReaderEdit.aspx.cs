/*
 * Popup form that creates or edits a card reader device under a workstation node. The query string
 * gives typeid, id and pid. An id above zero loads the existing device; otherwise a new device
 * with a default reader number is shown. On save, the form values are copied onto the device and
 * its PCNo is taken from the workstation whose DeviceID equals pid. The popup closes once Save
 * returns true. ID and PID are parsed on every request, postbacks included, because the save
 * handler needs them.
 */
using PELVOTO.BLL;
using PELVOTO.Entity;
using TordeNia.CardSystem.Function;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.Web.Providers;
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using PELVOTO.DeviceDeploy.Models;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class CardReaderEdit : FormBase
    {
        /// <summary>
        /// Missing or non-numeric query values leave these at 0. For ID, 0 means a new device.
        /// </summary>
        public int TypeID = 0;
        public int ID = 0;
        public int PID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            int.TryParse(Request["typeid"], out TypeID);
            int.TryParse(Request["id"], out ID);
            int.TryParse(Request["pid"], out PID);
            if (!IsPostBack)
            {
                //通过id来获取model，否则就新建
                CardReaderDevice model = null;
                if (ID > 0)
                    model = DeviceBase.Get<CardReaderDevice>(ID);
                else
                {
                    model = new CardReaderDevice();
                    model.CardReaderNo = model.GetDefaultNo();
                }
                InitSource(model);
                BindForm(model);
            }
        }

        private void BindModel(CardReaderDevice model)
        {
            model.CardReaderNo = this.CardReaderNo.Text;
            model.Channel = this.Channel.Text;
            // short.Parse throws on an empty value, so ReaderType must have a selected item before
            // saving.
            model.ReaderType = short.Parse(this.ReaderType.SelectedValue);
            model.AutoSend = AutoSend.Checked;
            model.Remark = Remark.Text;
            model.ScanDiscount = ScanDiscount.Checked;
        }


        //读取读写离的数据
        private void BindForm(CardReaderDevice model)
        {
            this.CardReaderNo.Text = model.CardReaderNo;
            this.Channel.Text = model.Channel;
            this.ReaderType.SelectedValue = model.ReaderType.ToString();
            // Nullable flags stored as null are shown unchecked.
            this.AutoSend.Checked = model.AutoSend ?? false;
            this.Remark.Text = model.Remark;
            this.ScanDiscount.Checked = model.ScanDiscount ?? false;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            CardReaderDevice model = null;
            if (ID > 0)
            {
                model = DeviceBase.Get<CardReaderDevice>(ID);
                // An existing device records only the last modifying operator. A new device gets
                // the same operator as both creator and last modifier.
                model.LMOperID = (short)pageMember.OperID;
            }
            else
            {
                model = new CardReaderDevice();
                model.COperID = (short)pageMember.OperID;
                model.LMOperID = (short)pageMember.OperID;
            }
            this.BindModel(model);

            //以下读写器的读卡器号使用和工作站号不属于同一个信息集
            #region 获取工作站号码

            var parkWorkstation = PELVOTO.BLL.Park_WorkStation.Instance().GetList().FirstOrDefault(i => i.DeviceID == PID);
            // The reader must belong to a workstation found by DeviceID == PID. If there is none,
            // saving stops after the message.
            if (parkWorkstation != null)
                model.PCNo = parkWorkstation.PCNo;
            else
            {
                MessageBox(T("没有找到对应的工作站,保存失败"));
                return;
            }

            #endregion

            bool val = true;
            try
            {
                val = model.Save();
            }
            catch (Exception ex)
            {
                val = false;
                MessageBox(T(ex.Message));
                return;
            }


            if (val)
            {
                PopClose();
            }
            else
            {
                MessageBox(T("保存失败"));
            }
        }

        protected override int Width
        {
            get { return 500; }
        }

        protected override int Height
        {
            get { return 260; }
        }

        private void InitSource(CardReaderDevice model)
        {

            var typeProvider = new SysTypeProvider();
            ReaderType.DataSource = typeProvider.GetSysTypes("ReaderType");
            ReaderType.DataBind();

            // The reader number can be edited only for a new device (ID 0); an existing device
            // keeps its number.
            CardReaderNo.Enabled = model == null || model.ID == 0;

            SetValidation(model);

        }
    }
}
