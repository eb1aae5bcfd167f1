/*
 * Returns device types as JSON text, chosen by the type query parameter. list, which is also the
 * default when the parameter is absent, serializes the flat NodeType list. tree serializes the
 * device type tree from its first root as anonymous nodes with translated names. Any other value
 * gets the fixed error string.
 */
using System.Collections.Generic;
using System.Linq;
using PELVOTO.DeviceDeploy.Models;
using System.Web;
using System.Web.Script.Serialization;
using PELVOTO.WebUI.Base;
using TordeNia.Common.Localization;
using TordeNia.Common.Tree;
namespace PELVOTO.WebUI.Deploy.Ajax
{
    /// <summary>
    /// DeviceTypes 的摘要说明
    /// </summary>
    public class DeviceTypes : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";

            string type = context.Request["type"] ?? "list";
            string r = "[status:'param error']";

            if (type == "list") { r = GetListType(); } // 列表 type即为参数1
            if (type == "tree") { r = GetTreeType(); } // 树形菜单

            context.Response.Write(r);

        }

        private string GetListType()
        {
            string r = "[]";

            IEnumerable<NodeType> types = NodeType.Gets();

            JavaScriptSerializer s = new JavaScriptSerializer();
            r = s.Serialize(types);

            return r;
        }

        private string GetTreeType()
        {
            LangTranslate langTranslate = new LangTranslate();
            string r = "[]";

            TreeEnumerable<DeviceTypeNode> tree = DeviceTypeNode.GetTreeDeviceType();

            // Only the first root is used, and it is serialized only when it has children; an
            // empty tree or a childless root yields '[]'.
            var node = tree.FirstOrDefault();

            if (node != null && node.HasChildren)
            {
                JavaScriptSerializer s = new JavaScriptSerializer();
                // The root is wrapped in a one-element sequence so the client receives an array
                // holding the single root.
                r = s.Serialize(Enumerable.Repeat(CloneTree(node, langTranslate), 1));
            }

            return r;

        }

        /// <summary>
        /// Recursive. Leaf is the negation of HasChild, and Children is null for leaves rather than
        /// an empty list.
        /// </summary>
        private object CloneTree(Node<DeviceTypeNode> node, ITranslate t)
        {

            return new
            {
                HasChild = node.HasChildren,
                Text = t.T(node.Item.TypeName),
                ID = node.Item.ID,
                PID = node.Item.PID,
                Leaf = !node.HasChildren,
                Children = node.HasChildren ? from i in node.Children select CloneTree(i, t) : null
            };
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
