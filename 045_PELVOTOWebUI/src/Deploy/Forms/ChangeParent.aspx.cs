/*
 * Popup form for moving a tree node under a different parent. The drop-down lists every visible
 * node except the node itself. When the node's type has a list of allowed parent types, only those
 * types are offered. The current parent is preselected. Submitting reads the tree again and calls
 * ChangeParent with the chosen id, or 0 when the selection does not parse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Collections;
using PELVOTO.BLL;
using TordeNia.CardSystem.Function;
using System.Data.SqlClient;
using PELVOTO.Entity;
using TordeNia.CardSystem.Role.BLL;
using TordeNia.CardSystem.Role.WebUI;
using TordeNia.CardSystem.Function.Utils;
using PELVOTO.DeviceDeploy;
using PELVOTO.DeviceDeploy.Models;
using TordeNia.Common.Tree;

namespace PELVOTO.WebUI.Deploy.Forms
{
    public partial class ChangeParent : FormBase
    {
        public int id = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            string sid = Request["id"] ?? "0";
            int.TryParse(sid, out id);
            if (!IsPostBack)
            {
                InitParentNodes();
            }
        }

        private void InitParentNodes()
        {
            var nodes = NodeBase.GetVisibleTree();
            //默认情况下，不存在的模型会返回空
            var model = nodes.FirstOrDefault(i => i.Item.ID == id);
            //能修改的父节点类型
            IEnumerable<Node<NodeBase>> selects = nodes.Except(i => i.ID == id);

            // Without a model, a type or a parent-type list, every other node stays selectable.
            if (model != null && model.Item.Type != null && model.Item.Type.GetPTypes() != null)
            {
                int[] types = model.Item.Type.GetPTypes();
                selects = selects.Where(i => types.Contains(i.Item.TypeID));
            }
            // Indent example: a node at Level 3 gets (3-1)*2 = 4 full-width spaces, then '|---',
            // then its [type] label. Level 0 nodes get no prefix.
            dropNodes.DataSource = selects.Select(i => new
            {
                Value = i.Item.ID,
                DisplayText = (i.Level > 0 ? "".PadLeft((i.Level - 1) * 2, '　') + "|---" : string.Empty) + "[" + (i.Item.Type == null ? "" : i.Item.Type.Name) + "]" + i.Item.Name
            });
            dropNodes.DataBind();

            var nowModel = nodes.FirstOrDefault(i => i.Item.ID == id);
            if (nowModel != null)
            {

                // Preselecting the current parent means submitting without a change keeps the same
                // parent.
                dropNodes.SelectedValue = nowModel.Item.PID.ToString();
            }



        }

        protected override int Width
        {
            get { return 600; }
        }

        protected override int Height
        {
            get { return 220; }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            var model = NodeBase.GetVisibleTree().FirstOrDefault(i => i.Item.ID == id);
            // Nothing happens if the node is no longer in the visible tree when the form is
            // submitted.
            if (model != null)
            {
                int pid = 0;
                int.TryParse(dropNodes.SelectedValue, out pid);

                model.Item.ChangeParent(id, pid);
            }
        }
    }
}
