/*
 * Popup form that edits one NodeDevice. The id query parameter picks an existing record. Without
 * it, a new device with a default number is shown. On the first load the entity fills the text
 * boxes. On save, BindModel copies the boxes back, the operator is recorded as creator or last
 * modifier, and the entity is saved. Then the popup is closed and SetParam is called, and any
 * exception from these steps is shown in a message box.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.DeviceDeploy.Models;
namespace PELVOTO.WebUI.Deploy.Forms{
    public class NodeEdit : FormBase
    {
        public int ID;
        protected TextBox No;
        protected TextBox Address;
        protected TextBox Remark;
        protected Button btnSave;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Parsed on every request, postbacks included, so btnSave_Click sees it. A missing or
            // non-numeric id leaves 0, which means create.
            int.TryParse(Request["id"], out ID);
            if (!IsPostBack)
            {
                NodeDevice entity = null;
                if (ID > 0)
                    entity = NodeDevice.Get<NodeDevice>(ID);
                else
                {
                    entity = new NodeDevice();
                    entity.No = entity.GetDefaultNo();
                }
                InitSource(entity);
                BindForm(entity);

            }
        }

        private void BindModel(NodeDevice model)
        {
        	int IntVal;
            model.No = No.Text;
            // Text that is not an integer is saved as 0. For example, "12a" becomes 0.
            model.Address = int.TryParse(Address.Text, out IntVal) ? IntVal : 0;
            model.Remark = Remark.Text;
        }

        private void BindForm(NodeDevice model)
        {
            No.Text = model.No;
            Address.Text = model.Address.ToString();
            Remark.Text = model.Remark;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            NodeDevice entity = null;
            if (ID > 0)
            {
                entity = NodeDevice.Get<NodeDevice>(ID);
                // An existing record gets only LMOperID, and a new one only COperID.
                entity.LMOperID = (short)pageMember.OperID;
            }
            else
            {
                entity = new NodeDevice();
                entity.COperID = (short)pageMember.OperID;
            }
			BindModel(entity);
			try
            {
                entity.Save();
                // PopClose is requested before SetParam, so an error from SetParam is still caught
                // and shown as a message.
                PopClose();
                entity.SetParam();
            }
            catch (Exception error)
            {
                MessageBox(BasePage.T(error.Message));
            }
        }

        protected override int Width
        {
            get
            {
                return 500;
            }
        }

        protected override int Height
        {
            get
            {
                return 250;
            }
        }

        private void InitSource(NodeDevice model)
        {
            SetValidation(model);
        }


    }
}
