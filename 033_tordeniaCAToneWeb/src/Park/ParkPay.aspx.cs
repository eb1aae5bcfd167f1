/*
 * Builds the parking-payment page: on every request it works out the license plate and reads the
 * QR code type from the "t" query value. From these it decides whether the user must first enter a
 * plate (Step 1) or can go on to payment (Step 2). The plate comes from the query or third-party
 * state, then from the user's default or history plate. For pay or scan-out codes it may be
 * replaced by the plate of an entry record found in the cloud. Pay codes can send a scan notice
 * and redirect to the area's own payment link, while area parameters and ads are loaded on first
 * use and kept for the page instance.
 */
using System;
using tordenia.CATone.Common;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;

namespace tordenia.CATone.Web.Park
{
    /// <summary>
    /// 停车缴费页面
    /// </summary>
    public partial class ParkPay : PageBase
    {
        /// <summary>
        /// 页面类型，由二维码类型得出
        /// </summary>
        public int PageType
        {
            get
            {
                // Example: a Pay code gives 2, ScanOut gives 1, General gives 3, and None or any
                // other type falls through to 0.
                int returnValue = 0;
                switch (QRCodeType)
                {
                    case QRCodeType.General:
                        returnValue = 3;
                        break;
                    case QRCodeType.Pay:
                        returnValue = 2;
                        break;
                    case QRCodeType.ScanOut:
                        returnValue = 1;
                        break;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// 车场ID
        /// </summary>
        public override int ParkID
        {
            get
            {
                // The query value "a" wins; without it the user's default area is used.
                if (!string.IsNullOrEmpty(Request.QueryString["a"]))
                {
                    return int.Parse(Request.QueryString["a"]);
                }
                else
                {
                    return UserUtil.GetDefaultAreaID();
                }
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

        private ResultData[] _adInfoList = null;
        /// <summary>
        /// 获取当前车场的广告
        /// </summary>
        protected ResultData[] AdInfoList
        {
            get
            {
                // Once set, even to an empty array, the list is returned without calling the ad
                // service again.
                if (_adInfoList != null)
                {
                    return _adInfoList;
                }

                try
                {
                    // Requests the first page of ads for the current area at the listed positions,
                    // passing the client's user agent and address.
                    AdConfigModel model = new AdConfigModel();
                    model.AreaID = AreaParams.AreaID;
                    model.Page = 1;
                    model.UserAgent = Request.UserAgent;
                    model.ClientIP = Request.UserHostAddress;
                    model.Positions = "1,2,3";

                    CAToneAdWebService ws = ObjectFactory.GetWebService<CAToneAdWebService>();
                    ResResult result = ws.GetAdInfoList(model);
                    // A null or empty list leaves _adInfoList null, so the fallback below replaces
                    // it.
                    if (result.List != null && result.List.Length > 0)
                    {
                        _adInfoList = result.List;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged, and the caller then receives an empty list.
                    Logger.GetRoot().Error("获取当前广告信息时出现错误：", ex);
                }

                if (_adInfoList == null)
                {
                    // 确保不会反复获取
                    _adInfoList = new ResultData[0];
                }
                return _adInfoList;
            }
        }


        /// <summary>
        /// 二维码类型
        /// </summary>
        protected QRCodeType QRCodeType { get; set; }

        /// <summary>
        /// 当前步骤
        /// </summary>
        protected int Step { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        protected string LicensePlate { get; set; }

        /// <summary>
        /// 是否允许无车牌进场。
        /// </summary>
        protected bool AllowInParkByEmptyLP
        {
            get
            {
                // This flag and the three after it are false when the area is unknown, so a
                // missing area behaves as if the option were off.
                return AreaParams != null && AreaParams.AllowInParkByEmptyLP;
            }
        }

        /// <summary>
        /// 扫描出场二维码时不查找云端入场记录。
        /// </summary>
        protected bool NoFindCloudInDataOnScanOutQrcode
        {
            get
            {
                return AreaParams != null && AreaParams.NoFindCloudInDataOnScanOutQrcode;
            }
        }

        /// <summary>
        /// 扫描出场二维码时需要输入车牌。
        /// </summary>
        protected bool NeedInputLpOnScanOutQrcode
        {
            get
            {
                return AreaParams != null && AreaParams.NeedInputLpOnScanOutQrcode;
            }
        }

        /// <summary>
        /// 出场前扫码禁止手动填写车牌。
        /// </summary>
        protected bool DisableInputLpOnScanOutQrcode
        {
            get
            {
                return AreaParams != null && AreaParams.DisableInputLpOnScanOutQrcode;
            }
        }

        /// <summary>
        /// 用于和多个摇一摇设备绑定。
        /// </summary>
        protected string MaxDiffStrengthInShakeDevices
        {
            get
            {
                // Returned as the raw setting string, without parsing.
                return AppUtil.GetItemValue("MaxDiffStrengthInShakeDevices");
            }
        }

        /// <summary>
        /// 是否启用停车缴费广告
        /// </summary>
        protected bool IsEnabledAdInParkPay
        {
            get
            {
                bool returnValue = false;

                string val = AppUtil.GetItemValue("IsEnabledAdInParkPay");
                // A missing or unparsable setting leaves false, and bool.TryParse accepts "true"
                // in any letter case; the boolean settings below follow the same rule.
                bool.TryParse(val, out returnValue);

                return returnValue;
            }
        }

        /// <summary>
        /// 是否隐藏会员卡号
        /// </summary>
        protected bool IsHideCardNoInParkPay
        {
            get
            {
                bool returnValue = false;

                string val = AppUtil.GetItemValue("IsHideCardNoInParkPay");
                bool.TryParse(val, out returnValue);

                return returnValue;
            }
        }

        /// <summary>
        /// 是否隐藏折扣优惠券
        /// </summary>
        protected bool IsHideCouponInParkPay
        {
            get
            {
                bool returnValue = false;

                string val = AppUtil.GetItemValue("IsHideCouponInParkPay");
                bool.TryParse(val, out returnValue);

                return returnValue;
            }
        }

        /// <summary>
        /// 停车缴费广告图
        /// </summary>
        protected string AdPicInParkPayText
        {
            get
            {
                // Returns the raw setting; AdPicInParkPay below adds the placeholder and the URL
                // fixing.
                string url = AppUtil.GetItemValue("AdPicInParkPay");

                return url;
            }
        }

        /// <summary>
        /// 停车缴费广告图
        /// </summary>
        protected string AdPicInParkPay
        {
            get
            {
                string url = AppUtil.GetItemValue("AdPicInParkPay");

                // An empty or missing setting falls back to the placeholder image; any other value
                // goes through HttpHelper.FixUrl.
                if (url == null || url == "")
                {
                    url = "../scripts/images/hold_pic.png";
                }
                else
                {
                    url = HttpHelper.FixUrl(url, null);
                }

                return url;
            }
        }

        /// <summary>
        /// 停车缴费广告Html标签
        /// </summary>
        protected string AdTextInParkPay
        {
            get
            {
                return AppUtil.GetItemValue("AdTextInParkPay");
            }
        }

        /// <summary>
        /// 停车缴费广告链接Url
        /// </summary>
        protected string AdUrlInParkPay
        {
            get
            {
                return AppUtil.GetItemValue("AdUrlInParkPay");
            }
        }

        /// <summary>
        /// 启用停车缴费查找收费站的功能
        /// </summary>
        protected bool IsEnabledPosSearchInParkPay
        {
            get
            {
                bool returnValue = false;

                string val = AppUtil.GetItemValue("IsEnabledPosSearchInParkPay");
                bool.TryParse(val, out returnValue);

                return returnValue;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // When login checks are switched off for payment, both flags passed to InitPage are
            // false; Page_Load computes the same value again.
            bool checkLogin = !AppUtil.NoCheckLoginOnPay;
            InitPage(e, checkLogin, checkLogin);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Reset on every request, postbacks included, so a request without "t" is treated as
            // type None.
            QRCodeType = QRCodeType.None;

            bool checkLogin = !AppUtil.NoCheckLoginOnPay;

            // Only one payment block stays visible: Alipay clients lose divAliPay and every other
            // client loses divWxPay.
            if (ClientSystem == ClientSystem.Alipay)
            {
                divAliPay.Visible = false;
            }
            else
            {
                divWxPay.Visible = false;
            }
            if (ClientSystem == ClientSystem.Alipay
                || ClientSystem == ClientSystem.WX
                || !checkLogin)
            {
                // 支付宝、微信中或未登录时不显示页面头部
                ucPageHeader.Visible = false;
            }

            // Must run before the QR handling, because the cloud lookup and the redirect link both
            // use the plate found here.
            GetLicensePlate();

            if (!string.IsNullOrEmpty(Request.QueryString["t"]))
            {
                // The number in "t" is cast straight to the enum, so a number matching no type
                // falls through every branch below.
                QRCodeType = (QRCodeType)int.Parse(Request.QueryString["t"]);

                // The cloud lookup runs only while login checks are on, and only for pay codes or
                // for scan-out codes whose area does not turn the lookup off.
                if (checkLogin && ((QRCodeType == QRCodeType.ScanOut && !NoFindCloudInDataOnScanOutQrcode)
                    || QRCodeType == QRCodeType.Pay))
                {
                    // 未登录时，不需要依据二维码获取在云端的入场记录车牌号
                    GetLicensePlateBySearchInDataOnCloud();
                }

                if (QRCodeType == QRCodeType.ScanOut)
                {
                    Title = "扫描二维码出场";
                    ucPageHeader.Title = "扫描二维码出场";
                    // In this case no lookup ran, so the plate taken from the query or the user
                    // defaults is dropped.
                    if (NoFindCloudInDataOnScanOutQrcode)
                    {
                        // 不查找云端入场记录时不带上车牌
                        LicensePlate = "";
                    }
                }
                else if (QRCodeType == QRCodeType.Pay)
                {
                    // 发送扫描停车缴费二维码的通知
                    if ("1".Equals(Request.QueryString["nt"])
                        && Request.QueryString["nid"] != null)
                    {
                        // The notice result is ignored; a failure only shows up in the log.
                        NoticeQrcodeScan();
                    }

                    // 车场设置了扫码缴费链接时跳转到该链接
                    if (AreaParams != null
                        && !string.IsNullOrEmpty(AreaParams.ScanQRCodeUrl))
                    {
                        // 在跳转链接中加上车牌
                        string url = HttpHelper.AddUrlParam(AreaParams.ScanQRCodeUrl, "carno", LicensePlate);

                        Logger.GetRoot().Info(string.Format("扫描停车缴费二维码，准备跳转到缴费页面：{0}", url));
                        // The one-argument Response.Redirect ends the response, so Step and the
                        // monthly-card data below are not set on this path.
                        Response.Redirect(url);
                    }
                }
                else if (QRCodeType == QRCodeType.General)
                {
                    // 发送扫描二维码的通知
                    if ("1".Equals(Request.QueryString["nt"])
                        && Request.QueryString["nid"] != null)
                    {
                        NoticeQrcodeScan();
                    }
                }
            }

            // Example: a Pay code with no plate gives Step 1, while a General or ScanOut code
            // gives Step 2 even without a plate. The exception is an area that requires plate
            // input on scan-out, which forces Step 1 even when a plate is known.
            if ((string.IsNullOrEmpty(LicensePlate) && QRCodeType != QRCodeType.ScanOut && QRCodeType != QRCodeType.General)
                || (QRCodeType == QRCodeType.ScanOut && AreaParams != null && AreaParams.NeedInputLpOnScanOutQrcode))
            {
                Step = 1;
            }
            else
            {
                Step = 2;
            }

            // Cleared after Step is chosen, so it does not change the step decision.
            if (!checkLogin
                && QRCodeType == QRCodeType.ScanOut)
            {
                // 未登录时扫码出场不带上车牌
                LicensePlate = "";
            }

            // 月卡续费相关数据
            ucMonthlyCardBind.UserID = UserID.ToString();
            // The monthly-card control receives these values on every request, postbacks included.
            ucMonthlyCardBind.Mobile = Mobile;
            ucMonthlyCardBind.ParkID = ParkID;
        }

        /// <summary>
        /// 获取要传递给下一阶段的车牌号
        /// </summary>
        private void GetLicensePlate()
        {
            // Third-party callers may carry the plate in State; an empty State or the literal
            // "STATE" falls back to the "lp" query value.
            if (IsThirdParty)
            {
                LicensePlate = string.IsNullOrEmpty(State) || State == "STATE"
                    ? Request.QueryString["lp"] : State;
            }
            else
            {
                LicensePlate = Request.QueryString["lp"];
            }

            // The plate taken from the request is kept; only the user-based fallbacks below are
            // skipped.
            if (AppUtil.NoCheckLoginOnPay)
            {
                // 免登录缴费时不带上车牌
                return;
            }

            // 未指定车牌时使用常用车牌
            if (string.IsNullOrEmpty(LicensePlate))
            {
                try
                {
                    // A failure of either fallback is logged and leaves the plate empty, so the
                    // next fallback or Step 1 takes over.
                    LicensePlate = UserUtil.GetDefaultLicensePlate();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取常用车牌失败。", ex);
                }
            }

            // 仍无车牌时使用常用历史车牌
            if (string.IsNullOrEmpty(LicensePlate))
            {
                try
                {
                    LicensePlate = UserUtil.GetDefaultHistoryLP();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取常用历史车牌失败。", ex);
                }
            }
        }

        /// <summary>
        /// 在云端查找入场记录并得到入场记录的车牌号。
        /// </summary>
        private void GetLicensePlateBySearchInDataOnCloud()
        {
            try
            {
                CAToneCarWebService ws = ObjectFactory.GetWebService<CAToneCarWebService>();
                // Searches the park's entry records for this user and the current plate, which may
                // be empty.
                ResResult result = ws.GetParkInRecord(ParkID, UserID, LicensePlate);
                // An error code is logged and shown to the user, while a missing record is only
                // logged; in both cases the plate stays as it was.
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error(result.ErrMsg);
                    tordenia.Util.ClientScript.ShowMessage(result.ErrMsg);
                }
                else if (result.Data == null)
                {
                    Logger.GetRoot().Error(string.Format("未在云端找到入场记录，请重新输入车牌或更换扫描工具（微信或支付宝）。【车场={0}，用户={1}，车牌={2}】"
                    , ParkID, UserID, LicensePlate));
                }
                else
                {
                    CarInOutModel model = result.Data as CarInOutModel;
                    // The plate of the found entry record replaces the current one.
                    LicensePlate = model.LicensePlate;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, keeping the earlier plate.
                Logger.GetRoot().Error("获取入场记录时出现错误", ex);
            }
        }

        /// <summary>
        /// 通知二维码进行了扫描。
        /// 返回值表示是否通知成功。
        /// </summary>
        private bool NoticeQrcodeScan()
        {
            bool returnValue = false;

            try
            {
                CAToneMsgWebService ws = ObjectFactory.GetWebService<CAToneMsgWebService>();
                // Sends the park ID, the fixed value 7 and the "nid" query value to the message
                // service.
                ResResult result = ws.NoticeQrcodeScan(ParkID, 7, Request.QueryString["nid"]);
                if (result.ErrCode != 0)
                {
                    // 通知失败不影响主流程
                    Logger.GetRoot().Error(string.Format("二维码扫码通知时出现错误：{0}", result.ErrMsg));
                }
                else
                {
                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("二维码扫码通知时出现错误。", ex);
            }

            // Returns true only when the service reports ErrCode 0, and false on an error code or
            // an exception.
            return returnValue;
        }
    }
}
