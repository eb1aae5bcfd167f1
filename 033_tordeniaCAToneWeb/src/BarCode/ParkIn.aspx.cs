/*
 * Supplies the values that a scan-to-enter page renders: the park name and entry rules from cached
 * park parameters, the name, type and follow link of the hosting client, and whether the user must
 * follow the account first. OnInit reads the client system from the from parameter, clears the
 * session for WX and ALIPAY, then calls InitPage. ParkID comes from the a parameter, and
 * AreaParams is fetched lazily by that ID and kept for the request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.Util;

namespace tordenia.CATone.Web.BarCode
{
    /// <summary>
    /// 扫码进场
    /// </summary>
    public partial class ParkIn : PageBase
    {
        /// <summary>
        /// Holds AreaParams for one request; while the cache lookup returns null it is fetched
        /// again on each read.
        /// </summary>
        private AreaParamsModel _areaParams = null;

        public override string Mobile
        {
            get
            {
                // Only when the base value is empty is the user fetched from the web service and
                // the mobile written into UserInfo; a failed lookup is logged as a warning and
                // base.Mobile is returned as is.
                if (string.IsNullOrEmpty(base.Mobile))
                {
                    try
                    {
                        // 获取当前用户
                        CAToneUserWebService catoneUserWebService = ObjectFactory.GetWebService<CAToneUserWebService>();
                        ResResult result = catoneUserWebService.GetUser(this.UserInfo.UserID);

                        if (result.Data != null)
                        {
                            this.UserInfo.Mobile = (result.Data as UserModel).Mobile;
                        }
                    }
                    catch (Exception ex)
                    {
                        tordenia.Util.Logger.GetRoot().Warn("无法获取当前用户信息。", ex);
                    }
                }
                return base.Mobile;
            }
        }


        public override int ParkID
        {
            // A non-empty a query value overrides the base park ID; a non-numeric value makes
            // int.Parse throw.
            get { return string.IsNullOrEmpty(Request.QueryString["a"]) ? base.ParkID : int.Parse(Request.QueryString["a"]); }
        }

        #region View Properties

        /// <summary>
        /// 车场名称
        /// </summary>
        public string ParkName
        {
            // Shows the park's AreaNo as its name, or an empty string when no parameters were
            // found.
            get { return this.AreaParams == null ? string.Empty : this.AreaParams.AreaNo; }
        }

        /// <summary>
        /// 当前车场参数
        /// </summary>
        protected AreaParamsModel AreaParams
        {
            get
            {
                if (_areaParams == null)
                {
                    _areaParams = AppUtil.GetAreaFromCache(ParkID);
                }

                return _areaParams;
            }
        }

        /// <summary>
        /// 是否可以无车牌入场,首先在云平台进行配置
        /// </summary>
        protected bool AllowInParkByEmptyLP
        {
            // Each of these flags reads false when the park parameters are missing, so a missing
            // park disables the option.
            get { return this.AreaParams != null && this.AreaParams.AllowInParkByEmptyLP; }
        }

        /// <summary>
        /// 是否可以用输入车牌入场,首先在云平台进行配置
        /// </summary>
        protected bool AllowInParkByInputtingLP
        {
            get { return this.AreaParams != null && this.AreaParams.AllowInParkByInputtingLP; }
        }

        /// <summary>
        /// 无牌入场提示信息
        /// </summary>
        protected string ParkInTip
        {
            get { return this.AreaParams == null ? string.Empty : this.AreaParams.ParkInTip; }
        }

        /// <summary>
        /// 关闭静态码无牌授权全局参数
        /// </summary>
        protected bool CloseAuth4StaticParkInQrcode
        {
            get { return this.AreaParams != null && this.AreaParams.CloseAuth4StaticParkInQrcode; }
        }

        /// <summary>
        /// 本平台应用名称，由配置确定
        /// </summary>
        protected string AppName
        {
            get
            {
                // Each client reads its own config key and falls back to a fixed name when the key
                // is empty; other clients keep the initial value.
                string result = "易泊通";
                switch (ClientSystem)
                {
                    case tordenia.Util.ClientSystem.WX:
                        result = tordenia.Util.Config.Get("wx.mp.AppName");
                        if (string.IsNullOrEmpty(result))
                        {
                            result = "易泊停车";
                        }
                        break;
                    case tordenia.Util.ClientSystem.ALIPAY:
                        result = tordenia.Util.Config.Get("alipay.fuwu.AppName");
                        if (string.IsNullOrEmpty(result))
                        {
                            result = "易泊通";
                        }
                        break;
                    default:
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// 本平台需要关注类型，微信公众号、支付宝生活号
        /// </summary>
        protected string AppType
        {
            get
            {
                string result = "";
                switch (ClientSystem)
                {
                    case tordenia.Util.ClientSystem.WX:
                        result = "微信公众号";
                        break;
                    case tordenia.Util.ClientSystem.ALIPAY:
                        result = "支付宝生活号";
                        break;
                    default:
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// 获取关注的连接地址
        /// </summary>
        protected string SubscribeAddress
        {
            get
            {
                // Clients other than WX and ALIPAY get a no-op script link; those two build a
                // profile link from a config value, or from a fixed value when the key is empty.
                string result = "javascript:void(0);";
                switch (ClientSystem)
                {
                    case tordenia.Util.ClientSystem.WX:
                        string biz = Config.Get("wx.mp.subscribe.address.biz");
                        if (string.IsNullOrEmpty(biz))
                        {
                            biz = "YOUR_WX_BIZ_ID";
                        }
                        result = string.Format("https://mp.weixin.qq.com/mp/profile_ext?action=home&__biz={0}==&scene=110#wechat_redirect", biz);
                        break;
                    case tordenia.Util.ClientSystem.ALIPAY:
                        string uid = Config.Get("alipay.mp.subscribe.address.biz");
                        if (string.IsNullOrEmpty(uid))
                        {
                            uid = "YOUR_ALIPAY_UID";
                        }
                        result = string.Format("https://m.alipay.com/{0}", uid);
                        break;
                    default:
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// 入场前是否需要关注公众号
        /// </summary>
        protected bool NeedSubscribe
        {
            get
            {
                bool result = false;
                try
                {
                    // If AreaParams is null or the user lookup throws, the empty catch leaves the
                    // result false, so a failed check never blocks entry.
                    if (this.AreaParams.NeedSubscribeBeforeParkInByQrcode)
                    {
                        var user = UserUtil.GetUserInfo();
                        // True only when the park requires following and the user has not followed
                        // in the client they came from.
                        if (ClientSystem == tordenia.Util.ClientSystem.WX && !user.WXIsSubscribed)
                        {
                            result = true;
                        }
                        else if (ClientSystem == tordenia.Util.ClientSystem.ALIPAY && !user.AlipayIsSubscribed)
                        {
                            result = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                }

                return result;
            }
        }

        #endregion

        protected bool NoCheckLoginOnPay
        {
            get;
            set;
        }

        protected override void OnInit(EventArgs e)
        {
            try
            {
                // A missing from means STANDALONE. A value that Convert.ToInt16 cannot read
                // throws, is logged with the client IP and URL, and the request is transferred to
                // the error page with code 2.
                this.ClientSystem = string.IsNullOrEmpty(Request.QueryString["from"]) ? ClientSystem.STANDALONE : (ClientSystem)Convert.ToInt16(Request.QueryString["from"]);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}非法请求：{1}", HttpHelper.GetIpAddress(), Request.Url.OriginalString));
                this.Server.Transfer("~/error.aspx?code=2", false);
                return;
            }

            //中转页面的session一定要清空
            if (this.ClientSystem == ClientSystem.ALIPAY || this.ClientSystem == ClientSystem.WX)
            {
                HttpContext.Current.Session.Clear();
            }

            NoCheckLoginOnPay = AppUtil.NoCheckLoginOnPay;

            // The client system and session must be settled before InitPage runs; both of its
            // flags are the inverse of NoCheckLoginOnPay.
            this.InitPage(e, !NoCheckLoginOnPay, !NoCheckLoginOnPay);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The header is hidden when login is skipped on pay or when the app is not
                // STANDALONE.
                if (NoCheckLoginOnPay || AppUtil.ClientSystem != Util.ClientSystem.STANDALONE)
                {
                    this.ucPageHeader.Visible = false;
                }
            }
        }
    }
}
