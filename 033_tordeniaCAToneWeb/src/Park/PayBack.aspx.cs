/*
 * Handles the return from a payment. On first load Page_Load dispatches on the "type" and "status"
 * query values. Booking payments redirect to ParkBook, a success status runs DoPaySuccess, any
 * other status shows the failure panel, and a missing status goes to the default page.
 * DoPaySuccess loads the order and fills AreaParams, CanOpenEInvoice and ChargeType for the page
 * to read. It may also send payment notifications through the WX and Alipay message utilities.
 * AdInfoList reads AreaParams, so it returns ads only after DoPaySuccess has set them.
 */
namespace tordenia.CATone.Web.Park
{
    using tordenia.AlipayServices.Msg;
    using tordenia.CATone.Common;
    using tordenia.CATone.WSModel;
    using tordenia.CATone.WSProxy;
    using tordenia.Util;
    using tordenia.WXServices.Msg;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Web.UI.HtmlControls;

    public class PayBack : PageBase
    {
        /// <summary>
        /// Request-scoped cache for AdInfoList; null means no load has been attempted yet, or no
        /// area parameters were available.
        /// </summary>
        private ResultData[] _adInfoList = null;
        protected HtmlGenericControl divParkFailed;
        protected HtmlGenericControl divParkSuccess;

        protected override void OnInit(EventArgs e)
        {
            base.InitPage(e, false, true);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every hit logs the full callback URL, including postbacks.
            Logger.GetRoot().Info("缴费回调：" + base.Request.Url.OriginalString);
            if (!base.IsPostBack)
            {
                string str = base.Request.QueryString["type"];
                // ToString("D") renders the enum as its decimal number, so "type" must carry the
                // numeric value as text, not the enum name.
                if (!string.IsNullOrEmpty(str) && str.Equals(PayAppType.ParkBookingPay.ToString("D")))
                {
                    // The payment status is forwarded to the booking page as its "result" query
                    // value.
                    base.Response.Redirect(AppUtil.ResolveUrl("~/Park/ParkBook.aspx", "result=" + base.Request.QueryString["status"], false));
                }
                else if (OrderStatus.Success.ToString("D").Equals(base.Request.QueryString["status"]))
                {
                    this.DoPaySuccess();
                }
                else if (!string.IsNullOrEmpty(base.Request.QueryString["status"]))
                {
                    this.divParkFailed.Visible = true;
                }
                else
                {
                    // Reached only when both a booking type and any status are absent.
                    AppUtil.GotoDefaultPage();
                }
            }
        }

