/*
 * Prepares the password-free payment opening page. The park comes from the "a" query value or the
 * base default, and its parameters are read from the cache on first use. On the first request the
 * page hides the header outside a plain browser and reports an unknown area. It shows the area
 * chooser only when more than one area is configured.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.Util;

namespace tordenia.CATone.Web.Park
{
    /// <summary>
    /// 免密支付开通页面
    /// </summary>
    public partial class NoPswPayOpen : PageBase
    {
        /// <summary>
        /// 车场ID
        /// </summary>
        public override int ParkID
        {
            get
            {
                // When "a" is present it replaces the base park ID, e.g. "?a=12" gives 12.
                return string.IsNullOrEmpty(Request.QueryString["a"]) ? base.ParkID : int.Parse(Request.QueryString["a"]);
            }
        }

        private AreaParamsModel _areaParams = null;
        /// <summary>
        /// 车场参数
        /// </summary>
        protected AreaParamsModel AreaParams
        {
            get
            {
                // A null cache result is not remembered, so a missing area is looked up again on
                // each read.
                if (_areaParams == null)
                {
                    _areaParams = AppUtil.GetAreaFromCache(ParkID);
                }
                return _areaParams;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (AppUtil.ClientSystem != ClientSystem.Browser)
                {
                    // 非浏览器中不显示页面头部
                    ucPageHeader.Visible = false;
                }

                if (AreaParams == null)
                {
                    tordenia.Util.ClientScript.ShowMessage("无效的分区");
                    // Stops before the area-selector decision when the area is unknown.
                    return;
                }

                if (AppUtil.GetAreaParamsCount() > 1)
                {
                    // 支持停车的分区数大于1个时允许用户选择分区
                    divAreaSelector.Visible = true;
                }
                else
                {
                    // 只有一个分区时不显示分区选择
                    divAreaSelector.Visible = false;
                }
            }
        }
    }
}
