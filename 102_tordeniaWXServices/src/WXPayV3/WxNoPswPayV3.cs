/*
 * Wraps the v3 parking no-password payment calls: service status lookup, opening link, charge,
 * order query and refund. Each v3 response is mapped into a WxPayData keyed with return_code,
 * result_code, return_msg and, on failure, err_code fields. The methods that call the API return
 * null when no response comes back. NoPswPay also turns thrown errors into a "Fail" record.
 */
namespace tordenia.WXServices.WXPayV3
{
    using tordenia.Util;
    using tordenia.WXServices.WXPay;
    using LitJson;
    using System;
    using System.Collections.Generic;

    public class WxNoPswPayV3
    {
        /// <summary>
        /// Returns null when the lookup gives nothing. Otherwise return_code and result_code are
        /// always "SUCCESS", and the service state goes into both user_state and return_msg.
        /// </summary>
        public static WxPayData GetFindServices(string appid, string plate_number, string openid, string plateColor)
        {
            WxPayData data = null;
            FindServicesResponse findServices = WxPayApiV3.GetFindServices(appid, plate_number, openid, plateColor);
            if (findServices == null)
            {
                return null;
            }
            data = new WxPayData();
            data.SetValue("return_code", "SUCCESS");
            data.SetValue("result_code", "SUCCESS");
            data.SetValue("plate_number", plate_number);
            data.SetValue("plate_color", findServices.plate_color);
            data.SetValue("service_open_time", findServices.service_open_time);
            data.SetValue("openid", findServices.openid);
            // OUT_SERVICE is reported as UNAUTHORIZED; this also overwrites service_state on the
            // response object itself.
            if (findServices.service_state == "OUT_SERVICE")
            {
                findServices.service_state = "UNAUTHORIZED";
            }
            data.SetValue("user_state", findServices.service_state);
            // Fixed page path handed back to the caller alongside the state.
            data.SetValue("path", "/pages/auth-creditpay/auth-creditpay");
            data.SetValue("return_msg", findServices.service_state);
            return data;
        }

        /// <summary>
        /// Builds the link for opening the service. It appends mchid, openid, plate number, the
        /// colour code from CheckPlateColor and trade_scene=PARKING to path as a query string.
        /// </summary>
        public static string NoPswPayOpenUrl(string path, string mchid, string openid, string plateNumber, string plateColor)
        {
            string plateColorCode = WxPayApiV3.CheckPlateColor(plateColor);
            string url = string.Format("{0}?mchid={1}&openid={2}&plate_number={3}&plate_color={4}&trade_scene=PARKING", new object[] { path, mchid, openid, plateNumber, plateColorCode });
            Logger.GetRoot().Debug("获取开通微信无感支付的H5跳转URL: " + url);
            return url;
        }

        /// <summary>
        /// Charges a parking fee without a password. appid is required, or WxPayException is thrown
        /// before any request is built. The order number becomes out_trade_no, and the reply's
        /// trade_state fills return_code, result_code and trade_state.
        /// </summary>
        public static WxPayData NoPswPay(string appid, int areaId, string areaName, string orderNo, string licensePlate, DateTime inDate, DateTime outDate, int totalFee, string parkingId, string plateColor, string deviceId)
        {
            if (string.IsNullOrEmpty(appid))
            {
                throw new WxPayException("公众账号id为空");
            }
            WxPayData data = new WxPayData();
            ParkOutPayResponse response = new ParkOutPayResponse();
            ParkOutPayRequest request = new ParkOutPayRequest();
            request.appid = appid;
            request.description = "无感支付";
            // attach is a JSON string tagging the payment; for example, areaId 12 gives AreaID
            // "12" alongside NoPswPay "true" and Version "1".
            JsonData attach = new JsonData();
            attach["AreaID"] = areaId.ToString();
            attach["NoPswPay"] = "true";
            attach["Version"] = "1";
            request.attach = JsonMapper.ToJson(attach);
            request.out_trade_no = orderNo;
            request.trade_scene = "PARKING";
            request.notify_url = WXPayUtil.PayNotifyUrlV3;
            request.amount = new Amount { 
                total = totalFee,
                currency = "CNY"
            };
            ParkingInfo info = new ParkingInfo();
            info.parking_id = parkingId;
            info.plate_number = licensePlate;
            info.plate_color = WxPayApiV3.CheckPlateColor(plateColor);
            // The times are written without an offset of their own, whatever their kind, and the
            // fixed +08:00 is appended.
            info.start_time = inDate.ToString("yyyy-MM-ddTHH:mm:ss") + "+08:00";
            info.end_time = outDate.ToString("yyyy-MM-ddTHH:mm:ss") + "+08:00";
            info.parking_name = areaName;
            // Whole seconds between entry and exit; for example, 10:00:00 in and 10:30:15 out
            // gives 1815. An exit before entry gives a negative number.
            info.charging_duration = Convert.ToInt32((outDate - inDate).TotalSeconds);
            info.device_id = deviceId;
            request.parking_info = info;
            // Both catch blocks discard any values already set and return a record with "Fail"
            // codes and the exception message, so errors come back as data rather than as
            // exceptions. A null response still returns null.
            try
            {
                response = WxPayApiV3.NoPswPay(request, 10);
                if (response == null)
                {
                    return null;
                }
                data.SetValue("return_code", response.trade_state);
                // Uses an empty string rather than null when the description is missing, so
                // return_msg and err_code_des always get a value.
                string stateDescription = "";
                if (!string.IsNullOrEmpty(response.trade_state_description))
                {
                    stateDescription = response.trade_state_description;
                }
                data.SetValue("return_msg", stateDescription);
                data.SetValue("result_code", response.trade_state);
                data.SetValue("trade_state", response.trade_state);
                data.SetValue("transaction_id", response.transaction_id);
                data.SetValue("time_end", response.success_time);
                // is_subscribe is always "N"; openid falls back to an empty string when the reply
                // has no payer.
                data.SetValue("is_subscribe", "N");
                if (response.payer != null)
                {
                    data.SetValue("openid", response.payer.openid);
                }
                else
                {
                    data.SetValue("openid", "");
                }
                // The err_code fields are added only when the state is anything other than
                // "SUCCESS", and they repeat the state and its description.
                if ("SUCCESS" != response.trade_state)
                {
                    data.SetValue("err_code", response.trade_state);
                    data.SetValue("err_code_des", stateDescription);
                }
                data.SetValue("out_trade_no", response.out_trade_no);
            }
            catch (WxPayException exception)
            {
                Logger.GetRoot().Error(exception.Message);
                data = new WxPayData();
                data.SetValue("return_code", "Fail");
                data.SetValue("result_code", "Fail");
                data.SetValue("return_msg", exception.Message);
            }
            catch (Exception exception)
            {
                Logger.GetRoot().Error("微信无感支付扣款时出现错误。", exception);
                data = new WxPayData();
                data.SetValue("return_code", "Fail");
                data.SetValue("result_code", "Fail");
                data.SetValue("return_msg", exception.Message);
            }
            return data;
        }