        private void DoPaySuccess()
        {
            // The success panel is shown before any service call. Every later failure is caught
            // and logged, so the panel stays visible even if the order lookup or notifications
            // fail.
            this.divParkSuccess.Visible = true;
            try
            {
                int areaID = 0;
                // A missing areaID leaves 0, which is still passed to GetOrder. A non-numeric
                // value throws into the catch below.
                if (!string.IsNullOrEmpty(base.Request.QueryString["areaID"]))
                {
                    areaID = int.Parse(base.Request.QueryString["areaID"]);
                }
                UserModel userInfo = UserUtil.GetUserInfo();
                CAToneOrderWebService webService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult orderArea = webService.GetOrder(areaID, base.Request.QueryString["orderno"]);
                // On a service error only a log entry is written; AreaParams stays null, so
                // AdInfoList returns null and ChargeType keeps its default.
                if (orderArea.ErrCode != 0)
                {
                    Logger.GetRoot().Error("缴费回调获取订单信息时出现错误: " + orderArea.ErrMsg);
                }
                else
                {
                    // The "as" cast gives null when Data is not an OrderModel, and the next lines
                    // would then throw into the catch.
                    OrderModel data = orderArea.Data as OrderModel;
                    // Free leave minutes come from the query's areaID, while area parameters come
                    // from the order's own AreaID.
                    int freeLeaveMinute = AppUtil.GetFreeLeaveMinutes(areaID);
                    this.AreaParams = AppUtil.GetAreaFromCache(data.AreaID);
                    this.CanOpenEInvoice = this.AreaParams.CanOpenEInvoice;
                    PaymentConfigModel alipayConfig = this.AreaParams.GetAlipayConfig();
                    // An empty trade time is replaced with the server's current time before the
                    // order is used in notifications.
                    if (DateUtil.IsEmpty(data.TradeTime))
                    {
                        data.TradeTime = DateTime.Now;
                    }
                    // With Alipay enabled, PayAt set to FailToArea and the stored order marked
                    // Failed, the order is refreshed from the area and notifications use the
                    // refreshed data. Any other combination takes the else branch.
                    if ((alipayConfig.IsEnabled && (alipayConfig.PayAt == PayAtType.FailToArea)) && (data.Status == OrderStatus.Failed))
                    {
                        orderArea = webService.UpdateOrderFromArea(areaID, base.UserID.ToString(), base.Request.QueryString["orderno"]);
                        if (orderArea.ErrCode != 0)
                        {
                            Logger.GetRoot().Error("根据车场信息来更新订单时出现错误: " + orderArea.ErrMsg);
                        }
                        else
                        {
                            data = orderArea.Data as OrderModel;
                            switch (data.ChargeType)
                            {
                                case ChargeType.ParkingCharge:
                                    // The WX message needs a known user with config, a WX open ID
                                    // and IsReceiveMsgInWx. The Alipay message after it is sent
                                    // unconditionally in this branch.
                                    if (((userInfo != null) && (userInfo.Config != null)) && (!string.IsNullOrEmpty(userInfo.WxOpenID) && userInfo.Config.IsReceiveMsgInWx))
                                    {
                                        WXMsgUtil.SendPayTemplateMsg(data, this.AreaParams, freeLeaveMinute);
                                    }
                                    AlipayMsgUtil.SendPayTemplateMsg(data, this.AreaParams, freeLeaveMinute);
                                    break;

                                case ChargeType.MonthCheck:
                                    if (((userInfo != null) && (userInfo.Config != null)) && (!string.IsNullOrEmpty(userInfo.WxOpenID) && userInfo.Config.IsReceiveMsgInWx))
                                    {
                                        WXMsgUtil.SendMCardPayTemplateMsg(data, this.AreaParams);
                                    }
                                    AlipayMsgUtil.SendMCardPayTemplateMsg(data, this.AreaParams);
                                    break;
                            }
                            // Set only when the refresh succeeds; if UpdateOrderFromArea fails,
                            // ChargeType keeps its default.
                            this.ChargeType = data.ChargeType;
                        }
                    }
                    else
                    {
                        // Outside the refresh path, notifications go out only for
                        // ClientSystem.Other with a known user. WX requires subscription or the
                        // area's IgnoreSubscribeOnSendWXMsg flag, and Alipay requires an AliUserID
                        // plus subscription.
                        if ((base.ClientSystem == ClientSystem.Other) && (userInfo != null))
                        {
                            if ((!string.IsNullOrEmpty(userInfo.WxOpenID) && (userInfo.WXIsSubscribed || this.AreaParams.IgnoreSubscribeOnSendWXMsg)))
                            {
                                WXMsgUtil.SendPayTemplateMsg(data, this.AreaParams, freeLeaveMinute);
                            }
                            if ((!string.IsNullOrEmpty(userInfo.AliUserID) && userInfo.AlipayIsSubscribed))
                            {
                                AlipayMsgUtil.SendPayTemplateMsg(data, this.AreaParams, freeLeaveMinute);
                            }
                        }
                        this.ChargeType = data.ChargeType;
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("缴费回调发送停车缴费成功通知时出现错误", exception);
            }
        }

        /// <summary>
        /// Uses the same "areaID" query value as DoPaySuccess; a non-numeric value throws, and
        /// absence falls back to the user's default area.
        /// </summary>
        public override int ParkID
        {
            get
            {
                if (!string.IsNullOrEmpty(base.Request.QueryString["areaID"]))
                {
                    return int.Parse(base.Request.QueryString["areaID"]);
                }
                return UserUtil.GetDefaultAreaID();
            }
        }

        protected string AdPicInParkPay
        {
            get
            {
                // A missing or empty setting falls back to a bundled placeholder image path; a
                // configured value is passed through HttpHelper.FixUrl first.
                string str = AppUtil.GetItemValue("AdPicInParkPay");
                if (((str == null) || (str == "")))
                {
                    str = "../scripts/images/hold_pic.png";
                    return str;
                }
                str = HttpHelper.FixUrl(str, null);
                return str;
            }
        }

        protected string AdTextInParkPay
        {
            get
            {
                return AppUtil.GetItemValue("AdTextInParkPay");
            }
        }

        protected string AdUrlInParkPay
        {
            get
            {
                return AppUtil.GetItemValue("AdUrlInParkPay");
            }
        }

        protected ResultData[] AdInfoList
        {
            get
            {
                // Returns without caching when AreaParams is null, so a call made after
                // DoPaySuccess sets it will still attempt the load.
                if ((this._adInfoList != null) || (this.AreaParams == null))
                {
                    return this._adInfoList;
                }
                try
                {
                    AdConfigModel model = new AdConfigModel();
                    model.AreaID = this.AreaParams.AreaID;
                    model.Page = 1;
                    model.UserAgent = base.Request.UserAgent;
                    model.ClientIP = base.Request.UserHostAddress;
                    model.Positions = "5";
                    CAToneAdWebService webService = ObjectFactory.GetWebService<CAToneAdWebService>();
                    ResResult adInfoList = webService.GetAdInfoList(model);
                    // A null or empty result leaves the cache null, so it becomes the empty array
                    // below.
                    if ((adInfoList.List != null) && (adInfoList.List.Length > 0))
                    {
                        this._adInfoList = adInfoList.List;
                    }
                }
                catch (Exception exception)
                {
                    Logger.GetRoot().Error("获取当前广告信息时出现错误：", exception);
                }
                if (this._adInfoList == null)
                {
                    // After one attempt the cache is always non-null, so a failure or an empty
                    // result is not retried within the same request.
                    this._adInfoList = new ResultData[0];
                }
                return this._adInfoList;
            }
        }

        protected ChargeType ChargeType { get; set; }

        protected string StatusDesc
        {
            get
            {
                string str = string.Empty;
                if (!string.IsNullOrEmpty(base.Request.QueryString["status"]))
                {
                    // int.Parse throws on a non-numeric status. Failed maps to payment failed,
                    // Success to payment succeeded and Canceled to payment cancelled; other values
                    // give an empty string.
                    switch (((OrderStatus) int.Parse(base.Request.QueryString["status"])))
                    {
                        case OrderStatus.Failed:
                            return "支付失败";

                        case OrderStatus.Success:
                            return "支付成功";

                        case OrderStatus.Canceled:
                            str = "已取消支付";
                            break;
                    }
                }
                return str;
            }
        }

        protected bool IsEnabledAdInParkPay
        {
            get
            {
                bool result = false;
                string itemValue = AppUtil.GetItemValue("IsEnabledAdInParkPay");
                // A missing or unparsable setting leaves the result false.
                bool.TryParse(itemValue, out result);
                return result;
            }
        }

        protected bool CanOpenEInvoice { get; set; }

        protected AreaParamsModel AreaParams { get; set; }
    }
}
