/*
 * Backs a page reached by scanning a code. On first load it hides the page header inside the WX or
 * ALIPAY clients, or whenever the app is not STANDALONE, and loads the park parameters named by
 * the query string. Helpers expose a base query string for links and the pay restriction.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Web.BarCode
{
    /// <summary>
    /// 扫二维码直接进入
    /// </summary>
    public partial class CarFindByQrcode : PageBase
    {
        #region property

        protected bool IsValidDynamicCode { get; set; }

        /// <summary>
        /// 重定向地址
        /// </summary>
        protected string RedirectUrl { get; set; }

        protected AreaParamsModel AreaParams { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (this.ClientSystem == tordenia.Util.ClientSystem.WX || this.ClientSystem == tordenia.Util.ClientSystem.ALIPAY)
                {
                    this.ucPageHeader.Visible = false;
                }

                if (AppUtil.ClientSystem != tordenia.Util.ClientSystem.STANDALONE)
                {
                    this.ucPageHeader.Visible = false;
                }

                // Set only on the first request, so on postbacks AreaParams stays null.
                this.AreaParams = this.GetAreaParams();
            }
        }

        protected string GetUrlBaseParams(tordenia.Util.ClientSystem clientSystem)
        {
            // A missing a or t becomes an empty value, and a missing k also formats as empty; for
            // example, k=7 alone gives from=<client number>&k=7&a=&t=.
            return string.Format("from={0}&k={1}&a={2}&t={3}", (int)clientSystem, Request.QueryString["k"], (Request.QueryString["a"] ?? ""), (Request.QueryString["t"] ?? ""));
        }

        #region 获取车场参数

        /// <summary>
        /// 获取车场参数
        /// </summary>
        /// <returns></returns>
        private AreaParamsModel GetAreaParams()
        {
            // Without a, the user's default area is used; a non-numeric a makes int.Parse throw.
            if (string.IsNullOrEmpty(Request.QueryString["a"]))
            {
                return AppUtil.GetAreaFromCache(UserUtil.GetDefaultAreaID());
            }
            else
            {
                return AppUtil.GetAreaFromCache(int.Parse(Request.QueryString["a"]));
            }
        }
        #endregion

        /// <summary>
        /// 是否只允许微信支付
        /// </summary>
        protected bool OnlyWxPay
        {
            get { return AppUtil.OnlyWxPay; }
        }

        #endregion
    }
}
