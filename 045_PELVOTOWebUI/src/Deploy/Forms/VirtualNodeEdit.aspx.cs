/*
 * Lets the user create or edit a virtual node that points at one real node chosen from a drop-down
 * of NodeDevice.Nodes. Page_Load fills the list on the first request and preselects the current
 * real node when editing; btnSave_Click then either updates the existing virtual node or builds a
 * new one under the parent, copying the chosen node's name, and closes the popup on success.
 */
using System;
using System.Linq;
using System.Web;
using TordeNia.CardSystem.Role.WebUI;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.Entity;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class VirtualNodeEdit : FormBase
    {
        public int TypeID;
        public int ID;
        public int VID;
        public int PID;

        VirtualNode vNode;

        protected void Page_Load(object sender, EventArgs e)
        {
            int.TryParse(Request["typeid"], out TypeID);
            // The id parameter is the virtual node's own id and goes to VID, while ID instead
            // holds the real node it points at.
            int.TryParse(Request["id"], out VID);
            int.TryParse(Request["pid"], out PID);
            if (!IsPostBack)
            {
                Nodes.DataSource = NodeDevice.Nodes;
                Nodes.DataBind();

                if (VID > 0)
                {
                    vNode = NodeBase.Get(VID) as VirtualNode;
                    ID = vNode.RealID;
                    Nodes.SelectedValue = ID.ToString();
                }
            }
            else
            {
                // The UpdatePanel named updateNode posts back with its id as the event target, and
                // only then is the list rebound with the current nodes.
                string _trigger = Request["__EVENTTARGET"] ?? "";
                if (_trigger == "updateNode")
                {
                    Nodes.DataSource = NodeDevice.Nodes;
                    Nodes.DataBind();
                }
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            int id = 0;
            int.TryParse(Nodes.SelectedValue, out id);
            NodeDevice node = null;
            if (VID > 0)
            {
                vNode = NodeBase.Get(VID) as VirtualNode;
                vNode.RealID = id;

                node = NodeDevice.Nodes.FirstOrDefault(i => i.ID == id);
                // Both names come from the selected real node rather than from user input.
                vNode.Name = node.Name;
                vNode.AliasName = vNode.Name;
            }
            else
            {
                vNode = new VirtualNode();
                vNode.TypeID = TypeID;
                vNode.PID = PID;

                vNode.RealID = id;

                node = NodeDevice.Nodes.FirstOrDefault(i => i.ID == id);
                vNode.Name = node.Name;
                vNode.AliasName = vNode.Name;

            }

            try
            {
                vNode.SaveNode();
                PopClose();
            }
            catch (Exception ex)
            {
                // A failed save keeps the form open and shows the translated error message.
                MessageBox(T(ex.Message));
            }
        }

        protected override int Width
        {
            get { return 400; }
        }

        protected override int Height
        {
            get { return 230; }
        }
    }
}
