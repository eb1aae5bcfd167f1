/*
 * Backs the payment page for a parking area's dodging toll. It resolves the area from the areaID
 * query value or the user's default, and loads that area's cached parameters on first access. It
 * exposes the order number and the area name from the query and those parameters. Page_Load only
 * hides the header for WeChat and Alipay clients.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Web.Controls;
using tordenia.Util;

using System.Web.Services.Description;
using System.Web.UI;

namespace tordenia.CATone.Web.Park
{
    /// <summary>
    ///停车场避让车费支付
    /// </summary>
    public partial class ParkDodgingTollPay : PageBase
    {
        /// <summary>
        /// Gets current ParkID
        /// </summary>
        public override int ParkID
        {
            get
            {
                // A present areaID must be numeric: int.Parse throws on other text instead of
                // falling back to the default area.
                if (!string.IsNullOrEmpty(Request.QueryString["areaID"]))
                {
                    return int.Parse(Request.QueryString["areaID"]);
                }
                else
                {
                    return UserUtil.GetDefaultAreaID();
                }
            }
        }

        /// <summary>
        /// Order no
        /// </summary>
        protected string OrderNo
        {
            get
            {
                return Request.QueryString["orderNo"];
            }
        }

        private AreaParamsModel _areaParams = null;

        /// <summary>
        /// Gets area params
        /// </summary>
        protected AreaParamsModel AreaParams
        {
            get
            {
                // The parameters are loaded at most once per page instance, and later reads reuse
                // the cached model. A null lookup result is looked up again on the next read.
                if (_areaParams == null)
                {
                    _areaParams = AppUtil.GetAreaFromCache(this.ParkID);
                }
                return _areaParams;
            }
        }

        protected string LicensePlate
        {
            get
            {
                return Request.QueryString["orderNo"];
            }
        }

        protected string AreaName
        {
            get
            {
                // Any failure, including a null AreaParams, yields an empty name rather than an
                // exception.
                try
                {
                    return string.IsNullOrWhiteSpace(AreaParams.AreaNo) ? "" : AreaParams.AreaNo;
                }
                catch
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnInit(EventArgs e)
        {
        }

        /// <summary>
        /// 页面载入事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (ClientSystem == ClientSystem.WeChat || ClientSystem == ClientSystem.Alipay)
            {
                ucPageHeader.Visible = false;
            }
        }
    }
}