        /// <summary>
        /// Looks up an order by number and maps it like NoPswPay, returning null when nothing comes
        /// back. Unlike NoPswPay, openid is set only when the payer has a non-empty one, and no
        /// transaction_id or time_end is copied.
        /// </summary>
        public static WxPayData GetTransOrder(string orderNo)
        {
            WxPayData data = null;
            QueryTransResponse transOrder = WxPayApiV3.GetTransOrder(orderNo);
            if (transOrder == null)
            {
                return null;
            }
            data = new WxPayData();
            string str = "";
            if (!string.IsNullOrEmpty(transOrder.trade_state_description))
            {
                str = transOrder.trade_state_description;
            }
            data.SetValue("return_msg", str);
            data.SetValue("return_code", transOrder.trade_state);
            data.SetValue("result_code", transOrder.trade_state);
            data.SetValue("trade_state", transOrder.trade_state);
            if ("SUCCESS" != transOrder.trade_state)
            {
                data.SetValue("err_code", transOrder.trade_state);
                data.SetValue("err_code_des", str);
            }
            data.SetValue("out_trade_no", transOrder.out_trade_no);
            if ((transOrder.payer != null) && !string.IsNullOrEmpty(transOrder.payer.openid))
            {
                data.SetValue("openid", transOrder.payer.openid);
            }
            return data;
        }

        /// <summary>
        /// Refunds refundFee out of totalFee for an order. When outRefundNo is null or empty, a
        /// fresh number comes from GenerateOutTradeNo. The refund status fills return_msg,
        /// return_code and result_code alike.
        /// </summary>
        public static WxPayData NoPswRefund(string outRefundNo, string outTradeNo, int totalFee, int refundFee, string refundDesc)
        {
            if (string.IsNullOrEmpty(outRefundNo))
            {
                outRefundNo = WxPayApi.GenerateOutTradeNo();
            }
            WxPayData data = null;
            RefundRequest request = new RefundRequest();
            request.out_trade_no = outTradeNo;
            request.out_refund_no = outRefundNo;
            AmountRefund refund = new AmountRefund();
            refund.currency = "CNY";
            refund.refund = refundFee;
            refund.total = totalFee;
            request.amount = refund;
            request.reason = refundDesc;
            // refund is the same object already placed in request.amount, so setting from here
            // still reaches the request; the list is left empty.
            refund.from = new List<FundsFromItem>();
            RefundResponse response = WxPayApiV3.Refunds(request, 10);
            if (response != null)
            {
                data = new WxPayData();
                data.SetValue("return_msg", response.status);
                data.SetValue("return_code", response.status);
                data.SetValue("result_code", response.status);
                data.SetValue("out_refund_no", response.out_refund_no);
                data.SetValue("refund_id", response.refund_id);
                // refund_fee is written only when the response carries an amount.
                if (response.amount != null)
                {
                    data.SetValue("refund_fee", response.amount.refund);
                }
            }
            return data;
        }
    }
}
