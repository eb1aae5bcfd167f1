/*
 * Handles the landing page for a scanned code, driven by query-string values: t is the code type,
 * k and a are area fields, and rnd is an optional dynamic code. On first load it sends logged-in
 * users in certain statuses to an error page, then loads the area parameters (from a, or the
 * user's default area), then dispatches on the code type. Several types hand off with
 * Server.Transfer to parking, payment or door pages. Those calls pass a query string rebuilt by
 * GetUrlBaseParams. Other types write plain text or a berth map into divResult, and any unhandled
 * error is logged and its message shown there.
 */
namespace tordenia.CATone.Web.BarCode
{
    using tordenia.CATone.Common;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.CATone.Web.Controls;
    using tordenia.os.Util;
    using tordenia.Util;
    using tordenia.WXServices;
    using System;
    using System.Threading;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using UserStatus = tordenia.Util.WsConstants.UserStatus;
    using Logger = tordenia.Util.Logger;
    using HttpHelper = tordenia.Util.HttpHelper;
    using ResResult = tordenia.CATone.WSModel.ResResult;
    using ObjectFactory = tordenia.Util.ObjectFactory;

    public class BarcodeScanResult : Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TordeniaToolbar ucPageHeader;
        protected HtmlGenericControl divResult;

        /// <summary>
        /// Set only in the ParkOutWithDynamic branch; for every other code type it keeps its
        /// default of false.
        /// </summary>
        protected bool IsValidDynamicCode { get; set; }

        /// <summary>
        /// Stays null unless the ParkOutWithDynamic branch fills it from ScanQRCodeUrl or from
        /// GetWxMiniAppUrl.
        /// </summary>
        protected string RedirectUrl { get; set; }

        /// <summary>
        /// Can be null when the cache holds no entry for the area; the ParkIn and
        /// ParkOutWithDynamic branches check for this before using it.
        /// </summary>
        protected AreaParamsModel AreaParams { get; set; }

        protected bool OnlyWxPay
        {
            get { return AppUtil.OnlyWxPay; }
        }

        /// <summary>
        /// Copied from AppUtil only on the first request, so on a postback it holds its default of
        /// false.
        /// </summary>
        protected bool NoCheckLoginOnPay { get; set; }

