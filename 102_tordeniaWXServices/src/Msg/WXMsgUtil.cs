/*
 * Builds WeChat notifications for parking, access-control, visitor, complaint and invoice events,
 * and posts them to the WeChat Official Account template-message API or to the mini-program
 * subscribe and uniform-send APIs. Each builder first resolves the recipient's openid, usually
 * from a user id through the user web service plus a subscription check. It then fills a template
 * object from configuration keys and event fields and hands it to one of three posting methods.
 * Those posters serialize the message, fetch an access token, POST it, and on a token error code
 * refresh the token and retry once. Static state is limited to the notice-method switch and two
 * lazily loaded visitor template configs, which ClearCache resets.
 */
using System;
using System.Linq;
using System.Net;
using System.Web;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.CATone.WSModel;
using tordenia.WXServices.Menu;
using tordenia.WXServices.AccessToken;
using tordenia.WXServices.ThirdParty;

namespace tordenia.WXServices.Msg
{
    /// <summary>
    /// 微信消息工具类
    /// </summary>
    public class WXMsgUtil
    {
        /// <summary>
        /// Process-wide setting read by the two Official Account visitor builders. Only the string
        /// "1" switches them to the field mapping driven by the server-side template configuration;
        /// null or any other value keeps the layout built from configuration keys.
        /// </summary>
        static string _wxTempMsgNoticeMethod;
        #region 模板的地址及消息的配置参数

        /// <summary>
        /// 通过获取模板库OPENTM205330732模板编号
        /// 获取模板编号
        /// </summary>
        public static string TemplateIDShort
        {
            // Falls back to the built-in short code when the config key is missing or empty, so
            // GetTemplateID always posts a non-empty template_id_short.
            get
            {
                string templateId = Config.Get("pay.template.id.short");
                return string.IsNullOrEmpty(templateId) ? "OPENTM205330732" : templateId;
            }
        }

        /// <summary>
        /// 顶部字体颜色
        /// </summary>
        public static string TemplateTopColor
        {
            // Read from configuration on every access, not cached; used as TopColor by the parking
            // payment, manager payment and monthly-card payment notices.
            get { return Config.Get("pay.template.topcolor"); }
        }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public static string TemplateOtherColor
        {
            // Colour for every keynote and remark item in the three payment notices; like the
            // other configuration properties here, it is looked up on each access.
            get { return Config.Get("pay.template.othercolor"); }
        }

        /// <summary>
        /// Template id shared by the plain parking payment, manager payment and monthly-card
        /// payment notices; only their data items and links differ.
        /// </summary>
        public static string PaySuccessTemplateID
        {
            get { return Config.Get("pay.template.id"); }
        }


        /// <summary>
        /// Plain static wrapper over _wxTempMsgNoticeMethod. It must be set before the visitor
        /// builders run for the "1" branch to take effect, and the value then holds for every later
        /// call in the process.
        /// </summary>
        public static string WxTempMsgNoticeMethod
        {
            get { return _wxTempMsgNoticeMethod; }
            set { _wxTempMsgNoticeMethod = value; }
        }
        #endregion
        /// <summary>
        /// 申请访客预约模板配置
        /// </summary>
        public static TempMsgConfigModel ApplyVisitorOrderTemplateMsgConfig
        {
            get
            {
                // Loads on first access. A null from the service is stored as null, which means
                // "not loaded", so while the config is missing every access calls the web service
                // again, and the apply builder reads this property up to three times per send.
                // Exceptions from the service are not caught here.
                if (_applyVisitorOrderTemplateMsgConfig == null)
                {
                    // 19 and 1 are passed through unchanged as the message-type and platform codes
                    // that GetTemplateMsgConfig sends to the message web service.
                    _applyVisitorOrderTemplateMsgConfig = GetTemplateMsgConfig(19, 1);
                }
                return _applyVisitorOrderTemplateMsgConfig;
            }
        }
        /// <summary>
        /// Cache slot for the apply config; null means not loaded or not found, and ClearCache sets
        /// it back to null.
        /// </summary>
        private static TempMsgConfigModel _applyVisitorOrderTemplateMsgConfig = null;

        /// <summary>
        /// 审批访客预约模板配置
        /// </summary>
        public static TempMsgConfigModel ApproveVisitorOrderTemplateMsgConfig
        {
            get
            {
                // Same lazy pattern as the apply config, with message type 20; a missing config
                // keeps triggering service calls until one returns data.
                if (_approveVisitorOrderTemplateMsgConfig == null)
                {
                    _approveVisitorOrderTemplateMsgConfig = GetTemplateMsgConfig(20, 1);
                }
                return _approveVisitorOrderTemplateMsgConfig;
            }
        }
        private static TempMsgConfigModel _approveVisitorOrderTemplateMsgConfig = null;

        /// <summary>
        /// 清除缓存
        /// </summary>
        public static void ClearCache()
        {
            // Resetting both slots makes the next property access fetch fresh configs from the web
            // service; nothing else in this class invalidates them.
            _applyVisitorOrderTemplateMsgConfig = null;
            _approveVisitorOrderTemplateMsgConfig = null;
        }

