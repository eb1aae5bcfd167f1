/*
 * Works out the license plate shown on a find-car result page and, on first load, hides the header
 * outside STANDALONE; the park can be set by the a query value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;

namespace tordenia.CATone.Web.BarCode
{
    public partial class SelfFindCarScanResult : PageBase
    {
        private AreaParamsModel _areaParams = null;

        public override int ParkID
        {
            // A non-empty a overrides the base park ID; a non-numeric value makes int.Parse throw.
            get { return string.IsNullOrEmpty(Request.QueryString["a"]) ? base.ParkID : int.Parse(Request.QueryString["a"]); }
        }

        protected string LicensePlate
        {
            get;
            set;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (AppUtil.ClientSystem != tordenia.Util.ClientSystem.STANDALONE)
                {
                    this.ucPageHeader.Visible = false;
                }
                GetLicensePlate();
            }
        }

        /// <summary>
        /// 获取车牌
        /// </summary>
        private void GetLicensePlate()
        {
            // Three sources are tried in order: the lp query value, the user's default plate, then
            // the default history plate; each later source runs only while the plate is still
            // empty.
            this.LicensePlate = Request.QueryString["lp"];

            if (string.IsNullOrEmpty(this.LicensePlate))
            {
                try
                {
                    this.LicensePlate = UserUtil.GetDefaultLicensePlate();
                }
                catch (Exception ex)
                {
                    // A lookup failure is logged and the next source is tried, so the plate may
                    // end up null or empty.
                    tordenia.Util.Logger.GetRoot().Error("获取常用车牌失败。", ex);
                }
            }

            if (string.IsNullOrEmpty(this.LicensePlate))
            {
                try
                {
                    this.LicensePlate = UserUtil.GetDefaultHistoryLP();
                }
                catch (Exception ex)
                {
                    tordenia.Util.Logger.GetRoot().Error("获取常用历史车牌失败。", ex);
                }
            }
        }
    }
}
