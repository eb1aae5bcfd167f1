/*
 * Builds and sends Alipay life-account template messages for parking, access-control, visitor,
 * complaint and e-invoice events, and also wraps four Alipay mobile-public APIs. Each
 * Send...TemplateMsg method first gets a recipient Alipay user ID. It looks the ID up through
 * GetOpenID or GetUser, which call the user web service, or it takes the ID from a parameter. It
 * then fills an AlipayTemplatesMsg with a template ID, colours and text read from Config keys and
 * hands it to SendTemplateMsg. SendTemplateMsg serializes the message to JSON, posts it through
 * SingleSend, turns the Alipay result code into true or false, and catches every exception as a
 * logged false. Most messages carry an Alipay OAuth authorize link whose redirect_uri points back
 * to a page of this site, and the class keeps no state between calls.
 */
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using System;
using System.Web;

namespace tordenia.AlipayServices.Msg
{
    /// <summary>
    /// 模板消息辅助
    /// </summary>
    public class AlipayMsgUtil
    {
        /// <summary>
        /// 发送客服消息给用户。
        /// </summary>
        /// <returns></returns>
        public static string CustomSend(string bizContent)
        {
            // Each wrapper follows the same sequence. It creates the request object, puts the
            // caller's JSON string into BizContent unchanged, builds a DefaultAopClient from
            // AlipayConfig and executes. Nothing in these wrappers catches exceptions, so anything
            // thrown by Execute reaches the caller.
            AlipayMobilePublicMessageCustomSendRequest request = new AlipayMobilePublicMessageCustomSendRequest();
            request.BizContent = bizContent;
            var dict = request.GetParameters();
            // A new client is built on every call from AlipayConfig's server URL, app ID and
            // merchant private key, so no client instance is shared between calls.
            IAopClient client = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey, true);
            var response = client.Execute(request);

            // The result code is not checked here, so a caller must read it from this raw body
            // text.
            return response.Body;
        }

        /// <summary>
        /// 推送图文信息给用户(case：全网发文)
        /// </summary>
        public static string TotalSend(string bizContent)
        {
            // Same sequence as CustomSend, with the total-send request type; bizContent is again
            // passed through as given.
            AlipayMobilePublicMessageTotalSendRequest request = new AlipayMobilePublicMessageTotalSendRequest();
            request.BizContent = bizContent;
            var dict = request.GetParameters();
            IAopClient client = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey, true);
            var response = client.Execute(request);

