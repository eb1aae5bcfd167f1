/*
 * Runs WeChat no-password parking payments. It covers four operations: asking whether a plate has
 * the service enabled, charging a parking fee, refunding it, and building the H5 URL a user opens
 * to enable the service. Each call uses the XML-based WxPayApi when version is 0 and WxNoPswPayV3
 * otherwise. NoPswPay drives the main flow: it submits the charge, optionally polls LoopQuery
 * until the trade reaches a final state, and calls NoPswRefund for the full amount whenever the
 * outcome is missing or not successful. Errors inside the query, charge and refund request logic
 * are caught and returned as a WxPayData with return_code "Fail" and return_msg. Callers must
 * therefore inspect return_code rather than rely on exceptions.
 */
using System;
using LitJson;
using Newtonsoft.Json.Linq;
using tordenia.Util;
using tordenia.WXServices.WXPayV3;

namespace tordenia.WXServices.WXPay
{
    public class WxNoPswPay
    {
        /// <summary>
        /// Picks the most specific message present: trade_state_desc first, then err_code_des, then
        /// return_msg. Returns null when the response is null or carries none of them; GetErrMsg
        /// reads values only and never calls the service.
        /// </summary>
        public static string GetErrMsg(WxPayData response)
        {

            if (response == null)
            {
                return null;
            }
            string errMsg = null;
            if (response.IsSet("trade_state_desc"))
            {
                errMsg = response.GetValue("trade_state_desc").ToString();
            }
            else if (response.IsSet("err_code_des"))
            {
                errMsg = response.GetValue("err_code_des").ToString();
            }
            else if (response.IsSet("return_msg"))
            {
                errMsg = response.GetValue("return_msg").ToString();
            }

            return errMsg;
        }
        /**
        * 微信无感支付开通状态查询
        * @param plateNumber 车牌号
        * @return 查询结果，出错时返回失败信息
        */
        public WxPayData NoPswPayStateQuery(string appid, string mchid, string key, string plateNumber, int version, string openidV3, string licenseColor)
        {
            // Only the version 0 path sends noPswRequest; the V3 call takes appid, plate, openidV3
            // and licenseColor directly, and key is used only by version 0.
            WxPayData response = null;
            WxPayData noPswRequest = new WxPayData();
            noPswRequest.SetValue("appid", appid);
            noPswRequest.SetValue("mch_id", mchid);
            noPswRequest.SetValue("plate_number", plateNumber);
            try
            {
                Logger.GetRoot().Info(string.Format("正在查询微信无感支付开通状态【{0},{1}】...", openidV3, plateNumber));
                if (version == 0)
                    response = WxPayApi.NoPswPayStateQuery(noPswRequest, key, 10);
                else
                    response = WxNoPswPayV3.GetFindServices(appid, plateNumber, openidV3, licenseColor);

                // A null reply becomes a Fail response, so this method never returns null and
                // callers can read return_code directly.
                if (response == null)
                {
                    Logger.GetRoot().Error(string.Format("查询微信无感支付开通状态时无应答【{0}】。", plateNumber));
                    response = new WxPayData();
                    response.SetValue("return_code", "Fail");
                    response.SetValue("return_msg", "查询微信无感支付开通状态时无应答。");
                }
                else
                {
                    Logger.GetRoot().Info(string.Format("查询微信无感支付开通状态【{0}】的应答结果：{1}",
                        plateNumber, response.ToJson()));
                }
            }
            catch (WxPayException ex)
            {
                // Both catch blocks build the same Fail shape; only the log differs, since the
                // general case also records the exception itself.
                Logger.GetRoot().Error(ex.Message);
                response = new WxPayData();
                response.SetValue("return_code", "Fail");
                response.SetValue("return_msg", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("查询微信无感支付开通状态时出现错误。", ex);
                response = new WxPayData();
                response.SetValue("return_code", "Fail");
                response.SetValue("return_msg", ex.Message);
            }

            return response;
        }

        /// <summary>
        /// CATone 创建微信无感支付扣款
        /// </summary>
        public WxPayData NoPswPay(string appid, string mchid, string key, string sslCertPath,
            int areaId, string areaName, string orderNo, string licensePlate,
            DateTime inDate, DateTime outDate, int totalFee, bool onlyApplySuccess, int version, string parkingId, string plateColor,
            string deviceId)
        {
            // These checks throw before the try block, so unlike later failures they reach the
            // caller as a WxPayException rather than as a Fail response.
            if (string.IsNullOrEmpty(appid))
            {
                throw new WxPayException("公众账号id为空");
            }
            if (string.IsNullOrEmpty(mchid))
            {
                throw new WxPayException("商户号为空");
            }
            if (string.IsNullOrEmpty(key))
            {
                throw new WxPayException("商户密钥为空");
            }
            WxPayData response = null;

            WxPayData noPswRequest = new WxPayData();
            noPswRequest.SetValue("appid", appid);
            noPswRequest.SetValue("mch_id", mchid);

            // attach carries the area and a flag as JSON; for areaId 12 it becomes
            // {"AreaID":"12","NoPswPay":"true"}.
            JsonData jAttach = new JsonData();
            jAttach["AreaID"] = areaId.ToString();
            jAttach["NoPswPay"] = "true";
            noPswRequest.SetValue("attach", JsonMapper.ToJson(jAttach));

            noPswRequest.SetValue("out_trade_no", orderNo);
            noPswRequest.SetValue("total_fee", totalFee);
            var sceneInfo = new JObject();
            sceneInfo["start_time"] = DateUtil.ToLongText(inDate);
            sceneInfo["end_time"] = DateUtil.ToLongText(outDate);
            // Parked duration in whole seconds: entering at 10:00:00 and leaving at 11:30:00 gives
            // "5400". Fractions are rounded by Convert.ToInt64.
            sceneInfo["charging_time"] = Convert.ToInt64((outDate - inDate).TotalSeconds).ToString();
            sceneInfo["plate_number"] = licensePlate;
            sceneInfo["parking_name"] = areaName;
            var detail = new JObject();
            detail["scene_info"] = sceneInfo;
            // scene_info is sent as a compact JSON string with the fields nested under an inner
            // scene_info key, and the result is used only by the version 0 request.
            noPswRequest.SetValue("scene_info", detail.ToString(Newtonsoft.Json.Formatting.None));

            try
            {
                Logger.GetRoot().Info(string.Format("正在进行微信无感支付扣款【{0},{1}】...", areaName, orderNo));

                string returnCode = null;
                string resultCode = null;
                if (version == 0)
                    response = WxPayApi.NoPswPay(noPswRequest, key, 10);
                else
                    response = WxNoPswPayV3.NoPswPay(appid, areaId, areaName, orderNo, licensePlate, inDate, outDate, totalFee, parkingId, plateColor, deviceId);
                
                // No answer to the charge. After a one-second pause the full totalFee is refunded,
                // and a WxPayException is thrown either way; the catch below turns it into a Fail
                // response whose message says whether the refund request went out.
                if (response == null)
                {
                    Logger.GetRoot().Error(string.Format("微信无感支付扣款时无应答，准备退款【{0},{1}】...", areaName, orderNo));
                    // 退款
                    System.Threading.Thread.Sleep(1000);

                    var reped =  NoPswRefund(appid, mchid, key, sslCertPath, version, null, orderNo, totalFee, totalFee,
                        "REFUND_SOURCE_UNSETTLED_FUNDS", "扣款时无应答");
                    if (!RefundSent(reped))
                    {
                        throw new WxPayException("微信无感支付扣款时无应答后退款失败!");
                    }
                    throw new WxPayException("微信无感支付扣款时无应答后退款请求已发送!");

                }

                // return_code is read without a null guard, while result_code may be absent and
                // then stays null.
                returnCode = response.GetValue("return_code").ToString();
                if (response.GetValue("result_code") != null)
                {
                    resultCode = response.GetValue("result_code").ToString();
                }

                // Both return_code and result_code must be SUCCESS or ACCEPTED; a null resultCode
                // fails the second check. These rejections throw without attempting a refund.
                if (!"SUCCESS".Equals(returnCode) && !"ACCEPTED".Equals(returnCode))
                {
                    var errMsg = string.Format("微信无感支付扣款失败：{0}", response.GetValue("return_msg").ToString());
                    throw new WxPayException(errMsg);
                }

                if (!"SUCCESS".Equals(resultCode) && !"ACCEPTED".Equals(resultCode))
                {
                    var errCode = response.GetValue("err_code").ToString();
                    var errCodeDes = response.GetValue("err_code_des").ToString();
                    throw new WxPayException(string.Format("微信无感支付扣款失败：【{0}】{1}", errCode, errCodeDes));
                }

                // With onlyApplySuccess the accepted charge reply is returned as it is. Otherwise,
                // after a 500 ms pause, the order is polled up to WXPayUtil.TradeLoopQueryTimes
                // times, 1000 ms apart, and the poll result replaces response.
                if (!onlyApplySuccess)
                {
                    Logger.GetRoot().Info(string.Format("微信无感支付扣款成功，正在等待查询订单【{0}】...", orderNo));
                    System.Threading.Thread.Sleep(500);
                    response = LoopQuery(appid, mchid, key, orderNo, WXPayUtil.TradeLoopQueryTimes, 1000, version);
                    if (response != null)
                    {
                        // Null-conditional reads here let a poll result missing either code fall
                        // into the refund branches below instead of throwing.
                        returnCode = response.GetValue("return_code")?.ToString();
                        resultCode = response.GetValue("result_code")?.ToString();
                    }
                }

                // Each unconfirmed or unsuccessful result after polling triggers a refund of the
                // whole totalFee from unsettled funds. The exception message then tells the caller
                // whether the refund request was sent.
                if (response == null)
                {
                    Logger.GetRoot().Error(string.Format("无法确定微信无感支付扣款是否成功，准备退款。【{0},{1}】", areaName, orderNo));
                    var reped =  NoPswRefund(appid, mchid, key, sslCertPath, version, null, orderNo, totalFee, totalFee,
                        "REFUND_SOURCE_UNSETTLED_FUNDS", "扣款无法确定结果");
                    // 交易没有完成，退款
                    if (!RefundSent(reped))
                    {
                        throw new WxPayException("无法确定微信无感支付扣款是否成功后退款失败!");
                    }
                    throw new WxPayException("无法确定微信无感支付扣款是否成功后退款请求已发送!");
                }
                else if (!"SUCCESS".Equals(returnCode) && !"ACCEPTED".Equals(returnCode))
                {
                    Logger.GetRoot().Error(string.Format("微信无感支付扣款查询失败，准备退款。【{0},{1}】：{2}", areaName, orderNo,
                        response.GetValue("return_msg").ToString()));
                    var reped = NoPswRefund(appid, mchid, key, sslCertPath, version, null, orderNo, totalFee, totalFee,
                        "REFUND_SOURCE_UNSETTLED_FUNDS", "扣款无法确定结果");
                    // 交易没有完成，退款
                    if (!RefundSent(reped))
                    {
                        throw new WxPayException("微信无感支付扣款失败后退款失败!");
                    }
                    throw new WxPayException("微信无感支付扣款失败后退款请求已发送!");
                }
                else if (!"SUCCESS".Equals(resultCode) && !"ACCEPTED".Equals(resultCode))
                {
                    // Unlike the two branches above, the refund outcome here is only logged; the
                    // exception always carries the charge's error code and description.
                    var errCode = response.GetValue("err_code").ToString();
                    var errCodeDes = response.GetValue("err_code_des").ToString();
                    Logger.GetRoot().Error(string.Format("微信无感支付扣款未成功，准备退款。【{0},{1}】：【{2}】{3}", areaName, orderNo, errCode, errCodeDes));
                    // 交易没有完成，退款
                    var reped = NoPswRefund(appid, mchid, key, sslCertPath, version, null, orderNo, totalFee, totalFee,
                        "REFUND_SOURCE_UNSETTLED_FUNDS", "扣款无法确定结果");
                    if (!RefundSent(reped))
                    {
                        Logger.GetRoot().Error("微信无感支付扣款未成功后退款失败!");
                    }
                    else
                    {
                        Logger.GetRoot().Error("微信无感支付扣款未成功后退款请求已发送!");
                    }
                    throw new WxPayException(string.Format("微信无感支付扣款未成功：【{0}】{1}", errCode, errCodeDes));
                }

                // Reached only on success; the response returned is the poll result, or the charge
                // reply when polling was skipped.
                Logger.GetRoot().Info(string.Format("微信无感支付扣款【{0}】的应答结果：{1}",
                    orderNo, response.ToJson()));
            }
            catch (WxPayException ex)
            {
                Logger.GetRoot().Error(ex.Message);
                response = new WxPayData();
                response.SetValue("return_code", "Fail");
                response.SetValue("return_msg", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("微信无感支付扣款时出现错误。", ex);
                response = new WxPayData();
                response.SetValue("return_code", "Fail");
                response.SetValue("return_msg", ex.Message);
            }

            return response;
        }

        // NoPswRefund answers a failed or unanswered refund with return_code "Fail"; a V3 refund
        // still being processed counts as sent.
        private static bool RefundSent(WxPayData reped)
        {
            // A null reply or a missing return_code counts as not sent.
            string code = reped == null ? null : reped.GetValue("return_code")?.ToString();
            return "SUCCESS".Equals(code) || "ACCEPTED".Equals(code) || "PROCESSING".Equals(code);
        }

        /// <summary>
        /// Polls up to count times and sleeps interval ms after each non-final answer. It returns
        /// early only when return_code and result_code are both SUCCESS or both ACCEPTED and
        /// trade_state is SUCCESS, ACCEPTED, PAY_FAIL or REFUND. After the last attempt it returns
        /// that attempt's response, which may be null or non-final; for example, with count 3 and
        /// no final state it makes three calls and sleeps three times.
        /// </summary>
        private WxPayData LoopQuery(string appid, string mchid, string key, string orderNo, int count, int interval, int version)
        {
            WxPayData response = null;
            WxPayData queryRequest = new WxPayData();
            queryRequest.SetValue("appid", appid);
            queryRequest.SetValue("mch_id", mchid);
            queryRequest.SetValue("out_trade_no", orderNo);

            for (var i = 1; i <= count; i++)
            {
                if (version == 0)
                    response = WxPayApi.NoPswPayQuery(queryRequest, key, interval);
                else
                    response = WxNoPswPayV3.GetTransOrder(orderNo);

                if (response != null &&
                    (("SUCCESS".Equals(response.GetValue("return_code").ToString())
                    && "SUCCESS".Equals(response.GetValue("result_code").ToString()))
                    || ("ACCEPTED".Equals(response.GetValue("return_code").ToString())
                     && "ACCEPTED".Equals(response.GetValue("result_code").ToString()))))
                {
                    // trade_state is read only after the codes pass, so a response that fails them
                    // is never inspected further before the sleep.
                    var tradeState = response.GetValue("trade_state").ToString();
                    if (tradeState == "SUCCESS" || tradeState == "ACCEPTED"
                        || tradeState == "PAY_FAIL" || tradeState == "REFUND")
                    {
                        return response;
                    }
                }

                System.Threading.Thread.Sleep(interval);
            }

            return response;
        }

        /// <summary>
        /// Refunds refundFee of the order outTradeNo. A null reply is retried with the same refund
        /// number, and a failure is reported as a Fail response rather than thrown.
        /// </summary>
        public WxPayData NoPswRefund(string appid, string mchid, string key, string sslCertPath, int version, string outRefundNo, string outTradeNo, int totalFee, int refundFee, string refundAccount, string refundDesc, int tryCount = 3)
        {
            // A fresh out_refund_no is generated only when none is given. It is then passed to
            // every retry, so all attempts of one refund share the same number.
            if (string.IsNullOrEmpty(outRefundNo))
            {
                outRefundNo = WxPayApi.GenerateOutTradeNo();
            }

            WxPayData response = null;
            try
            {
                Logger.GetRoot().Info(string.Format("正在进行微信无感支付退款【{0},{1}】...", appid, outTradeNo));

                if (version == 0)
                {
                    //调用微信无感支付退款接口
                    WxPayData noPswBillRequest = new WxPayData();
                    noPswBillRequest.SetValue("appid", appid);
                    noPswBillRequest.SetValue("mch_id", mchid);
                    noPswBillRequest.SetValue("out_trade_no", outTradeNo);
                    noPswBillRequest.SetValue("out_refund_no", outRefundNo);
                    noPswBillRequest.SetValue("total_fee", totalFee);
                    noPswBillRequest.SetValue("refund_fee", refundFee);
                    noPswBillRequest.SetValue("refund_account", refundAccount);
                    noPswBillRequest.SetValue("refund_desc", refundDesc);
                    response = WxPayApi.NoPswRefund(noPswBillRequest, key, sslCertPath, 10);
                }
                else
                {
                    response = WxNoPswPayV3.NoPswRefund(outRefundNo, outTradeNo, totalFee, refundFee, refundDesc);
                }
                // A null reply is retried after 2 s with tryCount reduced by one. With the default
                // 3, that is three attempts in all: 3 to 2, 2 to 1, then 1 to 0 builds the Fail
                // response.
                if (response == null)
                {
                      tryCount--;
                      if (tryCount > 0)
                      {
                          Logger.GetRoot().Info(string.Format("微信无感支付退款时无应答，正在准备重试[{1}]退款【{0}】...",
                        outTradeNo, tryCount));
                          System.Threading.Thread.Sleep(2000);
                          // The retry's result is returned directly, so only the attempt that ends
                          // the chain reaches the result log below.
                          return NoPswRefund(appid, mchid, key, sslCertPath, version, outRefundNo, outTradeNo, totalFee, refundFee,
                              refundAccount, refundDesc, tryCount);
                      }
                      else
                      {
                          Logger.GetRoot().Error(string.Format("微信无感支付退款时无应答【{0}】。",
                        outTradeNo));
                          response = new WxPayData();
                          response.SetValue("return_code", "Fail");
                          response.SetValue("return_msg", "微信无感支付退款时无应答。");
                      }
                }

                Logger.GetRoot().Info(string.Format("微信无感支付退款【{0}】的应答结果：{1}",
                    outTradeNo, response.ToJson()));
            }
            catch (WxPayException ex)
            {
                Logger.GetRoot().Error(ex.Message);
                response = new WxPayData();
                response.SetValue("return_code", "Fail");
                response.SetValue("return_msg", ex.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("微信无感支付退款时出现错误。", ex);
                response = new WxPayData();
                response.SetValue("return_code", "Fail");
                response.SetValue("return_msg", ex.Message);
            }
            return response;
        }

        /// <summary>
        /// Polls the version 0 refund query up to count times, interval ms apart. It stops early
        /// when return_code is SUCCESS and either result_code is not SUCCESS, or refund_status_$n
        /// is SUCCESS, REFUNDCLOSE or CHANGE. PROCESSING keeps polling, and after the last attempt
        /// the final reply is returned, possibly null.
        /// </summary>
        private WxPayData LoopRefundQuery(string appid, string mchid, string key, string orderNo, int count, int interval)
        {
            WxPayData qureyResp = null;
            WxPayData orderRequest = new WxPayData();
            orderRequest.SetValue("appid", appid);
            orderRequest.SetValue("mch_id", mchid);
            orderRequest.SetValue("out_trade_no", orderNo);

            for (var i = 1; i <= count; i++)
            {
                qureyResp = WxPayApi.RefundQuery(orderRequest, key, interval);

                if (qureyResp != null && "SUCCESS".Equals(qureyResp.GetValue("return_code").ToString()) &&
                    "SUCCESS".Equals(qureyResp.GetValue("result_code").ToString()))
                {
                    var tradeState = qureyResp.GetValue("refund_status_$n").ToString();
                    //refund_status_$n    退款状态
                    //SUCCESS	退款成功
                    //REFUNDCLOSE	退款关闭。
                    //PROCESSING	退款处理中
                    //CHANGE	退款异常，退款到银行发现用户的卡作废或者冻结了，导致原路退款银行卡失败
                    if (tradeState == "SUCCESS" || tradeState == "REFUNDCLOSE" || tradeState == "CHANGE")
                    {
                        return qureyResp;
                    }
                }
                else if (qureyResp != null && "SUCCESS".Equals(qureyResp.GetValue("return_code").ToString()) && !"SUCCESS".Equals(qureyResp.GetValue("result_code").ToString()))
                {
                    return qureyResp;
                }

                System.Threading.Thread.Sleep(interval);
            }

            return qureyResp;
        }

        /// <summary>
        /// Builds the H5 link that opens the no-password service for a plate. parking scene, a
        /// random nonce and MD5 signing are set here, and nothing is sent to the service.
        /// </summary>
        public string NoPswPayOpenUrl(string path, string appid, string mchid, string key, string openid, string plateNumber)
        {
            WxPayData noPswPayOpenRequest = new WxPayData();
            noPswPayOpenRequest.SetValue("appid", appid);
            noPswPayOpenRequest.SetValue("mch_id", mchid);
            noPswPayOpenRequest.SetValue("openid", openid);
            noPswPayOpenRequest.SetValue("plate_number", plateNumber);
            noPswPayOpenRequest.SetValue("trade_scene", "PARKING");
            // The nonce is a GUID without dashes, which gives 32 hex characters.
            noPswPayOpenRequest.SetValue("nonce_str", Guid.NewGuid().ToString().Replace("-", ""));
            noPswPayOpenRequest.SetValue("sign_type", "MD5");
            // The signature is computed over the raw plate number. The value is URL-encoded only
            // afterwards, so the sign matches the unencoded parameters while the link stays well
            // formed.
            string noPswPayrOpenSign = noPswPayOpenRequest.MakeSign(key);
            noPswPayOpenRequest.SetValue("plate_number", HttpHelper.UrlEncode(plateNumber));
            // sign is appended after the other parameters, and the #wechat_redirect fragment
            // closes the URL.
            string redirect_url = string.Format("{0}?{1}&sign={2}#wechat_redirect", path, noPswPayOpenRequest.ToUrl(), noPswPayrOpenSign);

            Logger.GetRoot().Info("获取开通微信无感支付的H5跳转URL: " + redirect_url);
            return redirect_url;
        }
    }
}
