/*
 * Answers the parking system status query. Any request body is read as UTF-8, URL-decoded and
 * logged, and nothing else. The reply is always a formatted JSON UmsParkingResponse with code 0
 * and message 成功.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

using tordenia.Util;
using tordenia.os.Util;
using HttpHelper = tordenia.Util.HttpHelper;
using Logger = tordenia.Util.Logger;
using ObjectFactory = tordenia.Util.ObjectFactory;
using tordenia.UmsService.UmsParking;
using System.Text;

namespace tordenia.CATone.Web.Ums
{
    public partial class UmsParkingHealth : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                #region 从请求中取得查询停车场系统状态接口数据

                // The body only feeds the log, so an empty body is skipped and the same reply is
                // sent.
                if (Context.Request.InputStream.Length > 0)
                {
                    using (Stream inputStream = Context.Request.InputStream)
                    {
                        StreamReader streamReader = new StreamReader(inputStream, Encoding.UTF8);
                        string rawRequestContent = HttpHelper.UrlDecode(streamReader.ReadToEnd(), "UTF-8");

                        Logger.GetRoot().Info(string.Format("接收到银联智慧通行查询停车场系统状态请求：{0}", rawRequestContent));
                     }
                }

                #endregion

                UmsParkingResponse response = new UmsParkingResponse(0,"成功");
                string responseJson = ObjectFactory.JsonSerializeWithFormat(response);
                Logger.GetRoot().Info(string.Format("在银联智慧通行查询停车场系统状态中应答：{0}", responseJson));
                Context.Response.Write(responseJson);
                // Response.End aborts the thread with ThreadAbortException; the empty catch below
                // keeps that normal ending out of the error log.
                Context.Response.End();
            }
            catch (System.Threading.ThreadAbortException) { }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("接收到银联智慧通行查询停车场系统状态请求时出现错误：", ex);
            }
        }
    }
}