        /// <summary>
        /// Null when there is no current user; GetWxMiniAppUrl checks for null and a positive
        /// UserID before using it.
        /// </summary>
        protected UserModel LoginUser { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.NoCheckLoginOnPay = AppUtil.NoCheckLoginOnPay;

                // The toolbar header is shown only to PC clients.
                if (AppUtil.ClientSystem != ClientSystem.PC)
                {
                    this.ucPageHeader.Visible = false;
                }
                LoginUser = UserUtil.GetUserInfo();
                // A logged-in user (UserID above zero) whose status is IDLE, PARKED or COUPON is
                // transferred to error code 2. Server.Transfer ends the current request, so the
                // rest of this method does not run for them.
                if (LoginUser != null && LoginUser.UserID>0 && (
                    LoginUser.Status == (int)UserStatus.IDLE
                    || LoginUser.Status == (int)UserStatus.PARKED
                    || LoginUser.Status == (int)UserStatus.COUPON))
                {
                    this.Server.Transfer("~/error.aspx?code=2", false);
                }
                // This must run before InitScanResult, because the ParkIn and ParkOutWithDynamic
                // branches read AreaParams. A non-numeric a makes int.Parse throw here, outside
                // InitScanResult's try, so the exception leaves Page_Load.
                this.AreaParams = this.GetAreaParams();
                this.InitScanResult();
            }
        }

        /// <summary>
        /// from, k, a and t are always written, URL-encoded; a missing value gives an empty
        /// parameter, as in "k=&amp;". rnd, nt, nid, lp and dj are appended only when they are
        /// non-empty. thirdparty=true is appended when WXPayUtil.IsThirdParty, placed before dj.
        /// For example, k=A1, a=3, t=5 and rnd=xy produce
        /// "from=&lt;n&gt;&amp;k=A1&amp;a=3&amp;t=5&amp;rnd=xy". Every caller here passes
        /// ClientSystem.PC.
        /// </summary>
        protected string GetUrlBaseParams(ClientSystem clientSystem)
        {
            string str = "from=" + (int)clientSystem + "&k=" + Server.UrlEncode(Request.QueryString["k"]) + "&a=" + Server.UrlEncode(Request.QueryString["a"]) + "&t=" + Server.UrlEncode(Request.QueryString["t"]);
            string rnd = Server.UrlEncode(Request.QueryString["rnd"]);
            string nt = Server.UrlEncode(Request.QueryString["nt"]);
            string nfcid = Server.UrlEncode(Request.QueryString["nid"]);
            string lp = Server.UrlEncode(Request.QueryString["lp"]);
            string dj = Server.UrlEncode(Request.QueryString["dj"]);
            if (!string.IsNullOrEmpty(rnd))
            {
                str = str + "&rnd=" + rnd;
            }
            if (!string.IsNullOrEmpty(nt))
            {
                str = str + "&nt=" + nt;
            }
            if (!string.IsNullOrEmpty(nfcid))
            {
                str = str + "&nid=" + nfcid;
            }
            if (!string.IsNullOrEmpty(lp))
            {
                str = str + "&lp=" + lp;
            }
            if (WXPayUtil.IsThirdParty)
            {
                str += "&thirdparty=true";
            }
            if (!string.IsNullOrEmpty(dj))
            {
                str = str + "&dj=" + dj;
            }
            return str;
        }

        private void InitScanResult()
        {
            // Server.Transfer ends the request by raising ThreadAbortException; the empty catch
            // for that type keeps successful transfers from falling into the general catch and
            // being logged as errors.
            try
            {
                // int.Parse throws when t is missing or not a number; the general catch below then
                // shows the exception message in divResult.
                QRCodeType qrcodeType = (QRCodeType)(int.Parse(Request.QueryString["t"]));
                string areaNoString = Request.QueryString["k"];
                string areaIDString = Request.QueryString["a"];
                string rnd = Request.QueryString["rnd"];
                switch (qrcodeType)
                {
                    case QRCodeType.Plain:
                        // InnerText HTML-encodes k, so the raw scanned value is shown as text.
                        this.divResult.InnerText = Request.QueryString["k"];
                        break;

                    // Url, ParkOut, ParkPayment, DanOu, ChargeForServiceRequest, BerthDescription
                    // and unknown types take no action here, and the page renders unchanged.
                    case QRCodeType.Url:
                        break;

                    case QRCodeType.ParkOut:
                        break;

                    case QRCodeType.ParkPayment:
                        break;

                    case QRCodeType.ParkIn:
                        // The checks run in this order: a missing area, then a disabled static
                        // code scanned without rnd, and only then the transfer. The transfer
                        // happens only when the login check on pay is off; otherwise the page
                        // renders as it is.
                        if (this.AreaParams == null)
                        {
                            this.Server.Transfer("~/error.aspx?msg=场区已不存在", false);
                        }
                        else if (this.AreaParams.DisableStaticParkInQrcode && string.IsNullOrEmpty(rnd))
                        {
                            this.Server.Transfer("~/error.aspx?msg=已停用静态入场二维码", false);
                        }
                        else if (AppUtil.NoCheckLoginOnPay)
                        {
                            this.Server.Transfer("~/BarCode/ParkIn.aspx?" + this.GetUrlBaseParams(ClientSystem.PC) , false);
                        }
                        break;                    

                    case QRCodeType.DanOu:                        
                        break;
                    
                    case QRCodeType.Wechat:
                        // A Wechat code is forwarded to ParkPay only when payment is not
                        // third-party and the login check on pay is off.
                        if (!WXPayUtil.IsThirdParty)
                        {
                            if (AppUtil.NoCheckLoginOnPay)
                            {
                                this.Server.Transfer("~/Park/ParkPay.aspx?" + this.GetUrlBaseParams(ClientSystem.PC), false);
                            }
                        }
                        break;

                    case QRCodeType.ParkOutWithDynamic:
                        // Uses the same missing-area and static-code checks as ParkIn, but against
                        // the exit flag DisableStaticParkOutQrcode.
                        if (this.AreaParams == null)
                        {
                            this.Server.Transfer("~/error.aspx?msg=场区已不存在", false);
                        }
                        else if (this.AreaParams.DisableStaticParkOutQrcode && string.IsNullOrEmpty(rnd))
                        {
                            this.Server.Transfer("~/error.aspx?msg=已停用静态出场二维码", false);
                        }
                        else
                        {
                            // RedirectUrlBeforeCalcParkInfo takes priority over the mini-program
                            // URL. When neither applies, RedirectUrl stays null.
                            if (this.AreaParams != null && AreaParams.RedirectUrlBeforeCalcParkInfo)
                            {
                                this.RedirectUrl = this.AreaParams.ScanQRCodeUrl;
                            }
                            else if (!string.IsNullOrEmpty(AreaParams.WxAppletsUrl))
                            {
                                this.RedirectUrl = this.GetWxMiniAppUrl();
                                Logger.GetRoot().Debug(string.Format("扫码出场跳转微信小程序URL: {0}。", RedirectUrl));
                            }
                            // Returns true when no rnd is present. An unknown or expired code
                            // throws, and the outer catch handles it, so the transfers below are
                            // skipped.
                            this.IsValidDynamicCode = this.ValidateDynamicCode();
                            // The transfer happens only when the login check on pay is off and the
                            // area has no mini-program URL. Otherwise the page renders with
                            // RedirectUrl and IsValidDynamicCode set.
                            if (AppUtil.NoCheckLoginOnPay
                                && string.IsNullOrEmpty(AreaParams.WxAppletsUrl))
                            {
                                if (!IsValidDynamicCode)
                                {
                                    this.Server.Transfer("~/error.aspx?msg=二维码已过期", false);
                                }
                                else
                                {
                                    this.Server.Transfer("~/Park/ParkPay.aspx?" + this.GetUrlBaseParams(ClientSystem.PC), false);
                                }
                            }
                        }
                        break;

                    case QRCodeType.ChargeForServiceRequest:
                        break;

                    case QRCodeType.BerthDescription:
                        break;

                    case QRCodeType.BerthMap:
                        // The container's class is removed before the map markup is written into
                        // it.
                        this.divResult.Attributes.Remove("class");
                        // a must be numeric here; int.Parse throws otherwise, and a map missing
                        // from ShowNavMap also throws, both into the catch below.
                        this.ShowNavMap(int.Parse(areaIDString), areaNoString);
                        break;

                    case QRCodeType.ParkPaymentNoLogin:
                        // Forwarded to ParkPay only when the login check on pay is off; otherwise
                        // the page renders unchanged.
                        if (AppUtil.NoCheckLoginOnPay)
                        {
                            this.Server.Transfer("~/Park/ParkPay.aspx?" + this.GetUrlBaseParams(ClientSystem.PC), false);
                        }
                        break;

                    case QRCodeType.DoorOpenRequest:
                        // Forwarded to the door-open page under the same condition as
                        // ParkPaymentNoLogin.
                        if (AppUtil.NoCheckLoginOnPay)
                        {
                            this.Server.Transfer("~/Room/DoorOpen.aspx?" + this.GetUrlBaseParams(ClientSystem.PC), false);
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                // The full original request URL is logged so the exact scanned parameters can be
                // recovered, while the user sees only ex.Message.
                Logger.GetRoot().Error(string.Format("解析扫描结果【{0}】时出现错误。", Request.Url.OriginalString), ex);
                this.divResult.InnerText = ex.Message;
            }
        }

        /// <summary>
        /// A carno parameter is added only when the area asks for the plate
        /// (WxAppletsUrlWithPlate), a user is logged in, and that user has a default plate. In
        /// every other case the bare WxAppletsUrl is returned. For example, with plate P1,
        /// HttpHelper.AddUrlParam adds carno=P1 to the URL.
        /// </summary>
        private string GetWxMiniAppUrl()
        {
            string url = null;
            if (this.AreaParams.WxAppletsUrlWithPlate && LoginUser != null && LoginUser.UserID > 0)
            {
                string carNo = UserUtil.GetDefaultLicensePlate();
                if (string.IsNullOrEmpty(carNo))
                {
                    url = this.AreaParams.WxAppletsUrl;
                }
                else
                {
                    url = HttpHelper.AddUrlParam(this.AreaParams.WxAppletsUrl, "carno", carNo);
                }
            }
            else
            {
                url = this.AreaParams.WxAppletsUrl;
            }
            return url;
        }

        /// <summary>
        /// Needs a default licence plate and throws a user-facing message without one. A service
        /// exception is logged and rethrown as a generic message naming the plate. A non-OK result
        /// throws the service's ErrMsg, and only success writes the confirmation text into
        /// divResult.
        /// </summary>
        private void ReportBerthStatus(int areaID, string parkLotNo)
        {
            ResResult result = null;
            string carNo = UserUtil.GetDefaultLicensePlate();
            if (string.IsNullOrEmpty(carNo))
            {
                throw new Exception("请先绑定您的默认车牌");
            }
            try
            {
                CAToneBerthWebService svc = ObjectFactory.GetWebService<CAToneBerthWebService>();
                result = svc.ReportBerthStatus(areaID, parkLotNo, carNo, DateTime.Now);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上报车【{0}】的车位状态时出现错误", carNo), ex);
                throw new Exception(string.Format("上报车【{0}】的车位状态时出现错误", carNo));
            }

            if (result.ErrCode != ErrorCode.OK)
            {
                throw new Exception(result.ErrMsg);
            }
            else
            {
                this.divResult.InnerText = "车位上报成功";
            }
        }

        /// <summary>
        /// Looks up the map for this area and number and throws when none exists. It writes the
        /// image, resolved under ~/images/Map/ at the map's stored width and height, together with
        /// the zoom-in, scale and zoom-out controls.
        /// </summary>
        private void ShowNavMap(int areaID, string no)
        {
            BerthMapInfo map = AppUtil.GetBerthMapInfo(areaID, no);
            if (map == null)
            {
                throw new Exception("地图不存在");
            }
            string imgUrlPath = this.Page.ResolveUrl("~/images/Map/" + map.MapPath);
            this.divResult.InnerHtml = string.Format(@"
                <div class='map-img-container'>
                    <img src='{0}' alt='导航地图' width='{1}' height='{2}'/>
                </div>
                <div class='map-button-container am-btn-group-stacked'>
                    <button type='button' class='am-btn am-btn-default map-scale-big'>+</button>
                    <input type='text' class='map-scale-val'/>
                    <button type='button' class='am-btn am-btn-default map-scale-small'>-</button>
                </div>", imgUrlPath, map.MapWidth, map.MapHeight);
        }

        /// <summary>
        /// A missing rnd counts as valid. Otherwise the code is fetched from DynamicCodeWebService;
        /// a non-OK result, a missing record, or an ExpireDate before the local DateTime.Now
        /// throws. So the method either returns true or throws.
        /// </summary>
        private bool ValidateDynamicCode()
        {
            if (string.IsNullOrEmpty(Request.QueryString["rnd"]))
            {
                return true;
            }
            bool valid = false;
            DynamicCodeWebService webSvc = ObjectFactory.GetWebService<DynamicCodeWebService>();
            ResResult result = webSvc.GetDynamicCode(Request.QueryString["rnd"]);
            if (result.ErrCode == ErrorCode.OK)
            {
                DynamicCodeModel dynamicCode = result.Data as DynamicCodeModel;
                if (dynamicCode == null || dynamicCode.ExpireDate < DateTime.Now)
                {
                    throw new Exception("二维码不存在或已过期");
                }
                else
                {
                    valid = true;
                }
            }
            else
            {
                throw new Exception(result.ErrMsg);
            }
            return valid;
        }

        /// <summary>
        /// With no a in the query string, the current user's default area is used. Either way the
        /// result comes from the AppUtil cache and may be null.
        /// </summary>
        private AreaParamsModel GetAreaParams()
        {
            if (string.IsNullOrEmpty(Request.QueryString["a"]))
            {
                return AppUtil.GetAreaFromCache(UserUtil.GetDefaultAreaID());
            }
            return AppUtil.GetAreaFromCache(int.Parse(Request.QueryString["a"]));
        }
    }
}
