/*
 * Answers the no-password payment card-binding notification. When a body is posted, it is
 * URL-decoded as UTF-8 and only logged. Every request then gets the same fixed JSON reply with
 * code 00.
 */
using tordenia.UmsService.Ums;
using tordenia.Util;
using log4net;
using System;
using System.Text;
using System.IO;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 银联总部无感支付车辆登记
    /// 线下绑卡后，银联总部会发送通知。
    /// 项目实施单位收到通知后，主要目的是将 车牌号、投诉电话、场内顾客id 的对应关系登记到手机端数据库。
    /// 登记成功后，手机端才能在账单查询时，显示场内顾客的信息。
    /// </summary>
    public partial class UmsNoPswPayCarRegister : System.Web.UI.Page
    {
        /// <summary>
        /// 银联无密支付用户签约
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Context.Request.InputStream.Length > 0)
            {
                // The using block disposes the request stream after the body is read; the body is
                // not parsed or stored.
                using (Stream stream = Context.Request.InputStream)
                {
                    StreamReader sr = new StreamReader(stream, Encoding.UTF8);
                    string reqstrBody = tordenia.os.Util.HttpHelper.UrlDecode(sr.ReadToEnd(), "UTF-8");
                    Logger.GetRoot().Info(string.Format("接收到银联总部无感支付场内绑卡通知请求：{0}", reqstrBody));
                }
            }
            // Response.End stops the request by throwing ThreadAbortException, which the empty
            // catch swallows so the finished reply is not treated as an error.
            try
            {
                UmsNoPswPayResponseBase r = new UmsNoPswPayResponseBase("00", "成功");
                string result = ObjectFactory.JsonSerializeWithFormat(r);
                Logger.GetRoot().Info(string.Format("在银联总部无感支付场内绑卡通知中应答：{0}", result));
                Context.Response.Write(result);
                Context.Response.End();
            }
            catch (System.Threading.ThreadAbortException) { }
        }
    }
}