       #region 停车费用追缴通知
        /// <summary>
        /// 发送停车费用追缴通知模板消息
        /// </summary>
        /// <param name="areaParams">区域参数</param>
        /// <param name="plate">车牌号</param>
        /// <param name="inTime">入场时间</param>
        /// <param name="outTime">出场时间</param>
        /// <param name="amount">费用合计</param>
        /// <param name="remake">备注</param>
        /// <param name="openId">用户ID</param>
        /// <param name="orderNo">订单号</param>
        /// <returns>应答结果</returns>
         public static bool SendWxRecoveryInfoTemplateMsg(AreaParamsModel areaParams, string plate,string inTime, string outTime, string amount, string remake, int openId, string orderNo)
        {
            // Resolves the openid first, so an unknown, unsubscribed or openid-less user ends the
            // call with false before any template configuration is read; the warning records the
            // user id, area number and plate.
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            templateMsg.ToUser =GetOpenID(openId, areaParams);
            if (string.IsNullOrEmpty(templateMsg.ToUser))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送停车费用通知【车场：{1},车牌：{2}】。", openId, areaParams.AreaNo, plate));
                return false;
            }
            else {

                templateMsg.TemplatID = Config.Get("parkingExpense.template.id");
                templateMsg.TopColor = Config.Get("parkingExpense.template.topcolor");
                // The link opens the toll payment page for this order and area; the from parameter
                // is the numeric string of ClientSystem.WX (ToString("D")), and the relative path
                // goes through FixUrl and then CreateWXUrl.
                templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Park/ParkDodgingTollPay.aspx?from={0}&orderNo={1}&areaID={2}", ClientSystem.WX.ToString("D"), orderNo, areaParams.AreaID)));

                string otherColor = Config.Get("parkingExpense.template.othercolor");
                templateMsg.Data = new WXTemplatesMsgData();
                // The first-line colour and the remark below come from the parkBook keys, while
                // the first-line text uses the parkingExpense key with the area number passed to
                // Config.Get as an extra argument.
                templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("parkingExpense.template.first", areaParams.AreaNo), Config.Get("parkBook.template.firstcolor"));
                templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
                templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(plate, otherColor);
                templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(inTime, otherColor);
                templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(outTime, otherColor);
                templateMsg.Data.KeyNote5 = new WXTemplatesMsgDataItem(amount, otherColor);
                templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("parkBook.template.remark"), otherColor);

                Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车费用通知【车场：{1}，车牌：{2}，费用：{3}】的模板消息......", openId, areaParams.AreaNo, plate, amount));
                // A null msgData makes SendTemplateMsg serialize this object as it is, so the Data
                // filled above becomes the data block; the result is true only when WeChat answers
                // with the success code.
                return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
            }
        }
        #endregion

        #region 停车预约成功通知
        /// <summary>
        /// 发送停车预约成功模板消息
        /// </summary>
        /// <param name="parkBook">预约</param>
        /// <param name="areaParams">停车场</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendParkBookSuccessTemplateMsg(BookingOrderModel parkBook, AreaParamsModel areaParams)
        {
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            // The recipient is the operator who created the booking, resolved by the same openid
            // and subscription rule as the other builders.
            templateMsg.ToUser =GetOpenID(parkBook.CreateOperID, areaParams);
            if (string.IsNullOrEmpty(templateMsg.ToUser))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送停车预约成功通知【{1},{2}】。", parkBook.CreateOperID, areaParams.AreaNo, parkBook.Credential));
                return false;
            }
            else {

                templateMsg.TemplatID = Config.Get("parkBook.template.id");
                templateMsg.TopColor = Config.Get("parkBook.template.topcolor");
                templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Park/ParkBookSearch.aspx?from={0}&orderNo={1}&areaID={2}", ClientSystem.WX.ToString("D"), parkBook.OrderNo, parkBook.AreaID)));
                string otherColor = Config.Get("parkBook.template.othercolor");
                string bookTime = null;
                // Same-day bookings show the date once, followed by a start~end time range; for
                // example 08:00 to 18:00 on one day becomes "<that day> 08:00~18:00". Bookings
                // that span days use the model's own StartTimeStr and EndTimeStr instead.
                if (parkBook.StartTime.Date.CompareTo(parkBook.EndTime.Date) == 0)
                {
                    bookTime = parkBook.StartTime.ToString("yyyy-MM-dd") + " " + parkBook.StartTime.ToString("HH:mm") + "~" + parkBook.EndTime.ToString("HH:mm");
                }
                else
                {
                    bookTime = parkBook.StartTimeStr + "~" + parkBook.EndTimeStr;
                }
                templateMsg.Data = new WXTemplatesMsgData();
                // The customer code "Selrovik" uses a three-keynote layout with the send time and a
                // fixed title. Every other customer gets the keynote layout below.
                if ("Selrovik".Equals(Config.CustomerCode))
                {
                    // In this layout the first line is fetched with the booking period as an extra
                    // argument, and keynote 2 is the moment of sending, formatted by DateUtil, not
                    // a booking time.
                    templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("parkBook.template.first", bookTime), Config.Get("parkBook.template.firstcolor"));
                    templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(parkBook.Credential, otherColor);
                    templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(DateUtil.Format(DateTime.Now), otherColor);
                    templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem("停车预约成功通知", otherColor);
                }
                else
                {
                    // The first line is fetched with the creation time in the "yyyy-MM-dd H时m分"
                    // pattern, where hour and minute are not zero-padded; a booking created at
                    // 09:05 shows "9时5分" after its date.
                    templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("parkBook.template.first", parkBook.CreateDate.ToString("yyyy-MM-dd H时m分")), Config.Get("parkBook.template.firstcolor"));
                    templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
                    templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(parkBook.Credential, otherColor);
                    templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(bookTime, otherColor);
                    // Entry and exit controller names are added as keynotes 4 and 5 only when the
                    // booking asks to show them; otherwise those two items are never assigned.
                    if (parkBook.ShowBookingController)
                    {
                        templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(parkBook.InControllerNames, otherColor);
                        templateMsg.Data.KeyNote5 = new WXTemplatesMsgDataItem(parkBook.OutControllerNames, otherColor);
                    }
                }
                
                // The remark is set for both layouts, after the customer-specific items.
                templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("parkBook.template.remark"), otherColor);

                Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车预约成功【{1}】的模板消息......", parkBook.CreateOperID, areaParams.AreaNo));
                return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
            }
        }
        #endregion

        #region 发送停车预约失败通知
        /// <summary>
        /// 发送停车预约失败模板消息
        /// </summary>
        /// <param name="parkBook">预约</param>
        /// <param name="areaParams">停车场</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendParkBookFailTemplateMsg(BookingOrderModel parkBook, AreaParamsModel areaParams)
        {
            // Mirrors the success builder but always uses one five-item layout with parkBookFail
            // keys; there is no customer-code branch and no controller names.
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            templateMsg.ToUser =GetOpenID(parkBook.CreateOperID, areaParams);
            if (string.IsNullOrEmpty(templateMsg.ToUser))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送停车预约失败通知【{1},{2}】。", parkBook.CreateOperID, areaParams.AreaNo, parkBook.Credential));
                return false;
            }
            else
            {
                templateMsg.TemplatID = Config.Get("parkBookFail.template.id");
                templateMsg.TopColor = Config.Get("parkBookFail.template.topcolor");
                templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Park/ParkBookSearch.aspx?from={0}&orderNo={1}&areaID={2}", ClientSystem.WX.ToString("D"), parkBook.OrderNo, parkBook.AreaID)));
                string otherColor = Config.Get("parkBookFail.template.othercolor");
                string bookTime = null;
                if (parkBook.StartTime.Date.CompareTo(parkBook.EndTime.Date) == 0)
                {
                    bookTime = parkBook.StartTime.ToString("yyyy-MM-dd") + " " + parkBook.StartTime.ToString("HH:mm") + "~" + parkBook.EndTime.ToString("HH:mm");
                }
                else
                {
                    bookTime = parkBook.StartTimeStr + "~" + parkBook.EndTimeStr;
                }
                templateMsg.Data = new WXTemplatesMsgData();
                // The first line gets only the creation time as "H时m分", e.g. 14:30 gives "14时30分",
                // while keynote 1 carries the creation date on its own.
                templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("parkBookFail.template.first", parkBook.CreateDate.ToString("H时m分")), Config.Get("parkBookFail.template.firstcolor"));
                templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(parkBook.CreateDate.ToString("yyyy-MM-dd"), otherColor);
                templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
                templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(parkBook.Credential, otherColor);
                templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(bookTime, otherColor);
                templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("parkBookFail.template.remark"), otherColor);

                Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车预约失败【{1}】的模板消息......", parkBook.CreateOperID, areaParams.AreaNo));
                return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
            }
        }
        #endregion

        #region 发送入场通知

        /// <summary>
        /// 发送微信公众号车辆入场通知消息
        /// </summary>
        /// <param name="carIn">入场对象</param>
        /// <param name="areaParams">区域参数</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendParkInTemplateMsg(CarInOutModel carIn, AreaParamsModel areaParams)
        {
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            // The recipient comes from the entry record's UserID; no usable openid means a warning
            // and false, with nothing sent.
            templateMsg.ToUser =GetOpenID(carIn.UserID, areaParams);
            if (string.IsNullOrEmpty(templateMsg.ToUser))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送车辆入场通知【{1},{2}】。", carIn.UserID, areaParams.AreaNo, carIn.LicensePlate));
                return false;
            }
            
            templateMsg.TemplatID = Config.Get("parkIn.template.id");
            templateMsg.TopColor = Config.Get("parkIn.template.topcolor");
            // The payment-page link identifies the car by plate and area id and marks the source
            // with the numeric value of QRCodeType.InQRCode.
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Park/ParkPay.aspx?from={0}&lp={1}&a={2}&t={3}", ClientSystem.WX.ToString("D"), carIn.LicensePlate, carIn.AreaID, QRCodeType.InQRCode.ToString("D"))));
            string otherColor = Config.Get("parkIn.template.othercolor");
            templateMsg.Data = new WXTemplatesMsgData();
            templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("parkIn.template.first", areaParams.AreaNo), Config.Get("parkIn.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(carIn.LicensePlate, otherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(carIn.InDate.ToString("yyyy-MM-dd HH:mm"), otherColor);
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("parkIn.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送车辆入场通知【{1}】的模板消息......", carIn.UserID, areaParams.AreaNo));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
        }

        /// <summary>
        /// 发送门禁人员入/出场通知
        /// </summary>
        /// <param name="acssIn">入场对象</param>
        /// <param name="areaParams">区域参数</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendAcssInTemplateMsg(AcssInOutModel acssIn, AreaParamsModel areaParams)
        {
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            // Handles both directions of an access-control pass with one template; the direction
            // only changes the first-line text.
            templateMsg.ToUser =GetOpenID(acssIn.UserID, areaParams);
            if (string.IsNullOrEmpty(templateMsg.ToUser))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送门禁人员通行通知【{1},{2}】。", acssIn.UserID, areaParams.AreaNo, acssIn.LicensePlate));
                return false;
            }

            templateMsg.TemplatID = Config.Get("acssIn.template.id");
            templateMsg.TopColor = Config.Get("acssIn.template.topcolor");
            // Both the a and autoid query parameters carry the record's SeqNo.
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Park/AcssIODataSearch.aspx?from={0}&a={1}&autoid={2}", ClientSystem.WX.ToString("D"), acssIn.SeqNo, acssIn.SeqNo)));
            string otherColor = Config.Get("acssIn.template.othercolor");
            templateMsg.Data = new WXTemplatesMsgData();
            // Config.Get receives two extra arguments here, the area number and a direction
            // character: IOFlag 1 gives "入" and every other value gives "出".
            templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("acssIn.template.first", areaParams.AreaNo, acssIn.IOFlag == 1 ? "入" : "出"), Config.Get("acssIn.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(acssIn.GateName, otherColor);
            templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(acssIn.UserName, otherColor);
            templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(acssIn.IODate.ToString("yyyy-MM-dd HH:mm"), otherColor);
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("acssIn.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送门禁人员通行通知【{1}】的模板消息......", acssIn.UserID, areaParams.AreaNo));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
        }
        #endregion

        #region 发送订单通知

        /// <summary>
        /// 发送订单缴费通知
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="areaParams">停车场</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendPayTemplateMsg(OrderModel order, AreaParamsModel areaParams, int freeLeaveMinutes)
        {
            int userId = 0;
            // WorkStationNo is parsed as the paying user's id; an empty or non-integer value
            // returns false before any lookup, so "1024" continues with user 1024 while "WS01"
            // stops here.
            if (string.IsNullOrEmpty(order.WorkStationNo) || !int.TryParse(order.WorkStationNo, out userId))
            {
                return false;
            }

            bool result = false;
            // Only parking fees and monthly-card fees send a notice; any other charge type returns false.
            switch(order.ChargeType)
            {
                case ChargeType.ParkCharge:    // 停车缴费
                    // For parking fees the openid is resolved here and may be null, in which case
                    // SendParkPayTemplateMsg logs a warning and returns false.
                    result = SendParkPayTemplateMsg(areaParams,GetOpenID(userId, areaParams), order.OrderNo, order.Amount, order.TradeTime, freeLeaveMinutes, order.LicensePlate);
                    break;
                case ChargeType.MonthlyCharge: // 月卡缴费
                    // Monthly-card notices resolve their own recipient and parse WorkStationNo
                    // again; on this path it has already passed TryParse.
                    result = SendMCardPayTemplateMsg(order, areaParams);
                    break;
            }
            return result;
        }
        /// <summary>
        /// 发送微信公众号标准停车缴费通知消息
        /// </summary>
        /// <param name="areaParams">停车场</param>
        /// <param name="openId">微信公众号平台openid</param>
        /// <param name="orderNo">订单号</param>
        /// <param name="amount">停车费</param>
        /// <param name="tradeTime">支付时间</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendParkPayTemplateMsg(AreaParamsModel areaParams, string openId, string orderNo, decimal amount, DateTime tradeTime, int freeLeaveMinutes, string licensePlate)
        {
            // Takes a ready openid rather than a user id, so the subscription rule in GetOpenID
            // applies only when the caller used it; a null or empty openid returns false.
            if (string.IsNullOrEmpty(openId))
            {
                Logger.GetRoot().Warn(string.Format("订单【{0}】不存在微信用户ID，不需要发送停车缴费成功通知【{1}】。", orderNo, areaParams.AreaNo));
                return false;
            }

            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            templateMsg.ToUser = openId;
            templateMsg.TemplatID = PaySuccessTemplateID;
            templateMsg.TopColor = TemplateTopColor;
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Park/ParkPaySearch.aspx?from={0}&orderNo={1}&areaID={2}", ClientSystem.WX.ToString("D"), orderNo, areaParams.AreaID)));
            templateMsg.Data = new WXTemplatesMsgData();
            // The Selrovik layout puts the amount in the first line and shows the plate, or the
            // order number when no plate is given. Other customers get date, area, order number
            // and amount as four keynotes.
            if ("Selrovik".Equals(Config.CustomerCode))
            {
                templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("pay.template.first", amount.ToString("N2")), Config.Get("pay.template.firstcolor"));
                templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(string.IsNullOrEmpty(licensePlate) ? orderNo : licensePlate, TemplateOtherColor);
                templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(DateUtil.Format(tradeTime), TemplateOtherColor);
                templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem("停车缴费成功通知", TemplateOtherColor);
            }
            else
            {
                // A payment at 08:07 renders "8时7分" in the first line, and its date goes
                // separately into keynote 1.
                templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("pay.template.first", tradeTime.ToString("H时m分")), Config.Get("pay.template.firstcolor"));
                templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(tradeTime.ToString("yyyy-MM-dd"), TemplateOtherColor);
                templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(areaParams.AreaNo, TemplateOtherColor);
                templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(orderNo, TemplateOtherColor);
                // N2 gives two decimals with group separators, so 12.5 becomes "12.50元"; the
                // separator characters follow the current culture.
                templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(amount.ToString("N2") + "元", TemplateOtherColor);
            }
            
            // The remark is fetched with freeLeaveMinutes as an extra argument to Config.Get, for
            // both layouts.
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("PaySuccessInfo", freeLeaveMinutes), TemplateOtherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车缴费成功【{1}】的模板消息......", openId, orderNo));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
        }

        /// <summary>
        /// 发送微信公众号标准停车缴费通知消息
        /// </summary>
        /// <param name="areaParams">停车场</param>
        /// <param name="openId">缴费管理员微信公众号平台openid</param>
        /// <param name="carNo">车牌号</param>
        /// <param name="amount">停车费</param>
        /// <param name="tradeTime">支付时间</param>
        /// <param name="appid">应用ID</param>
        /// <param name="payMethod">支付方式</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendParkPayToManageTemplateMsg(AreaParamsModel areaParams, string openId, string carNo, decimal amount, DateTime tradeTime, string appid, string payMethod)
        {
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            // The openid is used exactly as supplied, and no Url or remark is assigned, so this
            // notice has four keynotes and no link.
            templateMsg.ToUser = openId;
            templateMsg.TemplatID = PaySuccessTemplateID;
            templateMsg.TopColor = TemplateTopColor;
            templateMsg.Data = new WXTemplatesMsgData();
            templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("managePay.template.first", tradeTime.ToString("H时m分")), Config.Get("managePay.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(carNo, TemplateOtherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(amount.ToString("N2") + "元", TemplateOtherColor);
            templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(tradeTime.ToString("yyyy-MM-dd"), TemplateOtherColor);
            templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(payMethod, TemplateOtherColor);
            Logger.GetRoot().Info(string.Format("正在给收费管理员用户【{0}】发送停车缴费成功【{1}】的模板消息......", openId, carNo));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
        }

        /// <summary>
        /// 发送月卡缴费通知
        /// </summary>
        /// <param name="order">订单</param>
        /// <param name="areaParams">停车场</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendMCardPayTemplateMsg(OrderModel order, AreaParamsModel areaParams)
        {
            string licensePlate = order.LicensePlate;
            // The card is shown by its plate only when VoucherType is 1; otherwise its bar code is
            // shown, cut to its last five characters behind a "*" when longer than five. For
            // example "ABC1234567" becomes "*34567", while "12345" is shown unchanged.
            if (order.VoucherType != 1)
            {
                if (order.BarCode.Length > 5 )
                {
                    licensePlate = "*" + order.BarCode.Substring(order.BarCode.Length - 5);
                }
                else
                {
                    licensePlate = order.BarCode;
                }
            }
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            // int.Parse requires WorkStationNo to be an integer string. SendPayTemplateMsg checks
            // this before calling, but a direct caller must ensure it too, because a non-integer
            // value throws here.
            templateMsg.ToUser = GetOpenID(int.Parse(order.WorkStationNo), areaParams);
            if (string.IsNullOrEmpty(templateMsg.ToUser))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送月卡缴费成功通知【{1},{2},{3}】。", order.WorkStationNo, areaParams.AreaNo, order.OrderNo, order.LicensePlate));
                return false;
            }

            templateMsg.TemplatID = PaySuccessTemplateID;
            templateMsg.TopColor = TemplateTopColor;
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Card/MonthlyCardPaySearch.aspx?from={0}&orderNo={1}&areaID={2}", ClientSystem.WX.ToString("D"), order.OrderNo, areaParams.AreaID)));
            templateMsg.Data = new WXTemplatesMsgData();
            // The first line is built in code rather than from configuration, embedding the plate
            // or masked bar code computed above.
            templateMsg.Data.First = new WXTemplatesMsgDataItem(string.Format("月卡【{0}】续费成功", licensePlate), Config.Get("pay.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(DateUtil.Format(order.TradeTime), TemplateOtherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(areaParams.AreaNo, TemplateOtherColor);
            templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(order.OrderNo, TemplateOtherColor);
            templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(order.Amount.ToString("N2") + "元", TemplateOtherColor);
            // The order's InDate and OutDate are shown as the card's old and new validity dates.
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(string.Format("您的月卡有效期从{0}变为{1}。", order.InDate.ToString("yyyy-MM-dd"), order.OutDate.ToString("yyyy-MM-dd")), TemplateOtherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送月卡缴费成功【{1}】的模板消息......", order.WorkStationNo, order.OrderNo));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
        }

        #endregion

        #region 访客预约登记模板消息
        /// <summary>
        /// 发送访客预约登记申请模板信息
        /// </summary>
        /// <param name="visitorOrder">访客预约对象</param>
        /// <param name="areaParams">区域参数</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendApplyVisitorOrderTemplateMsg(VisitorOrderModel visitorOrder, AreaParamsModel areaParams)
        {
            // One message object is prepared once and reused for every approver: only Url and
            // ToUser change inside the loop, so every other field must be set before it.
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            JObject msgData = null;
            string time = "";
            // Same-day visits print the date once, e.g. 09:00 to 11:30 on one day gives "<that
            // day> 09:00~11:30"; multi-day visits print a full date and time on both ends.
            if (visitorOrder.UsefulDate.Date.CompareTo(visitorOrder.ExpireDate.Date) == 0)
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd") + " " + visitorOrder.UsefulDate.ToString("HH:mm") + "~" + visitorOrder.ExpireDate.ToString("HH:mm");
            }
            else
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
            }
            // The configured-field path needs both the "1" switch and a loaded config. If the
            // config lookup yields null, the configuration-key layout is used even when the switch
            // is on.
            if ("1".Equals(WxTempMsgNoticeMethod) && ApplyVisitorOrderTemplateMsgConfig != null)
            {
                // In this branch TopColor and Data stay unset; the JObject built below takes the
                // place of the data block when SendTemplateMsg serializes the message.
                templateMsg.TemplatID = ApplyVisitorOrderTemplateMsgConfig.PlatformTempID;
                msgData = new JObject();
                foreach (var field in ApplyVisitorOrderTemplateMsgConfig.Fields)
                {
                    // Each config field maps a display name to a platform keyword; a field with no
                    // keyword has no slot in the data block and is skipped.
                    if (string.IsNullOrEmpty(field.Keyword)) continue;
                    JObject fieldJObj = new JObject();
                    switch (field.FieldName)
                    { 
                        case "访客姓名":
                             fieldJObj["value"] = visitorOrder.VisitorName;
                            break;
                        case "来访时间":
                             fieldJObj["value"] = time;
                            break;
                        case "被访人":
                             fieldJObj["value"] = visitorOrder.VisitedName;
                            break;
                        case "来访事由":
                             // An empty visit purpose is shown as "预约", so the template never gets
                             // a blank reason.
                             fieldJObj["value"] = string.IsNullOrEmpty(visitorOrder.Aim) ? "预约" : visitorOrder.Aim;
                            break;
                        case "访问地址":
                             fieldJObj["value"] = areaParams.AreaNo;
                            break;
                    }
                    // Written even when no case matched, which leaves {} under that keyword; a
                    // repeated keyword overwrites the earlier entry. For example a 来访事由 field with
                    // keyword K produces msgData[K] = {"value": aim or "预约"}.
                    msgData[field.Keyword] = fieldJObj;
                }
            }
            else
            {
                templateMsg.TemplatID = Config.Get("visitorOrder.template.id");
                templateMsg.TopColor = Config.Get("visitorOrder.template.topcolor");
                string otherColor = Config.Get("visitorOrder.template.othercolor");
                
                templateMsg.Data = new WXTemplatesMsgData();
                // Simple visitor templates leave out the first line entirely; keynotes and remark
                // are always filled.
                if (!areaParams.EnableSimpleVisitorMsgTemplate)
                {
                    templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("visitorOrder.template.first", visitorOrder.VisitorName), Config.Get("visitorOrder.template.firstcolor"));
                }
                templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
                templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(time, otherColor);
                templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("visitorOrder.template.remark"), otherColor);
            }
            
            // Approvers without an Official Account openid are skipped. The result of each send is
            // not checked, and the method returns true in every case, including an empty approver
            // list.
            foreach (UserModel user in visitorOrder.ApprovalUsers) // 为每个审批人发送
            {
                if (!string.IsNullOrEmpty(user.WxOpenID))
                {
                    Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送访客预约登记申请【{1}】的模板消息......", user.WxOpenID, user.TempMsgID));
                    // Each approver's link points at that approver's own message record through
                    // TempMsgID, together with the order's area id.
                    templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Msg/MsgSearch.aspx?from={0}&msgid={1}&areaID={2}", ClientSystem.WX.ToString("D"), user.TempMsgID, visitorOrder.AreaID)));
                    templateMsg.ToUser = user.WxOpenID;
                    SendTemplateMsg(templateMsg, areaParams, msgData);
                }
            }
            return true;//每个审批人都发送消息
        }

        /// <summary>
        /// 发送审批访客预约模板消息
        /// </summary>
        /// <param name="visitorOrder">访客预约实体对象</param>
        /// <param name="areaParams">区域对象</param>
        /// <returns>微信接口返回的应答</returns>
        public static bool SendApproveVisitorOrderTemplateMsg(VisitorOrderModel visitorOrder, AreaParamsModel areaParams)
        {
            // Only the visitor is notified; with no visitor user or no openid the method returns
            // false before anything is built.
            if (visitorOrder.VisitorUser == null || string.IsNullOrEmpty(visitorOrder.VisitorUser.WxOpenID)) { return false; }
            string openId = visitorOrder.VisitorUser.WxOpenID;
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            templateMsg.ToUser = openId;
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Msg/MsgSearch.aspx?from={0}&msgid={1}&areaID={2}", ClientSystem.WX.ToString("D"), visitorOrder.VisitorUser.TempMsgID, visitorOrder.AreaID)));
            string time = "";
            // OrderStatus 1 reads as "同意" and every other status as "拒绝"; the text is used by both
            // branches below.
            string orderStatus = visitorOrder.OrderStatus == 1 ? "同意" : "拒绝";
            JObject msgData = null;
            if (visitorOrder.UsefulDate.Date.CompareTo(visitorOrder.ExpireDate.Date) == 0)
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd") + " " + visitorOrder.UsefulDate.ToString("HH:mm") + "~" + visitorOrder.ExpireDate.ToString("HH:mm");
            }
            else
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
            }
            
            // Same selection rule as the apply builder, using the approve config, whose 审核状态 field
            // carries the decision text.
            if ("1".Equals(WxTempMsgNoticeMethod) && ApproveVisitorOrderTemplateMsgConfig != null)
            {
                templateMsg.TemplatID = ApproveVisitorOrderTemplateMsgConfig.PlatformTempID;
                msgData = new JObject();
                foreach (var field in ApproveVisitorOrderTemplateMsgConfig.Fields)
                {
                    if (string.IsNullOrEmpty(field.Keyword)) continue;
                    JObject fieldJObj = new JObject();
                    switch (field.FieldName)
                    {
                        case "访客姓名":
                            fieldJObj["value"] = visitorOrder.VisitorName;
                            break;
                        case "来访时间":
                            fieldJObj["value"] = time;
                            break;
                        case "被访人":
                            fieldJObj["value"] = visitorOrder.VisitedName;
                            break;
                        case "访问地址":
                            fieldJObj["value"] = areaParams.AreaNo;
                            break;
                        case "审核状态":
                            fieldJObj["value"] = orderStatus;
                            break;
                    }
                    msgData[field.Keyword] = fieldJObj;
                }
            }
            else
            {
                templateMsg.TemplatID = Config.Get("visitorOrderApprove.template.id");
                templateMsg.TopColor = Config.Get("visitorOrderApprove.template.topcolor");
                string otherColor = Config.Get("visitorOrderApprove.template.othercolor");

                templateMsg.Data = new WXTemplatesMsgData();
                if (!areaParams.EnableSimpleVisitorMsgTemplate)
                {
                    // The first line gets the visited person's name and the decision text as extra
                    // arguments, and is coloured with the visitorOrder first-line colour key.
                    templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("visitorOrderApprove.template.first", visitorOrder.VisitedName, orderStatus), Config.Get("visitorOrder.template.firstcolor"));
                }
                templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
                templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(time, otherColor);
                templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("visitorOrderApprove.template.remark"), otherColor);
            }
            
            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送访客预约登记审批结果【{1}】的模板消息......", openId, visitorOrder.VisitorUser.TempMsgID));
            // msgData is non-null only when the configured-field branch ran, and that decides
            // whether SendTemplateMsg substitutes the data block.
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams, msgData);
        }
        #endregion

        #region 访客预约登记小程序模板消息
        /// <summary>
        /// 发送访客预约登记申请到微信小程序
        /// </summary>
        /// <param name="visitorOrder">访客预约对象</param>
        /// <param name="areaParams">区域参数</param>
        public static void SendApplyVisitorOrderTemplateMsgToWxMini(VisitorOrderModel visitorOrder, AreaParamsModel areaParams)
        {
            // Builds the subscribe message and its data once and reuses both for every approver
            // with a mini-program openid. Unlike the Official Account version, link and data do
            // not vary per approver, and nothing is returned.
            WXMiniSubscribeMsg templateMsg = new WXMiniSubscribeMsg();
            templateMsg.TemplatID = Config.Get("wxmini.visitorOrder.template.id");
            templateMsg.Url = string.Format("pages/guest/guestApprovalInfo?id={0}&areaId={1}", visitorOrder.AutoID, visitorOrder.AreaID);

            string time = "";
            if (visitorOrder.UsefulDate.Date.CompareTo(visitorOrder.ExpireDate.Date) == 0)
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd") + " " + visitorOrder.UsefulDate.ToString("HH:mm") + "~" + visitorOrder.ExpireDate.ToString("HH:mm");
            }
            else
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
            }
            // The mini-program data uses keyword names fixed in code rather than read from
            // configuration, each wrapping its text in a {"value": ...} object.
            JObject miniDate = new JObject();
            JObject miniField = new JObject();
            miniField["value"] = visitorOrder.VisitorName;
            miniDate["name1"] = miniField;

            // miniField is replaced by a new object before each key, so every key owns a separate
            // value object.
            miniField = new JObject();
            miniField["value"] = time;
            miniDate["time2"] = miniField;

            miniField = new JObject();
            miniField["value"] = visitorOrder.VisitedName;
            miniDate["name4"] = miniField;

            miniField = new JObject();
            miniField["value"] = string.IsNullOrEmpty(visitorOrder.Aim) ? "预约" : visitorOrder.Aim;
            miniDate["phrase3"] = miniField;

            miniField = new JObject();
            miniField["value"] = areaParams.AreaNo;
            miniDate["thing11"] = miniField;

            foreach (UserModel user in visitorOrder.ApprovalUsers)
            {
                if (!string.IsNullOrEmpty(user.WxMiniOpenID))
                {
                    Logger.GetRoot().Info(string.Format("正在给微信小程序用户【{0}】发送访客预约审核提醒【{1}】的模板消息......", user.WxMiniOpenID, user.TempMsgID));
                    templateMsg.ToUser = user.WxMiniOpenID;
                    // The send result is discarded; when the area has mini-program support turned
                    // off, each call returns false at once without any network request.
                    SendTemplateMsgToWxMini(templateMsg, miniDate, areaParams);
                }
            }
        }

        /// <summary>
        /// 发送审批访客预约模板消息
        /// </summary>
        /// <param name="visitorOrder">访客预约实体对象</param>
        /// <param name="areaParams">区域对象</param>
        public static void SendApproveVisitorOrderTemplateMsgToWxMini(VisitorOrderModel visitorOrder, AreaParamsModel areaParams)
        {
            // Returns silently when there is no visitor user or no mini-program openid.
            if (visitorOrder.VisitorUser == null || string.IsNullOrEmpty(visitorOrder.VisitorUser.WxMiniOpenID)) { return; }
            string openId = visitorOrder.VisitorUser.WxMiniOpenID;
            WXMiniSubscribeMsg templateMsg = new WXMiniSubscribeMsg();
            templateMsg.ToUser = openId;
            // The link ends with an empty msgId parameter.
            templateMsg.Url = string.Format("pages/guest/guestBookingInfo?id={0}&areaId={1}&msgId=", visitorOrder.AutoID, visitorOrder.AreaID);
            // Approved orders (status 1) use the success template and later the success tip, and
            // every other status uses the fail template and tip; the data keys chosen below follow
            // the same status test.
            if (visitorOrder.OrderStatus == 1)
            {
                templateMsg.TemplatID = Config.Get("wxmini.visitorOrderSuccess.template.id");
            }
            else {
                templateMsg.TemplatID = Config.Get("wxmini.visitorOrderFail.template.id");
            }
            string time = "";
            if (visitorOrder.UsefulDate.Date.CompareTo(visitorOrder.ExpireDate.Date) == 0)
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd") + " " + visitorOrder.UsefulDate.ToString("HH:mm") + "~" + visitorOrder.ExpireDate.ToString("HH:mm");
            }
            else
            {
                time = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
            }

            // All five value objects are built up front, and the branches below decide which keys
            // they are stored under; the fail layouts leave out the visitor-name object.
            JObject miniDate = new JObject();
            JObject miniField = new JObject();
            miniField["value"] = visitorOrder.VisitedName;
            JObject miniField2 = new JObject();
            miniField2["value"] = visitorOrder.VisitorName;
            JObject miniField3 = new JObject();
            miniField3["value"] = time;
            JObject miniField4 = new JObject();
            miniField4["value"] = string.IsNullOrEmpty(visitorOrder.Aim) ? "预约" : visitorOrder.Aim;
            JObject miniField5 = new JObject();
            // EnableQtbpmVisitor switches both outcomes to a second set of keyword names; for
            // example, on success the visited name goes to name2 normally but to thing24 with the
            // flag on.
            if (!areaParams.EnableQtbpmVisitor)
            {
                if (visitorOrder.OrderStatus == 1)
                {
                    miniDate["name2"] = miniField;
                    miniDate["name3"] = miniField2;
                    miniDate["date4"] = miniField3;
                    miniDate["phrase5"] = miniField4;
                    miniField5["value"] = Config.Get("wxmini.visitorOrderSuccess.template.tip");
                    miniDate["thing6"] = miniField5;
                }
                else {
                    miniDate["name1"] = miniField;
                    miniDate["date2"] = miniField3;
                    miniDate["phrase3"] = miniField4;
                    miniField5["value"] = Config.Get("wxmini.visitorOrderFail.template.tip");
                    miniDate["thing4"] = miniField5;
                }
            }
            else {
                if (visitorOrder.OrderStatus == 1)
                {
                    miniDate["thing24"] = miniField;
                    miniDate["thing61"] = miniField2;
                    miniDate["time55"] = miniField3;
                    miniDate["thing56"] = miniField4;
                    miniField5["value"] = Config.Get("wxmini.visitorOrderSuccess.template.tip");
                    miniDate["thing4"] = miniField5;
                }
                else
                {
                    miniDate["thing14"] = miniField;
                    miniDate["date2"] = miniField3;
                    miniDate["thing16"] = miniField4;
                    miniField5["value"] = Config.Get("wxmini.visitorOrderFail.template.tip");
                    miniDate["thing10"] = miniField5;
                }
            }

            Logger.GetRoot().Info(string.Format("正在给微信小程序用户【{0}】发送访客预约审核结果【{1}】的模板消息......", openId, visitorOrder.VisitorUser.TempMsgID));
            WXMsgUtil.SendTemplateMsgToWxMini(templateMsg, miniDate, areaParams);
        }
        #endregion

        #region 投诉报修模板消息
        /// <summary>
        /// 发送提交投诉报修微信公众号消息
        /// </summary>
        /// <param name="model">投诉报修模型</param>
        /// <param name="areaParams">区域参数</param>
        /// <returns>微信接口应答结果</returns>
        public static bool SendSubmitCommentTemplateMsg(CommentModel model, UserModel adminUser, AreaParamsModel areaParams)
        {
            // The admin's openid is used directly, with no lookup or subscription check, and the
            // link opens the comment by its AutoID.
            string openId = adminUser.WxOpenID;

            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            templateMsg.ToUser = openId;
            templateMsg.TemplatID = Config.Get("submitComment.template.id");
            templateMsg.TopColor = Config.Get("submitComment.template.topcolor");
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Comments/CommentSearch.aspx?from={0}&id={1}", ClientSystem.WX.ToString("D"), model.AutoID)));
            string otherColor = Config.Get("submitComment.template.othercolor");
            // Today's date in the yyyy年MM月dd pattern, taken at send time rather than from the
            // comment.
            string time = System.DateTime.Now.ToString("yyyy年MM月dd");
            string commentType = "";
            // CommentType 1, 2 and 3 map to 投诉, 报修 and 建议; any other value leaves the type text
            // empty.
            if(model.CommentType == 1)
            {
                commentType = "投诉";
            }else if(model.CommentType == 2)
            {
                commentType = "报修";
            }else if(model.CommentType == 3)
            {
                commentType = "建议";
            }
            string otherMessage = "";
            // A non-empty reply array appends （有新回复） to the title in the first line; a null or
            // empty array adds nothing.
            if (model.ListCommentReply != null && model.ListCommentReply.Length > 0)
            {
                otherMessage = "（有新回复）";
            }
            templateMsg.Data = new WXTemplatesMsgData();
            templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("submitComment.template.first", model.Title + otherMessage, commentType), Config.Get("submitComment.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(model.AreaName, otherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(time, otherColor);
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("submitComment.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送投诉报修【{1}】的微信公众号模板消息......", openId,model.AutoID));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams, null);
        }
        #endregion

        #region 停车状态通知
        /// <summary>
        /// 发送停车状态通知模板消息
        /// </summary>
        /// <param name="areaParams">区域对象</param>
        /// <param name="userID">用户ID</param>
        /// <param name="licensePlate">车牌号</param>
        /// <param name="parkLotName">停车场名称</param>
        /// <param name="inDate">入场时间</param>
        /// <param name="outDate">出场时间</param>
        /// <returns>微信应答</returns>
        public static bool SendParkLocationTemplateMsg(AreaParamsModel areaParams, int userID, string licensePlate, string parkLotName, DateTime? inDate, DateTime? outDate)
        {
            string firstMsg = null;
            string time = null;
            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            // The recipient is resolved before either timestamp is looked at, so a user without a
            // usable openid gets no message whatever the dates.
            templateMsg.ToUser = GetOpenID(userID, areaParams);
            if (string.IsNullOrEmpty(templateMsg.ToUser))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送停车状态通知【{1},{2},{3}】。", userID, areaParams.AreaNo, licensePlate, parkLotName));
                return false;
            }

            // An entry time wins when both are set; with only an exit time the second first-line
            // key is used; with neither, the first line and keynote 4 stay null.
            if (inDate.HasValue)
            {
                firstMsg = Config.Get("parkLocation.template.first");
                time = inDate.Value.ToString("yyyy-MM-dd HH:mm");
            }
            else if (outDate.HasValue)
            {
                firstMsg = Config.Get("parkLocation.template.first2");
                time = outDate.Value.ToString("yyyy-MM-dd HH:mm");
            }

            templateMsg.TemplatID = Config.Get("parkLocation.template.id");
            templateMsg.TopColor = Config.Get("parkLocation.template.topcolor");
            // Links to the same payment page as the entry notice, but takes the area id from
            // areaParams rather than from a record.
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Park/ParkPay.aspx?from={0}&lp={1}&a={2}&t={3}", ClientSystem.WX.ToString("D"), licensePlate, areaParams.AreaID, QRCodeType.InQRCode.ToString("D"))));
            string otherColor = Config.Get("parkLocation.template.othercolor");
            templateMsg.Data = new WXTemplatesMsgData();
            templateMsg.Data.First = new WXTemplatesMsgDataItem(firstMsg, Config.Get("parkLocation.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(licensePlate, otherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(parkLotName, otherColor);
            templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(time, otherColor);
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("parkLocation.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车状态通知【{1}】的模板消息......", userID, parkLotName));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
        }
        #endregion

        #region 发送开票成功通知

        /// <summary>
        /// 发送开票成功通知
        /// </summary>
        /// <param name="areaParams">车场参数</param>
        /// <param name="userID">用户</param>
        /// <param name="einvoiceID">电子发票ID</param>
        /// <param name="openDate">开票时间</param>
        /// <param name="invoiceCode">发票编码</param>
        /// <param name="invoiceNumber">发票号码</param>
        /// <param name="xfmc">销方名称</param>
        /// <param name="gfmc">购方名称</param>
        /// <param name="amount">开票金额</param>
        /// <param name="licensePlate">车牌号</param>
        /// <returns>微信接口应答结果</returns>
        /// <remarks>TM000487　交易成功通知</remarks>
        public static bool SendEInvoiceOpenTemplateMsg(AreaParamsModel areaParams, int userID, long einvoiceID, DateTime openDate, string invoiceCode, string invoiceNumber, string xfmc, string gfmc, decimal amount, string licensePlate)
        {
            // The recipient is resolved before anything is built, and a missing openid returns
            // false with a warning naming the plate.
            string openId = GetOpenID(userID, areaParams);
            if (string.IsNullOrEmpty(openId))
            {
                Logger.GetRoot().Warn(string.Format("用户【{0}】不存在微信用户ID，不需要发送开票成功通知【{1},{2}】。", userID, areaParams.AreaNo, licensePlate));
                return false;
            }

            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            templateMsg.ToUser = openId;
            templateMsg.TemplatID = Config.Get("einvoiceOpen.template.id");
            templateMsg.TopColor = Config.Get("einvoiceOpen.template.topcolor");
            // The link opens the invoice file page by the electronic invoice id.
            templateMsg.Url = WXMenu.CreateWXUrl(HttpHelper.FixUrl(string.Format("Invoice/EInvoiceFile.aspx?from={0}&id={1}", ClientSystem.WX.ToString("D"), einvoiceID)));
            string otherColor = Config.Get("einvoiceOpen.template.othercolor");
            templateMsg.Data = new WXTemplatesMsgData();
            templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("einvoiceOpen.template.first"), Config.Get("einvoiceOpen.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(openDate.ToString("yyyy-MM-dd HH:mm"), otherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(invoiceNumber, otherColor);
            templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(xfmc, otherColor);
            templateMsg.Data.KeyNote4 = new WXTemplatesMsgDataItem(gfmc, otherColor);
            templateMsg.Data.KeyNote5 = new WXTemplatesMsgDataItem(amount.ToString("N2") + "元", otherColor);
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("einvoiceOpen.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送开票成功通知【{1}】的模板消息......", userID, licensePlate));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams,null);
        }

        /// <summary>
        /// 发送开票余量不足通知
        /// </summary>
        /// <param name="areaParams">车场参数</param>
        /// <param name="userID">管理员</param>
        /// <param name="areaName">车场名称</param>
        /// <param name="remainNumber">发票余量</param>
        /// <param name="sendDate">发送时间</param>
        /// <param name="openEinvoiceAccount">开票账户</param>
        /// <returns>微信接口应答结果</returns>
        /// <remarks>发票余量不足提示</remarks>
        public static bool SendEInvoiceOpenRemainNumberMsg(AreaParamsModel areaParams, int userID, string areaName, int remainNumber, DateTime sendDate, string openEinvoiceAccount)
        {
            // Notifies an administrator by user id, under the same openid and subscription rule as
            // the user notices.
            string openId = GetOpenID(userID, areaParams);
            if (string.IsNullOrEmpty(openId))
            {
                Logger.GetRoot().Warn(string.Format("管理员【{0}】不存在微信用户ID，不需要发送电子发票余量通知。", userID));
                return false;
            }

            WXTemplatesMsg templateMsg = new WXTemplatesMsg();
            templateMsg.ToUser = openId;
            templateMsg.TemplatID = Config.Get("einvoiceOpenRemainNumber.template.id");
            templateMsg.TopColor = Config.Get("einvoiceOpenRemainNumber.template.topcolor");
            // The Url is set to an empty string, so this notice carries no link.
            templateMsg.Url = "";
            string otherColor = Config.Get("einvoiceOpenRemainNumber.template.othercolor");
            templateMsg.Data = new WXTemplatesMsgData();
            templateMsg.Data.First = new WXTemplatesMsgDataItem(Config.Get("einvoiceOpenRemainNumber.template.first.wx"), Config.Get("einvoiceOpenRemainNumber.template.firstcolor"));
            templateMsg.Data.KeyNote1 = new WXTemplatesMsgDataItem(areaName, otherColor);
            templateMsg.Data.KeyNote2 = new WXTemplatesMsgDataItem(sendDate.ToString("yyyy-MM-dd HH:mm:ss"), otherColor);
            templateMsg.Data.KeyNote3 = new WXTemplatesMsgDataItem(Convert.ToString(remainNumber), otherColor);
            templateMsg.Data.Remark = new WXTemplatesMsgDataItem(Config.Get("einvoiceOpenRemainNumber.template.remark"), otherColor);
            Logger.GetRoot().Info(string.Format("正在给管理员【{0}】发送电子发票余量通知的模板消息......", userID));
            return WXMsgUtil.SendTemplateMsg(templateMsg, areaParams, null);
        }
        #endregion

        #region 工具方法
        /// <summary>
        /// 获取或初始化用户对象
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>用户对象</returns>
        private static string GetOpenID(int userId, AreaParamsModel areaParams)
        {
            // Returns the openid only when the user exists and either the area ignores
            // subscription or the user is subscribed. An unsubscribed user yields null unless
            // IgnoreSubscribeOnSendWXMsg is true, while a subscribed user passes either way. The
            // openid itself may still be null or empty, which every caller here treats as "do not
            // send".
            UserModel user = GetUser(userId);
            if (user == null || !(areaParams.IgnoreSubscribeOnSendWXMsg || user.WXIsSubscribed))
            {
                return null;
            }
            return user.WxOpenID;
        }

        /// <summary>
        /// 获取指定用户ID的对象
        /// </summary>
        /// <returns>User对象</returns>
        private static UserModel GetUser(int userId)
        {
            // Any exception from the web service is logged and turned into null, as is a result
            // whose Data is missing or not a UserModel, so callers cannot tell a failure from a
            // missing user.
            try
            {
                CAToneUserWebService user = ObjectFactory.GetWebService<CAToneUserWebService>();
                ResResult resResult = user.GetUser(userId);
                if (resResult.Data != null)
                {
                    return resResult.Data as UserModel;
                }
            }
            catch (Exception E)
            {
                Logger.GetRoot().Error("无法获取当前用户信息。", E);
            }
            return null;
        }
        #endregion

        #region 发送微信模板消息

        /// <summary>
        /// 微信发起POST请求,发送模板消息
        /// </summary>
        /// <param name="templatesMsg">要发送的模板消息对象</param>
        /// <returns>微信接口请求应答结果</returns>
        /// <remarks>
        /// 模板消息接口文档地址:https://mp.weixin.qq.com/wiki?t=resource/res_main&amp;id=mp1433751277
        /// </remarks>
        public static bool SendTemplateMsg(WXTemplatesMsg templatesMsg, AreaParamsModel areaParams, JObject msgData)
        {
            // Entry point for first attempts; retry false lets a token error trigger one refresh
            // and resend.
            return SendTemplateMsg(templatesMsg, areaParams, msgData, false);
        }

        /// <summary>
        /// 微信发起POST请求,发送模板消息
        /// </summary>
        /// <param name="templatesMsg">要发送的模板消息对象</param>
        /// <returns>微信接口请求应答结果</returns>
        /// <remarks>
        /// 模板消息接口文档地址:https://mp.weixin.qq.com/wiki?t=resource/res_main&amp;id=mp1433751277
        /// </remarks>
        public static bool SendTemplateMsg(WXTemplatesMsg templatesMsg, AreaParamsModel areaParams, JObject msgData, bool retry)
        {
            string url = "https://api.weixin.qq.com/cgi-bin/message/template/send?access_token={0}";
            HttpWebResponse webResponse = null;
            string message = null;
            string saveLog = retry ? "重新" : "";
            string accessToken = null;

            // Without msgData the whole object is serialized by ObjectFactory. With it, the object
            // is converted through Json.NET and its "data" property is overwritten by msgData,
            // which is how the configured-field visitor messages supply their own keyword layout.
            if (msgData == null)
            {
                message = ObjectFactory.JsonSerialize(templatesMsg);
            }
            else
            {
                JObject jsonMsg = (JObject)JObject.FromObject(templatesMsg);
                jsonMsg["data"] = msgData;
                message = jsonMsg.ToString(Formatting.None);
            }
            // The retry path refreshes the token before sending. For a directly configured
            // account, the token manager's Refresh result decides. For a third-party authorized
            // account, the authorizer token is refreshed with its stored refresh token and counts
            // as success if nothing throws. Any exception leaves refresh false, which ends the
            // retry with false.
            if (retry)
            {
                bool refresh = false;
                try
                {
                    if (!WXPayUtil.IsThirdParty)
                    {
                        refresh = WXAccessTokenManager.GetManager().Refresh();
                    }
                    else
                    {
                        var authAccessToken = WXAuthorizationManager.Instance.GetAuthorizerAccessToken(WXPayUtil.AuthorizerAppId);
                        string refreshToken = authAccessToken.AuthorizerRefreshToken;
                        WXAuthorizationManager.Instance.RefreshAuthorizerAccessToken(WXPayUtil.AuthorizerAppId, refreshToken);
                        refresh = true;
                    }
                }
                catch (Exception)
                {
                }

                if (!refresh)
                {
                    Logger.GetRoot().Error("刷新access token时出现错误,无法重新发送模板消息。");
                    return false;
                }
                Logger.GetRoot().Info(string.Format("正在重新发送模板消息......\r\n{0}", message));
            }
            else
            {
                // First attempts log the payload at Debug level, retries at Info.
                Logger.GetRoot().Debug(string.Format("正在发送模板消息......\r\n{0}", message));
            }
            try
            {
                // The token source matches the refresh choice above: the authorizer token in
                // third-party mode, the account's own token manager otherwise.
                if (WXPayUtil.IsThirdParty)
                {
                    var authAccessToken = WXAuthorizationManager.Instance.GetAuthorizerAccessToken(WXPayUtil.AuthorizerAppId);
                    accessToken = authAccessToken.AuthorizerAccessToken;
                }
                else
                {
                    accessToken = WXAccessTokenManager.GetManager().AccessToken.Token;
                }
                // The JSON body is posted with a form-urlencoded content type; an exception from
                // the token lookup or the request is logged and returns false without a retry.
                webResponse = HttpHelper.CreatePostHttpResponse(string.Format(url, accessToken), message, 10000, null, null, null, "application/x-www-form-urlencoded", null);
            }
            catch (Exception E)
            {
                Logger.GetRoot().Error(saveLog + "发送模板消息时出现错误。", E);
                return false;
            }
            string content = HttpHelper.GetResponseString(webResponse);
            Logger.GetRoot().Debug(saveLog + "发送模板消息的应答结果：" + content);
            // Success means the body is a JSON object whose errcode text equals the numeric string
            // of WXGlobalErrCode.Success; a body that is not a JSON object counts as failure.
            JObject jResult = JsonConvert.DeserializeObject(content) as JObject;
            bool result = jResult != null && ((jResult["errcode"]).ToString() == WXGlobalErrCode.Success.ToString("D"));
            if (!result)
            {
                Logger.GetRoot().Error(saveLog + "发送模板消息时出现错误：" + content + ", Message:\r\n" + message);
                // Only a failed first attempt with errcode 40001 or 42001 is resent, through the
                // retry overload, which never recurses again, so at most two requests are made.
                // For example, a first reply of 42001 leads to a token refresh and one more post
                // whose result is returned.
                if (!retry && jResult != null && ((jResult["errcode"]).ToString() == "40001" || (jResult["errcode"]).ToString() == "42001"))
                {
                    return SendTemplateMsg(templatesMsg, areaParams, msgData, true);
                }
            }
            return result;
        }

        /// <summary>
        /// 微信发起POST请求,发送消息
        /// </summary>
        /// <param name="templatesMsg">要发送的模板消息对象</param>
        /// <param name="areaParams">区域参数</param>
        /// <returns>微信接口请求应答结果</returns>
        public static bool SendUniformMsg(WXUniformMsg templatesMsg, AreaParamsModel areaParams)
        {
            return SendUniformMsg(templatesMsg, areaParams, false);
        }

        /// <summary>
        /// 微信发起POST请求,发送消息
        /// </summary>
        /// <param name="templatesMsg">要发送的消息对象</param>
        /// <param name="areaParams">区域参数</param>
        /// <param name="retry">是否重试</param>
        /// <returns>微信接口请求应答结果</returns>
        public static bool SendUniformMsg(WXUniformMsg templatesMsg, AreaParamsModel areaParams, bool retry)
        {
            // Mini-program sending is gated by the area's EnableWxMini flag; when it is off, the
            // method returns false without touching tokens or the network.
            if (!areaParams.EnableWxMini)
            {
                return false;
            }
            string url = "https://api.weixin.qq.com/cgi-bin/message/wxopen/template/uniform_send?access_token={0}";
            string saveLog = retry ? "重新" : "";
            HttpWebResponse webResponse = null;
            string message = ObjectFactory.JsonSerialize(templatesMsg);
            if (retry)
            {
                // The retry forces a new mini-program token for the area's app id; a null result,
                // a non-zero ErrCode or an empty Token abandons the retry with false.
                WXAccessToken jwat = WXMiniAccessTokenManager.GetManager().UpdateAccessToken(areaParams.WxMiniAppID);
                if (jwat == null || jwat.ErrCode != 0 || string.IsNullOrEmpty(jwat.Token))
                {
                    Logger.GetRoot().Error("刷新微信小程序access token时出现错误,无法重新发送模板消息。");
                    return false;
                }
                Logger.GetRoot().Info(string.Format("正在重新发送微信小程序模板消息......\r\n{0}", message));
            }
            else
            {
                Logger.GetRoot().Debug(string.Format("正在发送微信小程序模板消息......\r\n{0}", message));
            }
            try
            {
                // The token is looked up by the area's mini-program app id each time a request is
                // made.
                webResponse = HttpHelper.CreatePostHttpResponse(string.Format(url, WXMiniAccessTokenManager.GetManager().GetAccessToken(areaParams.WxMiniAppID).Token), message, 10000, null, null, null, "application/x-www-form-urlencoded", null);
            }
            catch (Exception E)
            {
                Logger.GetRoot().Error(saveLog + "发送微信小程序模板消息时出现错误。", E);
                return false;
            }
            string content = HttpHelper.GetResponseString(webResponse);
            Logger.GetRoot().Debug(saveLog + "发送微信小程序模板消息的应答结果：" + content);
            JObject jResult = JsonConvert.DeserializeObject(content) as JObject;
            bool result = jResult != null && ((jResult["errcode"]).ToString() == WXGlobalErrCode.Success.ToString("D"));
            if (!result)
            {
                // The failure log lists keynotes 1 to 5 of the inner mini-program template data,
                // substituting "" for unset items, with the retry prefix placed first through
                // index 6.
                Logger.GetRoot().Error(string.Format("{6}发送微信小程序模板消息【{0},{1},{2},{3},{4}】时出现错误：{5}",
                    templatesMsg.WXMiniTemplatesMsg.Data.KeyNote1 == null ? "" : templatesMsg.WXMiniTemplatesMsg.Data.KeyNote1.Value,
                    templatesMsg.WXMiniTemplatesMsg.Data.KeyNote2 == null ? "" : templatesMsg.WXMiniTemplatesMsg.Data.KeyNote2.Value,
                    templatesMsg.WXMiniTemplatesMsg.Data.KeyNote3 == null ? "" : templatesMsg.WXMiniTemplatesMsg.Data.KeyNote3.Value,
                    templatesMsg.WXMiniTemplatesMsg.Data.KeyNote4 == null ? "" : templatesMsg.WXMiniTemplatesMsg.Data.KeyNote4.Value,
                    templatesMsg.WXMiniTemplatesMsg.Data.KeyNote5 == null ? "" : templatesMsg.WXMiniTemplatesMsg.Data.KeyNote5.Value,
                    content, saveLog));
                // Unlike the Official Account sender, only errcode 40001 triggers the single retry
                // here.
                if (!retry && jResult != null && (jResult["errcode"]).ToString() == "40001")
                {
                    return SendUniformMsg(templatesMsg, areaParams, true);
                }
            }
            return result;
        }

        /// <summary>
        /// 微信发起POST请求,发送模板消息到微信小程序用户消息
        /// </summary>
        /// <param name="templatesMsg">要发送的模板消息对象</param>
        /// <param name="templatesData">消息对象data转换后的JObject对象</param>
        /// <returns>微信接口请求应答结果</returns>
        public static bool SendTemplateMsgToWxMini(WXMiniSubscribeMsg templatesMsg, JObject templatesData, AreaParamsModel areaParams)
        {
            // First-attempt entry; the data JObject travels separately because callers build the
            // subscribe message's data block as free-form JSON.
            return SendTemplateMsgToWxMini(templatesMsg, templatesData, areaParams, false);
        }

        /// <summary>
        /// 微信发起POST请求,发送模板消息到微信小程序用户消息
        /// </summary>
        /// <param name="templatesMsg">要发送的模板消息对象</param>
        /// <param name="templatesData">消息对象data转换后的JObject对象</param>
        /// <returns>微信接口请求应答结果</returns>
        public static bool SendTemplateMsgToWxMini(WXMiniSubscribeMsg templatesMsg, JObject templatesData, AreaParamsModel areaParams, bool retry)
        {
            if (!areaParams.EnableWxMini)
            {
                return false;
            }
            string url = "https://api.weixin.qq.com/cgi-bin/message/subscribe/send?access_token={0}";
            HttpWebResponse webResponse = null;
            string saveLog = retry ? "重新" : "";
            // The message is converted with Json.NET and its "data" property set to templatesData,
            // so the keys chosen by the caller go out unchanged.
            JObject jsonMsg = (JObject)JObject.FromObject(templatesMsg);
            jsonMsg["data"] = templatesData;
            string message = jsonMsg.ToString(Formatting.None);
            if (retry)
            {
                WXAccessToken jwat = WXMiniAccessTokenManager.GetManager().UpdateAccessToken(areaParams.WxMiniAppID);
                if (jwat == null || jwat.ErrCode != 0 || string.IsNullOrEmpty(jwat.Token))
                {
                    Logger.GetRoot().Error("刷新微信小程序access token时出现错误,无法重新发送模板消息。");
                    return false;
                }
                Logger.GetRoot().Info(string.Format("正在重新发送微信小程序模板消息......\r\n{0}", message));
            }
            else
            {
                Logger.GetRoot().Debug(string.Format("正在发送微信小程序模板消息......\r\n{0}", message));
            }
            try
            {
                webResponse = HttpHelper.CreatePostHttpResponse(string.Format(url, WXMiniAccessTokenManager.GetManager().GetAccessToken(areaParams.WxMiniAppID).Token), message, 10000, null, null, null, "application/x-www-form-urlencoded", null);
            }
            catch (Exception E)
            {
                Logger.GetRoot().Error(saveLog+"发送微信小程序模板消息时出现错误。", E);
                return false;
            }
            string content = HttpHelper.GetResponseString(webResponse);
            Logger.GetRoot().Debug(saveLog+"发送微信小程序模板消息的应答结果：" + content);
            JObject jResult = JsonConvert.DeserializeObject(content) as JObject;
            bool result = jResult != null && ((jResult["errcode"]).ToString() == WXGlobalErrCode.Success.ToString("D"));
            if (!result)
            {
                Logger.GetRoot().Error(string.Format("{0}发送微信小程序模板消息时出现错误：{1}\r\n{2}", saveLog, content, message));
                // As in SendUniformMsg, only errcode 40001 on a first attempt leads to one retry
                // after a token refresh.
                if (!retry && jResult != null && (jResult["errcode"]).ToString() == "40001")
                {
                    return SendTemplateMsgToWxMini(templatesMsg, templatesData, areaParams, true);
                }
            }
            return result;
        }
        #endregion

        #region 获取模板编号
        /// <summary>
        /// 通过获取模板库OPENTM205330732模板编号
        /// 获取模板编号
        /// </summary>
        /// <returns>模板编号</returns>
        private static string GetTemplateID()

        {
            // Asks the WeChat API to add the template named by TemplateIDShort to the account and
            // returns the resulting template_id. There are three outcomes: the id on success, an
            // empty string when the API answers with an error code, and null when the request
            // throws.
            string apiUrl = "https://api.weixin.qq.com/cgi-bin/template/api_add_template?access_token={0}";

            HttpWebResponse webResponse = null;
            try
            {
                // The body is hand-built JSON. The account's own token manager is always used,
                // with no third-party branch and no retry.
                webResponse = HttpHelper.CreatePostHttpResponse(string.Format(apiUrl, WXAccessTokenManager.GetManager().AccessToken.Token), "{\"template_id_short\":\"" + TemplateIDShort + "\"}", 10000, null, null, null, "application/x-www-form-urlencoded", null);
               
            }
            catch (Exception E)
            {
                Logger.GetRoot().Error("获取模板编号时出现错误。", E);
                return null;
            }
            string content = HttpHelper.GetResponseString(webResponse);
            Logger.GetRoot().Debug("获取模板编号的应答结果：" + content);
            JObject result = JsonConvert.DeserializeObject(content) as JObject;
            return (result != null && (result["errcode"]).ToString() == WXGlobalErrCode.Success.ToString("D")) ? (result["template_id"]).ToString() : string.Empty;
        }
        #endregion
        #region 获取模板配置
        /// <summary>
        /// 获取模板配置
        /// </summary>
        /// <returns>模板配置</returns>
        private static TempMsgConfigModel GetTemplateMsgConfig(int msgType, int platformType)
        {

            // Asks the message web service for the template config of the given message and
            // platform types; Data that is missing or not a TempMsgConfigModel yields null.
            // Exceptions are not caught, so they reach the cached property getters and their
            // callers.
            CAToneMsgWebService msg = ObjectFactory.GetWebService<CAToneMsgWebService>();
            ResResult resResult = msg.GetTempMsgConfig(msgType, platformType);
            return resResult.Data != null ? resResult.Data as TempMsgConfigModel : null;
        }
        #endregion
    }
}