            return response.Body;
        }

        /// <summary>
        /// 函数服务接口。
        /// </summary>
        /// <param name="bizContent"></param>
        /// <returns></returns>
        public static string ShortlinkCreate(string bizContent)
        {
            // Same sequence with the short-link create request, again returning the unparsed
            // response body.
            AlipayMobilePublicShortlinkCreateRequest request = new AlipayMobilePublicShortlinkCreateRequest();

            request.BizContent = bizContent;
            var dict = request.GetParameters();
            IAopClient client = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey, true);
            var response = client.Execute(request);

            return response.Body;
        }

        /// <summary>
        /// 单聊接口（生活号）
        /// </summary>
        public static AlipayMobilePublicMessageSingleSendResponse SingleSend(string bizContent)
        {
            // Unlike the three wrappers above, this one returns the typed response, so
            // SendTemplateMsg can read Code and Msg directly.
            AlipayMobilePublicMessageSingleSendRequest request = new AlipayMobilePublicMessageSingleSendRequest();

            request.BizContent = bizContent;

            var dict = request.GetParameters();
            IAopClient client = new DefaultAopClient(AlipayConfig.ServerUrl, AlipayConfig.AppID, AlipayConfig.MerchantPrivateKey, true);
            AlipayMobilePublicMessageSingleSendResponse response = client.Execute(request);

            return response;

        }

        /// <summary>
        /// 推送模板消息（生活号）给用户(case：全网发文)
        /// </summary>
        public static bool SendTemplateMsg(AlipayTemplatesMsg templatesMsg)
        {
            try
            {
                // The message object is serialized to JSON, logged at debug level, and becomes the
                // BizContent of a single-send request.
                var jsonStr = ObjectFactory.JsonSerialize<AlipayTemplatesMsg>(templatesMsg);
                Logger.GetRoot().Debug(string.Format("正在发送模板消息......\r\n{0}", jsonStr));
                var responseModel = SingleSend(jsonStr);
                // Success means the response Code string equals AlipayGlobalCode.Success formatted
                // with "D", which gives the enum's numeric value as a decimal string. Any other
                // code, including an empty one, counts as failure and its Msg is logged.
                if (responseModel.Code == AlipayGlobalCode.Success.ToString("D"))
                {
                    return true;
                }
                else
                {
                    Logger.GetRoot().Error("发送模板消息时出现错误:" + responseModel.Msg);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from serialization, from the client, or from reading Code on a null
                // response all end here. The builder methods therefore get only true or false from
                // this step, never an exception.
                Logger.GetRoot().Error("发送模板消息时出现错误。", ex);
                return false;
            }

        }

        /// <summary>
        /// 发送停车预约成功支付宝模板消息
        /// </summary>
        /// <param name="parkBook">预约信息</param>
        public static bool SendParkBookSuccessTemplateMsg(tordenia.CATone.WSModel.BookingOrderModel parkBook, tordenia.CATone.WSModel.AreaParamsModel areaParams)
        {
            // Builds the booking-success notice; the recipient is the user who created the
            // booking, found by CreateOperID.
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = GetOpenID(parkBook.CreateOperID);
            // Without an Alipay user ID there is no one to address, so the method logs a warning
            // and returns false before any template data is read.
            if (string.IsNullOrEmpty(msg.ToUser)) { Logger.GetRoot().Warn(string.Format("用户【{0}】不存在支付宝用户ID，不需要发送停车预约成功通知。", parkBook.CreateOperID)); return false; }

            msg.Template = new AlipayTemplatesMsgTemplate();
            // Every builder reads its template ID from its own config key, so a template can be
            // swapped in configuration without code changes.
            msg.Template.TemplatID = Config.Get("parkBook.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("parkBook.template.topcolor");
            // The click-through link is Alipay's OAuth authorize page. The site page and its query
            // string go through HttpHelper.FixUrl and are then URL-encoded, so their own ? and &
            // stay inside the redirect_uri value and do not become extra parameters of the
            // authorize URL. The from parameter carries ClientSystem.Ali as a decimal number.
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Park/ParkBookSearch.aspx?from={0}&orderNo={1}&areaID={2}", ((int)ClientSystem.Ali).ToString("d"), parkBook.OrderNo, parkBook.AreaID), null)));
            msg.Template.Data.ActionName = Config.Get("parkBook.template.actionname");

            // otherColor is shared by every keynote and by the remark; only First has its own
            // colour key.
            string otherColor = Config.Get("parkBook.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("parkBook.template.first", parkBook.CreateDate.ToString("yyyy-MM-dd H时m分")),
                Config.Get("parkBook.template.firstcolor"));
            // KeyNote1 is the area number and KeyNote2 is the booking credential.
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(parkBook.Credential, otherColor);

            // When start and end fall on the same calendar day, the date is printed once. For
            // example, a start of 08:00 and an end of 18:00 on one day give "yyyy-MM-dd
            // 08:00~18:00" with the real date. Otherwise the model's own StartTimeStr and
            // EndTimeStr are joined with "~".
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem((parkBook.StartTime.Date.CompareTo(parkBook.EndTime.Date) == 0 ? (parkBook.StartTime.ToString("yyyy-MM-dd") + " " + parkBook.StartTime.ToString("HH:mm") + "~" + parkBook.EndTime.ToString("HH:mm")) : (parkBook.StartTimeStr + "~" + parkBook.EndTimeStr)), otherColor);
            // Entry and exit controller names fill KeyNote4 and KeyNote5 only when
            // ShowBookingController is set; otherwise those two keynotes stay unset.
            if (parkBook.ShowBookingController)
            {
                msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem(parkBook.InControllerNames, otherColor);
                msg.Template.Data.KeyNote5 = new AlipayTemplatesMsgDataItem(parkBook.OutControllerNames, otherColor);
            }
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("parkBook.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车预约成功【{1}】的模板消息......", parkBook.CreateOperID, areaParams.AreaNo));
            // The result is SendTemplateMsg's, so false here means an Alipay error code or a
            // caught exception; the missing-recipient case returned earlier.
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送停车预约失败支付宝模板消息
        /// </summary>
        /// <param name="parkBook">预约信息</param>
        public static bool SendParkBookFailTemplateMsg(BookingOrderModel parkBook, AreaParamsModel areaParams)
        {
            // Builds the booking-failure notice for the booking's creator. It uses the
            // parkBookFail.* config keys and the same OAuth link to the booking search page as the
            // success notice.
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = GetOpenID(parkBook.CreateOperID);

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("parkBookFail.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("parkBookFail.template.topcolor");
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Park/ParkBookSearch.aspx?from={0}&orderNo={1}&areaID={2}", ((int)ClientSystem.Ali).ToString("d"), parkBook.OrderNo, parkBook.AreaID), null)));
            msg.Template.Data.ActionName = Config.Get("parkBookFail.template.actionname");

            string otherColor = Config.Get("parkBookFail.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("parkBookFail.template.first", parkBook.CreateDate.ToString("H时m分")),
                Config.Get("parkBookFail.template.firstcolor"));
            // The keynotes sit one slot later than in the success template: KeyNote1 is the
            // creation date, KeyNote2 the area, KeyNote3 the credential and KeyNote4 the time
            // span.
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(parkBook.CreateDate.ToString("yyyy-MM-dd"), otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(parkBook.Credential, otherColor);
            // The time span follows the same one-day versus multi-day rule as the success notice.
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem((parkBook.StartTime.Date.CompareTo(parkBook.EndTime.Date) == 0 ? (parkBook.StartTime.ToString("yyyy-MM-dd") + " " + parkBook.StartTime.ToString("HH:mm") + "~" + parkBook.EndTime.ToString("HH:mm")) : (parkBook.StartTimeStr + "~" + parkBook.EndTimeStr)), otherColor);

            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("parkBookFail.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车预约失败【{1}】的模板消息......", parkBook.CreateOperID, areaParams.AreaNo));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送车辆进场支付宝模板消息
        /// </summary>
        /// <param name="carIn">进场记录</param>
        public static bool SendParkInTemplateMsg(CarInOutModel carIn, AreaParamsModel areaParams)
        {

            // Builds the car-entry notice for the user on the in/out record, using the parkIn.*
            // keys.
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = GetOpenID(carIn.UserID);
            // The warning includes the area number and licence plate, so a skipped notice can be
            // traced to the car.
            if (string.IsNullOrEmpty(msg.ToUser)) { Logger.GetRoot().Warn(string.Format("用户【{0}】不存在支付宝用户ID，不需要发送车辆入场通知【{1},{2}】。", carIn.UserID, areaParams.AreaNo, carIn.LicensePlate)); return false; }

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("parkIn.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("parkIn.template.topcolor");
            // This link opens the payment page, not a search page. The lp, a and t parameters
            // carry the plate, the area ID and QRCodeType.Undefined as a number.
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Park/ParkPay.aspx?from={0}&lp={1}&a={2}&t={3}", ((int)ClientSystem.Ali).ToString("d"), carIn.LicensePlate, carIn.AreaID, ((int)QRCodeType.Undefined).ToString("d")), null)));
            msg.Template.Data.ActionName = Config.Get("parkIn.template.actionname");

            string otherColor = Config.Get("parkIn.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("parkIn.template.first", areaParams.AreaNo),
                Config.Get("parkIn.template.firstcolor"));
            // KeyNote3 is the entry time to the minute, in 24-hour form.
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(carIn.LicensePlate, otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(carIn.InDate.ToString("yyyy-MM-dd HH:mm"), otherColor);
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("parkIn.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送车辆入场通知【{1}】的模板消息......", carIn.UserID, areaParams.AreaNo));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送门禁人员进场/离场支付宝模板消息
        /// </summary>
        /// <param name="acssIn">进/离场记录</param>
        public static bool SendAcssInTemplateMsg(AcssInOutModel acssIn, AreaParamsModel areaParams)
        {

            // Builds the access-control in/out notice for the record's user with the acssIn.*
            // keys.
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = GetOpenID(acssIn.UserID);
            if (string.IsNullOrEmpty(msg.ToUser)) { Logger.GetRoot().Warn(string.Format("用户【{0}】不存在支付宝用户ID，不需要发送门禁人员入场通知【{1},{2}】。", acssIn.UserID, areaParams.AreaNo, acssIn.LicensePlate)); return false; }

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("acssIn.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("acssIn.template.topcolor");
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Park/AcssIODataSearch.aspx?from={0}&a={1}&autoid={2}", ((int)ClientSystem.Ali).ToString("d"), acssIn.SeqNo, acssIn.SeqNo), null)));
            msg.Template.Data.ActionName = Config.Get("acssIn.template.actionname");

            // In the First line below, IOFlag 1 selects "入" and any other value selects "出". That
            // text is passed to Config.Get together with the area number.
            string otherColor = Config.Get("acssIn.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("acssIn.template.first", areaParams.AreaNo, acssIn.IOFlag == 1 ? "入" : "出"),
                Config.Get("acssIn.template.firstcolor"));
            // The keynotes are the area, the gate name, the person's name and the event time to
            // the minute.
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(acssIn.GateName, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(acssIn.UserName, otherColor);
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem(acssIn.IODate.ToString("yyyy-MM-dd HH:mm"), otherColor);
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("acssIn.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送门禁人员入场通知【{1}】的模板消息......", acssIn.UserID, areaParams.AreaNo));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送支付成功的模板消息
        /// </summary>
        public static bool SendPayTemplateMsg(OrderModel order, AreaParamsModel areaParams, int freeLeaveMinutes)
        {
            // Dispatches on ChargeType; any charge type other than the two handled returns false
            // without sending anything.
            bool success = false;

            /// 停车缴费
            if (order.ChargeType == ChargeType.ParkCharge)
            {
                // For parking charges, WorkStationNo is parsed as the user ID whose Alipay ID
                // receives the message. A non-numeric value makes int.Parse throw here, and no
                // code in this method catches it.
                success = SendParkPayTemplateMsg(areaParams, GetOpenID(int.Parse(order.WorkStationNo)), order.OrderNo, order.Amount, order.TradeTime, freeLeaveMinutes);
            }
            /// 月卡续费
            else if (order.ChargeType == ChargeType.MonthlyCharge)
            {
                // Monthly-card renewals pass the whole order on, and SendMCardPayTemplateMsg does
                // its own recipient lookup.
                success = SendMCardPayTemplateMsg(order, areaParams);
            }

            return success;
        }
        /// <summary>
        /// 发送停车缴费成功支付宝模板消息给车辆停放的车主（支付宝用户ID有效且用户通过支付宝进行缴费）。
        /// </summary>
        public static bool SendParkPayTemplateMsg(AreaParamsModel areaParams, string alipayUserId, string orderNo, decimal amount, DateTime tradeTime, int freeLeaveMinutes)
        {
            // The caller supplies the recipient ID directly, so this method does no user lookup.
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = alipayUserId;

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("pay.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("pay.template.topcolor");
            // The link opens the payment search page for this order number under the area's ID.
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Park/ParkPaySearch.aspx?from={0}&orderNo={1}&areaID={2}", ((int)ClientSystem.Ali).ToString("d"), orderNo, areaParams.AreaID), null)));
            msg.Template.Data.ActionName = Config.Get("pay.template.actionname");


            string otherColor = Config.Get("pay.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("pay.template.first", tradeTime.ToString("H时m分")),
                Config.Get("pay.template.firstcolor"));
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(tradeTime.ToString("yyyy-MM-dd"), otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(orderNo, otherColor);
            // N2 gives two decimals with the current culture's digit grouping, so 1234.5 becomes
            // "1,234.50元" under a comma-grouping culture.
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem((amount.ToString("N2")) + "元", otherColor);
            // freeLeaveMinutes is passed along with the PaySuccessInfo key; this is the only place
            // the parameter is used.
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("PaySuccessInfo", freeLeaveMinutes), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车缴费成功【{1}】的模板消息......", alipayUserId, orderNo));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送缴费成功支付宝模板消息给收费管理员（支付宝用户ID有效且已绑定当前工作站）。
        /// </summary>
        public static bool SendParkPayToManageTemplateMsg(AreaParamsModel areaParams, string alipayUserId, string carNo, decimal amount, DateTime tradeTime, string payMethod)
        {
            // The manager notice sets no Url or ActionName, so this code gives it no click-through
            // link.
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = alipayUserId;

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("managePay.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("managePay.template.topcolor");

            string otherColor = Config.Get("managePay.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("managePay.template.first", tradeTime.ToString("H时m分")),
                Config.Get("managePay.template.firstcolor"));
            // The keynotes here are plate, amount, date and payment method, in a different order
            // from the owner's payment notice.
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(carNo, otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem((amount.ToString("N2") + "元"), otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(tradeTime.ToString("yyyy-MM-dd"), otherColor);
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem(payMethod, otherColor);

            Logger.GetRoot().Info(string.Format("正在给收费管理员用户【{0}】发送停车缴费成功【{1}】的模板消息......", alipayUserId, carNo));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送月卡续费成功支付宝模板消息给月卡车主（支付宝用户ID有效，用户不一定非得通过支付宝方式完成缴费。）。
        /// </summary>
        public static bool SendMCardPayTemplateMsg(OrderModel order, AreaParamsModel areaParams)
        {
            // The display label defaults to the licence plate; for any VoucherType other than 1,
            // the card's BarCode is shown instead.
            string licensePlate = order.LicensePlate;
            if (order.VoucherType != 1)
            {
                // Long bar codes are masked to their last five characters with a leading "*", so
                // "ABC1234567" becomes "*34567". A code of five characters or fewer, such as
                // "12345", is shown whole.
                if (order.BarCode.Length > 5)
                {
                    licensePlate = "*" + order.BarCode.Substring(order.BarCode.Length - 5);
                }
                else
                {
                    licensePlate = order.BarCode;
                }
            }

            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            // As for parking payments, WorkStationNo is parsed as the recipient's user ID, and
            // int.Parse throws on a non-numeric value.
            msg.ToUser = GetOpenID(int.Parse(order.WorkStationNo));

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("pay.mcard.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            // TopColor, ActionName, othercolor and firstcolor reuse the pay.* keys of the parking
            // payment notice; only the template ID has its own key.
            msg.Template.Data.TopColor = Config.Get("pay.template.topcolor");
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Card/MonthlyCardPaySearch.aspx?from={0}&orderNo={1}&areaID={2}", ((int)ClientSystem.Ali).ToString("d"), order.OrderNo, areaParams.AreaID), null)));
            msg.Template.Data.ActionName = Config.Get("pay.template.actionname");

            // The First text below is built in code, not read from config: "月卡【label】续费成功", using
            // the masked or unmasked label chosen above.
            string otherColor = Config.Get("pay.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                string.Format("月卡【{0}】续费成功", licensePlate),
                Config.Get("pay.template.firstcolor"));
            // The trade time is formatted by DateUtil.Format instead of an inline format string.
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(DateUtil.Format(order.TradeTime), otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(order.OrderNo, otherColor);
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem((order.Amount.ToString("N2")) + "元", otherColor);
            // The remark shows the card's validity changing from InDate to OutDate, both as dates
            // only.
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(string.Format("您的月卡有效期从{0}变为{1}。", order.InDate.ToString("yyyy-MM-dd"), order.OutDate.ToString("yyyy-MM-dd")), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送月卡缴费成功【{1}】的模板消息......", order.WorkStationNo, order.OrderNo));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送访客预约支付宝模板消息
        /// </summary>
        /// <param name="visitorOrder">预约信息</param>
        public static bool SendApplyVisitorOrderTemplateMsg(tordenia.CATone.WSModel.VisitorOrderModel visitorOrder, AreaParamsModel areaParams)
        {
            // No recipient is set at build time; ToUser is filled for each approver in the loop
            // below.
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("visitorOrder.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("visitorOrder.template.topcolor");
            msg.Template.Data.ActionName = Config.Get("visitorOrder.template.actionname");

            string otherColor = Config.Get("visitorOrder.template.othercolor");

            // The visit period uses the same one-day rule as the booking notices. The multi-day
            // form here, however, prints both full date-times, as "yyyy-MM-dd HH:mm~yyyy-MM-dd
            // HH:mm".
            string visitDateStr = "";//访问时段
            if (visitorOrder.UsefulDate.Date.CompareTo(visitorOrder.ExpireDate.Date) == 0)
            {
                visitDateStr = visitorOrder.UsefulDate.ToString("yyyy-MM-dd") + " " + visitorOrder.UsefulDate.ToString("HH:mm") + "~" + visitorOrder.ExpireDate.ToString("HH:mm");
            }
            else
            {
                visitDateStr = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
            }


            // When the area enables the simple visitor template, First is left unset and only the
            // keynotes and remark are sent.
            if (!areaParams.EnableSimpleVisitorMsgTemplate)
            {
                msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                    Config.Get("visitorOrder.template.first", visitorOrder.VisitorName),
                    Config.Get("visitorOrder.template.firstcolor"));
            }
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(visitDateStr, otherColor);
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("visitorOrder.template.remark"), otherColor);

            // One message object is reused for every approver. Url and ToUser are overwritten on
            // each pass before sending, and all other fields stay the same; approvers without an
            // Alipay ID are skipped.
            foreach (UserModel item in visitorOrder.ApprovalUsers)
            {
                if (!string.IsNullOrEmpty(item.AliUserID))
                {
                    Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送访客预约登记申请【{1}】的模板消息......", item.AliUserID, item.TempMsgID));

                    // Each approver's link points to that approver's own notice through
                    // item.TempMsgID, under the visitor order's area ID.
                    msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Msg/MsgSearch.aspx?from={0}&msgid={1}&areaID={2}", ((int)ClientSystem.Ali).ToString("d"), item.TempMsgID, visitorOrder.AreaID), null)));   //用户通知信息详细页。
                    msg.ToUser = item.AliUserID;
                    // Each send's outcome is logged inside SendTemplateMsg, and the loop moves on
                    // to the next approver either way.
                    SendTemplateMsg(msg);
                }
            }

            return true;
        }

        /// <summary>
        /// 发送访客预约审批结果支付宝模板消息
        /// </summary>
        /// <param name="visitorOrder">预约信息</param>
        public static bool SendApproveVisitorOrderTemplateMsg(tordenia.CATone.WSModel.VisitorOrderModel visitorOrder, AreaParamsModel areaParams)
        {
            // This stays false when the order has no visitor user or that user has no Alipay ID.
            // Otherwise the result of SendTemplateMsg is returned from inside the nested block.
            bool flat = false;
            if (visitorOrder.VisitorUser != null)
            {
                if (!string.IsNullOrEmpty(visitorOrder.VisitorUser.AliUserID))
                {
                    string aliUserID = visitorOrder.VisitorUser.AliUserID;
                    AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
                    msg.ToUser = aliUserID;

                    msg.Template = new AlipayTemplatesMsgTemplate();
                    msg.Template.TemplatID = Config.Get("visitorOrderApprove.alipay.template.id");

                    msg.Template.Data = new AlipayTemplatesMsgData();
                    msg.Template.Data.TopColor = Config.Get("visitorOrderApprove.template.topcolor");
                    // The link opens the visitor user's own notice, found by that user's
                    // TempMsgID.
                    msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Msg/MsgSearch.aspx?from={0}&msgid={1}&areaID={2}", ((int)ClientSystem.Ali).ToString("d"), visitorOrder.VisitorUser.TempMsgID, visitorOrder.AreaID), null)));   //用户通知信息详细页。
                    msg.Template.Data.ActionName = Config.Get("visitorOrderApprove.template.actionname");

                    string otherColor = Config.Get("visitorOrderApprove.template.othercolor");

                    string visitDateStr = "";//访问时段

                    if (visitorOrder.UsefulDate.Date.CompareTo(visitorOrder.ExpireDate.Date) == 0)
                    {
                        visitDateStr = visitorOrder.UsefulDate.ToString("yyyy-MM-dd") + " " + visitorOrder.UsefulDate.ToString("HH:mm") + "~" + visitorOrder.ExpireDate.ToString("HH:mm");
                    }
                    else
                    {
                        visitDateStr = visitorOrder.UsefulDate.ToString("yyyy-MM-dd HH:mm") + "~" + visitorOrder.ExpireDate.ToString("yyyy-MM-dd HH:mm");
                    }


                    // The First line, which holds the visited person's name and the decision, is
                    // added only when the simple template is off.
                    if (!areaParams.EnableSimpleVisitorMsgTemplate)
                    {
                        string isOrNot = "";
                        // OrderStatus 1 reads as "同意"; every other status reads as "拒绝".
                        if (visitorOrder.OrderStatus == 1)
                        {
                            isOrNot = "同意";
                        }
                        else
                        {
                            isOrNot = "拒绝";
                        }
                        /********TemplateParts***********/
                        msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                            Config.Get("visitorOrderApprove.template.first", visitorOrder.VisitedName, isOrNot),
                            Config.Get("visitorOrder.template.firstcolor"));
                    }
                    msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
                    msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(visitDateStr, otherColor);
                    msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("visitorOrderApprove.template.remark"), otherColor);

                    Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送访客预约登记审批结果【{1}】的模板消息......", aliUserID, visitorOrder.VisitorUser.TempMsgID));
                    // Returning here skips the final return, so the method's result is the send
                    // result whenever a recipient exists.
                    return SendTemplateMsg(msg);
                }

            }

            return flat;
        }

        /// <summary>
        /// 发送投诉保修支付宝模板消息
        /// </summary>
        public static bool SendSubmitCommentTemplateMsg(CommentModel model, UserModel adminUser)
        {
            // The recipient is the given admin user's Alipay ID, taken as it is without a lookup.
            string aliUserID = adminUser.AliUserID;
            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = aliUserID;

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("submitComment.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("submitComment.template.topcolor");
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Comments/CommentSearch.aspx?from={0}&id={1}", ((int)ClientSystem.Ali).ToString("d"), model.AutoID), null)));   //用户通知信息详细页。
            msg.Template.Data.ActionName = Config.Get("submitComment.template.actionname");

            string otherColor = Config.Get("submitComment.template.othercolor");

            // The date shown is the server's current local date at send time, not a date from the
            // comment, in the form "yyyy年MM月dd".
            string nowTime = DateTime.Now.ToString("yyyy年MM月dd");//当前时间。
            // CommentType 1, 2 and 3 map to the complaint, repair and suggestion labels; any other
            // value leaves the label empty.
            string commentTypeStr = "";
            if (model.CommentType == 1)
            {
                commentTypeStr = "投诉";
            }
            else if (model.CommentType == 2)
            {
                commentTypeStr = "报修";
            }
            else if (model.CommentType == 3)
            {
                commentTypeStr = "建议";
            }
            string hasChild = "";
            // When the comment already has replies, "（有新回复）" is appended to the title passed into
            // the First text. A null or empty reply list adds nothing.
            if (model.ListCommentReply != null && model.ListCommentReply.Length > 0)
            {
                hasChild = "（有新回复）";
            }
            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("submitComment.template.first", model.Title + hasChild, commentTypeStr),
                Config.Get("submitComment.template.firstcolor"));
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(model.AreaName, otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(nowTime, otherColor);
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("submitComment.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送投诉保修【{1}】的支付宝服务号模板消息......", aliUserID, model.AutoID));

            return SendTemplateMsg(msg);

        }

        /// <summary>
        /// 发送停车状态通知支付宝模板消息
        /// </summary>
        public static bool SendParkLocationTemplateMsg(AreaParamsModel areaParams, int userID, string licensePlate, string parkLotName, DateTime? inDate, DateTime? outDate)
        {

            // Both values stay null when neither date is given, so First and KeyNote4 then carry
            // null text.
            string parkLocationFirst = null, date = null;

            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = GetOpenID(userID);
            if (string.IsNullOrEmpty(msg.ToUser)) { Logger.GetRoot().Warn(string.Format("用户【{0}】不存在支付宝用户ID，不需要发送停车状态通知【{1},{2},{3}】。", userID, areaParams.AreaNo, licensePlate, parkLotName)); return false; }

            // An entry date takes precedence. If both dates are set, the first wording and inDate
            // are used; first2 and outDate apply only when inDate is null.
            if (inDate != null)
            {
                parkLocationFirst = Config.Get("parkLocation.template.first");
                date = inDate.Value.ToString("yyyy-MM-dd HH:mm");
            }
            else if (outDate != null)
            {
                parkLocationFirst = Config.Get("parkLocation.template.first2");
                date = outDate.Value.ToString("yyyy-MM-dd HH:mm");
            }

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("parkLocation.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("parkLocation.template.topcolor");
            // Same payment-page link as the car-entry notice, built from the plate and area ID
            // passed in.
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Park/ParkPay.aspx?from={0}&lp={1}&a={2}&t={3}", ((int)ClientSystem.Ali).ToString("d"), licensePlate, areaParams.AreaID, ((int)QRCodeType.Undefined).ToString("d")), null)));
            msg.Template.Data.ActionName = Config.Get("parkLocation.template.actionname");

            string otherColor = Config.Get("parkLocation.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                parkLocationFirst,
                Config.Get("parkLocation.template.firstcolor"));
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(licensePlate, otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(areaParams.AreaNo, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(parkLotName, otherColor);
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem(date, otherColor);
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("parkLocation.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送停车状态通知【{1}】的模板消息......", userID, parkLotName));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送“电子发票开票成功”支付宝模板消息
        /// </summary>
        public static bool SendEInvoiceOpenTemplateMsg(AreaParamsModel areaParams, int userID, long einvoiceID, DateTime openDate, string invoiceCode, string invoiceNumber, string xfmc, string gfmc, decimal amount, string licensePlate)
        {

            // The e-invoice notices need the full user record, not just the Alipay ID, because
            // they also check the subscription flag.
            UserModel user = GetUser(userID);
            if (user == null || string.IsNullOrEmpty(user.AliUserID)) { Logger.GetRoot().Warn(string.Format("用户【{0}】不存在支付宝用户ID，不需要发送开票成功通知【{1},{2}】。", userID, areaParams.AreaNo, licensePlate)); return false; }
            // Users who have not followed the life account are skipped with a warning and false,
            // before any message is built.
            if (!user.AlipayIsSubscribed) { Logger.GetRoot().Warn(string.Format("用户【{0}】未关注生活号，不需要发送开票成功通知【{1},{2}】。", userID, areaParams.AreaNo, licensePlate)); return false; }


            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = user.AliUserID;

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("einvoiceOpen.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("einvoiceOpen.template.topcolor");
            // The link opens the invoice file page for einvoiceID.
            msg.Template.Data.Url = string.Format("https://openauth.alipay.com/oauth2/publicAppAuthorize.htm?app_id={0}&scope=auth_userinfo&redirect_uri={1}&state=STATE", AlipayConfig.AppID, HttpUtility.UrlEncode(HttpHelper.FixUrl(string.Format("Invoice/EInvoiceFile.aspx?from={0}&id={1}", ((int)ClientSystem.Ali).ToString("d"), einvoiceID), null)));
            msg.Template.Data.ActionName = Config.Get("einvoiceOpen.template.actionname");

            string otherColor = Config.Get("einvoiceOpen.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("einvoiceOpen.template.first"),
                Config.Get("einvoiceOpen.template.firstcolor"));
            // KeyNote1 is the opening time to the minute, and KeyNote4 the amount with two
            // decimals and "元".
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(openDate.ToString("yyyy-MM-dd HH:mm"), otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(xfmc, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(invoiceNumber, otherColor);
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem((amount.ToString("N2")) + "元", otherColor);
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("einvoiceOpen.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给用户【{0}】发送开票成功通知【{1}】的模板消息......", userID, licensePlate));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// 发送“当前车场的电子发票剩余数”支付宝模板消息
        /// </summary>
        public static bool SendEInvoiceOpenRemainNumberMsg(AreaParamsModel areaParams, int userID, string areaName, int remainNumber, DateTime sendDate, string openEinvoiceAccount)
        {

            // Same record and subscription checks as the invoice-open notice, here applied to an
            // administrator.
            UserModel user = GetUser(userID);
            if (user == null || string.IsNullOrEmpty(user.AliUserID)) { Logger.GetRoot().Warn(string.Format("管理员【{0}】不存在支付宝用户ID，不需要发送当前车场的“电子发票剩余数”通知。", userID)); return false; }
            if (!user.AlipayIsSubscribed) { Logger.GetRoot().Warn(string.Format("管理员【{0}】未关注生活号，不不需要发送当前车场的“电子发票剩余数”通知。", userID)); return false; }


            AlipayTemplatesMsg msg = new AlipayTemplatesMsg();
            msg.ToUser = user.AliUserID;

            msg.Template = new AlipayTemplatesMsgTemplate();
            msg.Template.TemplatID = Config.Get("einvoiceOpenRemainNumber.alipay.template.id");

            msg.Template.Data = new AlipayTemplatesMsgData();
            msg.Template.Data.TopColor = Config.Get("einvoiceOpenRemainNumber.template.topcolor");
            // Url is set to an empty string, so this notice carries no click-through link.
            msg.Template.Data.Url = "";
            msg.Template.Data.ActionName = Config.Get("einvoiceOpenRemainNumber.template.actionname");

            string otherColor = Config.Get("einvoiceOpenRemainNumber.template.othercolor");

            /********TemplateParts***********/
            msg.Template.Data.First = new AlipayTemplatesMsgDataItem(
                Config.Get("einvoiceOpenRemainNumber.template.first.ali"),
                Config.Get("einvoiceOpen.template.firstcolor"));
            // The remaining count is sent as plain decimal text; KeyNote4 carries sendDate down to
            // the second.
            msg.Template.Data.KeyNote1 = new AlipayTemplatesMsgDataItem(System.Convert.ToString(remainNumber), otherColor);
            msg.Template.Data.KeyNote2 = new AlipayTemplatesMsgDataItem(openEinvoiceAccount, otherColor);
            msg.Template.Data.KeyNote3 = new AlipayTemplatesMsgDataItem(areaName, otherColor);
            msg.Template.Data.KeyNote4 = new AlipayTemplatesMsgDataItem(sendDate.ToString("yyyy-MM-dd HH:mm:ss"), otherColor);
            msg.Template.Data.Remark = new AlipayTemplatesMsgDataItem(Config.Get("einvoiceOpenRemainNumber.template.remark"), otherColor);

            Logger.GetRoot().Info(string.Format("正在给管理员【{0}】发送当前车场的“电子发票剩余数的模板消息......", userID));
            return SendTemplateMsg(msg);
        }

        /// <summary>
        /// Returns the user's Alipay ID, or null when GetUser finds no user or fails. Callers that
        /// check the result use string.IsNullOrEmpty, so null and empty are treated alike.
        /// </summary>
        private static string GetOpenID(int userId)
        {
            UserModel user = GetUser(userId);
            if (user == null) return null;
            return user.AliUserID;
        }

        /// <summary>
        /// 获取当前用户
        /// </summary>
        /// <param name="userId">当前用户ID</param>
        /// <returns>不存在或异常时返回null</returns>
        private static UserModel GetUser(int userId)
        {
            // Any exception from getting the web service or calling it is logged and swallowed, so
            // callers see only null.
            try
            {
                // A web service proxy is obtained from ObjectFactory on every lookup; this class
                // keeps no cached copy.
                CAToneUserWebService userws = ObjectFactory.GetWebService<CAToneUserWebService>();
                var result = userws.GetUser(userId);
                // A null Data, or Data of another type that the as cast turns into null, also
                // leads to a null result.
                if (result.Data != null)
                {
                    return result.Data as UserModel;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法获取当前用户信息。", ex);
            }
            return null;
        }
    }

}
