/*
 * Writes a fixed menu tree as one text/plain response: an array of nodes where pid names the
 * parent's id and nodes without a pid are roots. Nothing is read from the request, so every caller
 * gets the same tree. The urls point to the dictionary, operator, resource, role and log pages.
 */
using System.Web;
using System.Web.SessionState;

namespace TordeNia.CardSystem.Role.WebUI.WebManage.service
{
    public class MenuLoader : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // The array is assembled across many writes, and every entry but the last ends with a
            // comma, so an inserted entry must keep that pattern.
            context.Response.Write("[");
            context.Response.Write("{id: \"10001\", text: \"系统配置\"},");
            context.Response.Write("{id: \"10002\", text: \"字典选项\", pid: \"10001\" },");
            // The text carries an img tag, so the client shows it as markup with an icon.
            context.Response.Write("{id: \"dictcategory\",   text: \"<img src='/images/ie.png'/>字典分类管理\", pid: \"10002\",url:\"/WebManage/service/DictCategory.aspx?method=SearchDictCategory\"},");
            context.Response.Write("{id: \"dictmanage\", text: \"字典管理\" , pid: \"10002\",url:\"/WebManage/DictInfoManage.aspx\"},");
            context.Response.Write("{id: \"dictcache\", text: \"字典缓存清理\" , pid: \"10002\",url:\"/WebManage/DictCacheClear.aspx\"},");
            // "userright" groups the operator, resource, role and log pages that follow, which
            // name it as their pid.
            context.Response.Write("{id: \"userright\", text: \"权限管理 \" , pid: \"10001\"},");
            context.Response.Write("{id: \"OperatorManage\", text: \"操作员管理\", pid: \"userright\",url:\"/WebManage/service/Operator.aspx?method=SearchOperator\"},");
            context.Response.Write("{id: \"userresource\", text: \"资源管理\", pid: \"userright\",url:\"/WebManage/service/RoleResource.aspx?method=SearchRoleResource\"},");
            context.Response.Write("{id: \"RoleInfoManage\", text: \"角色管理\", pid: \"userright\",url:\"/WebManage/service/RoleInfo.ashx?method=SearchRoleInfo\"},");
            context.Response.Write("{id: \"SysOperLogManage\", text: \"登陆日志管理 \", pid: \"userright\",url:\"/WebManage/service/SysOperLog.aspx?method=SearchSysOperLog\"},");
            // Second root; its subtree has no urls, so those nodes open no page.
            context.Response.Write("{ id: \"right\", text: \"权限管理\"},");
            context.Response.Write("{id: \"base\", text: \"Base\",  pid: \"right\" },");
            context.Response.Write("{id: \"ajax\", text: \"Ajax\", pid: \"base\"},");
            context.Response.Write("{id: \"json\", text: \"JSON\", pid: \"base\"},");
            context.Response.Write("{id: \"date\", text: \"Date\", pid: \"base\"},");
            context.Response.Write("{id: \"forms\", text: \"Forms\", pid: \"right\"},");
            context.Response.Write("{id: \"button\", text: \"Button\", pid: \"forms\"},");
            context.Response.Write("{id: \"listbox\", text: \"ListBox\", pid: \"forms\"},");
            context.Response.Write("{id: \"checkboxlist\", text: \"CheckBoxList\", pid: \"forms\"},");
            context.Response.Write("{id: \"radiolist\", text: \"RadioList\", pid: \"forms\"},");
            // The last entry closes the array with no trailing comma.
            context.Response.Write("{id: \"calendar\", text: \"Calendar\", pid: \"forms\"}]");
        }

        /// <summary>
        /// false makes ASP.NET create a new handler for each request.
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
