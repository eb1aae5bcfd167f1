/*
 * Serves JSON requests on an ASP.NET page. On first load it reads the request body and parses it
 * into a ReqJsonPacket. It checks the packet's signature against the configured key, then uses
 * reflection to invoke the public instance method named by the method query parameter. Subclasses
 * supply those methods, each taking the packet and the request URL and returning a ResResult. Any
 * failure becomes a client-error result, and the result is written as JSON or, when rType is d, as
 * a file download.
 */
using System;
using System.Web;
using tordenia.os.Util.CaCenter;
using tordenia.Util;
using Newtonsoft.Json.Linq;
using System.IO;
using tordenia.CATone.WSModel;
using log4net;
using System.Reflection;
namespace tordenia.CATone.Common
{
    public class JsonPageHandler:System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback nothing is handled or written.
            if (!IsPostBack)
            {
                Handle(this.Context);

            }

        }

        public void Handle(HttpContext context)
        {
            ResResult objResult = null;

            //获取指令名
            string cmd = context.Request.QueryString["method"];
            string rType = context.Request.QueryString["rType"];

            Type type = this.GetType();

            try
            {
                //获取请求内容
                string str = HttpHelper.GetRequestString(context.Request).Trim();
                Logger.GetRoot().Debug("Request data: \r\n" + str);
                JObject obj = null;
                // An empty body becomes an empty JObject rather than a parse error, so packet
                // creation and signature verification still run.
                if (string.IsNullOrEmpty(str))
                {
                    obj = new JObject();
                }
                else
                {
                    obj = JObject.Parse(str);
                }

                ReqJsonPacket reqJsonPacket = ReqJsonPacket.Create(obj);
                bool bret = reqJsonPacket.Verify(Config.Get("app.pk"));
                // A failed signature check throws before any method lookup takes place.
                if (!bret) throw new Exception("请求包签名错误");

                //获取请求服务
                MethodInfo method = type.GetMethod(cmd, BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(ReqJsonPacket), typeof(string) }, null);
                // The lookup needs the exact (ReqJsonPacket, string) parameter list. A match is
                // also dropped unless it is declared on JsonPageHandler or a subclass and returns
                // ResResult, so other public methods are not reachable this way. A missing method
                // parameter makes GetMethod throw, which the catch below reports.
                if (method != null && (!typeof(JsonPageHandler).IsAssignableFrom(method.DeclaringType) || !typeof(ResResult).IsAssignableFrom(method.ReturnType)))
                {
                    method = null;
                }
                if (method==null) throw  new Exception("method is null");
                //执行请求服务
                objResult = method.Invoke(this, new object[] { reqJsonPacket, context.Request.Url.OriginalString }) as ResResult;
            }

            catch (Exception ex)
            {
                // Every exception ends up here as a ClientError result carrying the exception's
                // message. Exceptions thrown inside the invoked method arrive wrapped by
                // reflection, so the message is the wrapper's.
                objResult = new ResResult(ErrorCode.ClientError, ex.Message);
                Logger.GetRoot().Error(string.Format("处理请求【{0}】失败", cmd), ex);
            }

            //返回处理结果给请求者
            string response;
            // In download mode, a successful result's ErrMsg is treated as the path of the file to
            // send, and the attachment takes that file's name.
            if (!string.IsNullOrEmpty(rType) && rType == "d")
            {
                //文件下载方式
                if (objResult.ErrCode == 0)
                {
                    FileInfo fileInfo = new FileInfo(objResult.ErrMsg);
                    context.Response.ContentType = "application/x-zip-compressed";
                    context.Response.AddHeader("Content-Disposition", "attachment;filename=" + fileInfo.Name);
                    context.Response.TransmitFile(objResult.ErrMsg);
                }
                else
                {
                    //发送失败,则列出错误
                    context.Response.ContentType = "application/octet-stream";
                    // On failure the JSON result is still sent, but as an attachment named
                    // error.txt.
                    context.Response.AddHeader("Content-Disposition", "attachment; filename=error.txt");
                    response = ObjectFactory.JsonSerializeWithFormat<ResResult>(objResult);
                    context.Response.Write(response);
                }
            }
            else
            { //正常返回方式
                response = ObjectFactory.JsonSerializeWithFormat<ResResult>(objResult);
                context.Response.Write(response);
            }
        }
        /// <summary>
        /// Returns a signed sample packet as JSON text, built from fixed values and a fixed key, in
        /// the shape that Handle parses.
        /// </summary>
        public string GetTestData()
        {
            string strPrivateKey = "UUUUUUU";
            ReqJsonPacket rn = new ReqJsonPacket();
            rn.From = "UT";
            rn.BranchNo = "1001";
            JObject deviceData = new JObject();
            deviceData["deviceSN"] = "1";

            deviceData["deviceToken"] = "DEVICE_TOKEN_PLACEHOLDER";
            rn.Nonce = "84";
            rn.Timestamp = "2016-09-13 11:06:11";
            rn.Data = deviceData;

            rn.Signs(strPrivateKey);
            string s = rn.ToJObject().ToString();
            return s;

        }

    }
}
