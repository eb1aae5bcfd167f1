/*
 * Page code for a WeChat red-envelope QR code page. It does nothing on load and exposes only the
 * order number from the query string and a flag that requires WeChat Pay.
 */
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace tordenia.CATone.Web.BarCode
{
    /// <summary>
    /// 微信红包二维码
    /// </summary>
    public class WxRedEnvelopeQR : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 获取url中会用到的参数
        /// </summary>
        /// <param name="clientSystem"></param>
        /// <returns></returns>
        protected string GetUrlBaseParams(ClientSystem clientSystem)
        {
            // The clientSystem argument is not used; the result is the raw "orderNo" query value,
            // or null when that value is absent.
            string orderNo = Request.QueryString["orderNo"];
            return orderNo;
        }

        /// <summary>
        /// 是否必须是微信支付
        /// </summary>
        protected bool OnlyWxPay
        {
            get
            {
                // Fixed at true for every request.
                return true;
            }
        }
    }
}
