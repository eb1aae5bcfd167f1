/*
 * Renders a JSON array file under the application folder as an HTML table. The file query value is
 * combined with the base directory and must resolve inside it and exist; otherwise the page stays
 * empty. The type defaults to json, which is the only type handled, and any error is logged with
 * its message written into the form.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;
using System.Text;

using tordenia.Util;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace tordenia.CATone.Web.Data
{
    public partial class ShowData : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            /*显示指定数据,参数：?file=*/

            string file = Request.QueryString["file"];
            string type = Request.QueryString["type"];//text,html,json,xml

            if (string.IsNullOrEmpty(file))
            {
                return;
            }
            var baseDirectory = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            // GetFullPath resolves .. segments, so a value such as ../x resolves outside the base
            // directory and fails the prefix check below.
            var filePath = Path.GetFullPath(Path.Combine(baseDirectory, file));

            if (!filePath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase) || !File.Exists(filePath))
            {
                return;
            }

            if (string.IsNullOrEmpty(type))
            {
                type = "json";
            }

            try
            {
                switch (type)
                {
                    case "json":
                        ShowJsonData(filePath);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("显示数据时出现错误：{0}", filePath), ex);
                form1.InnerText = ex.Message;
            }

        }

        private void ShowJsonData(string file)
        {
            string content = File.ReadAllText(file, Encoding.UTF8);
            if (string.IsNullOrEmpty(content))
            {
                form1.InnerText = "数据为空";
                return;
            }

            // A parse error, or an element that is not an object in the loops below, throws and is
            // caught by Page_Load.
            JArray jsonArray = JArray.Parse(File.ReadAllText(file, Encoding.UTF8));

            if (jsonArray == null || jsonArray.Count == 0)
            {
                form1.InnerText = "数据为空";
                return;
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("<tr>");
            // Headers come from the first object only, so the columns line up when every object
            // has the same keys in the same order.
            foreach (KeyValuePair<string, JToken> item in (jsonArray[0] as JObject))
            {
                sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(item.Key));
            }
            sb.Append("</tr>");

            foreach (JObject jo in jsonArray)
            {
                sb.Append("<tr>");
                foreach (KeyValuePair<string, JToken> item in jo)
                {
                    // Keys and values are HTML-encoded before they go into the markup.
                    sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(Convert.ToString(item.Value)));
                }
                sb.Append("</tr>");
            }


            form1.InnerHtml = string.Format("<table style='min-width:50%;'>{0}</table>", sb.ToString());

        }
    }
}
