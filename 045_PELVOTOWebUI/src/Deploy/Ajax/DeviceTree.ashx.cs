/*
 * Serves a device tree to a lazily loading tree control as JSON text. An id of zero or below, or a
 * missing or non-numeric id, returns the children of the first visible tree; a positive id returns
 * the children of the matching node. Each child is emitted one level deep, and its isLeaf flag
 * tells the client whether it can ask for more.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Script.Serialization;
using PELVOTO.DeviceDeploy.Models;
using PELVOTO.WebUI.Base;
using TordeNia.Common.Tree;

namespace PELVOTO.WebUI.Deploy.Ajax
{
    /// <summary>
    /// DeviceTree 的摘要说明
    /// </summary>
    public class DeviceTree : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string id = context.Request["id"] ?? "0";
            int pid = 0;
            // A failed parse leaves pid at 0, so bad input falls back to GetAll.
            int.TryParse(id, out pid);
            string data = string.Empty;
            if (pid > 0)
            {
                data = LazyLoad(pid);
            }
            else
            {
                data = GetAll();
            }
            context.Response.Write(data);
        }


        private string GetAll()
        {
            // Only the first tree returned is used, and only its direct children are serialized.
            var tree = NodeBase.GetVisibleTree().FirstOrDefault();
            if (tree == null || !tree.HasChildren) return "[]";
            var jss = new JavaScriptSerializer();
            return jss.Serialize(tree.Children.Select(i => CloneTree(i)));
        }

        private string LazyLoad(int id)
        {
            // An unknown id, or a node without children, yields "[]".
            var tree = NodeBase.GetVisibleTree().FirstOrDefault(i => i.Item.ID == id);
            if (tree == null || !tree.HasChildren) return "[]";
            var jss = new JavaScriptSerializer();
            var t = new LangTranslate();
            // Uses the same fields as CloneTree plus open=false. For TypeID 3, iconCls becomes
            // "device-3", and text is the translated type name in brackets followed by AliasName.
            var q = tree.Children.Select(i => new
            {
                open = false,
                text = "[" + t.T(i.Item.NodeTypeName) + "]" + i.Item.AliasName,
                id = i.Item.ID,
                pid = i.Item.PID,
                isLeaf = !i.HasChildren,
                type = i.Item.TypeID,
                iconCls = "device-" + i.Item.TypeID
            }); ;
            return jss.Serialize(q);
        }

        //获取树，排除指定节点ID
        private string ExceptByID(int id)
        {
            var tree = NodeBase.GetVisibleTree().Except(i => i.ID == id);
            if (tree == null || tree.Count() == 0) return "[]";
            var jss = new JavaScriptSerializer();
            var q = tree.Select(i => new { id = i.Item.ID, text = i.Item.Name });
            return jss.Serialize(q);
        }

        private object CloneTree(Node<NodeBase> node)
        {
            var t = new LangTranslate();
            return new
            {
                text = "[" + t.T(node.Item.NodeTypeName) + "]" + node.Item.AliasName,
                id = node.Item.ID,
                pid = node.Item.PID,
                isLeaf = !node.HasChildren,
                type = node.Item.TypeID,
                iconCls = "device-" + node.Item.TypeID
            };
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for every request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
