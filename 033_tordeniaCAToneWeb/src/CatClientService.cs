/*
 * Serves a parking platform's client programs as an ASMX web service: it collects fees from
 * scanned payment codes through many payment providers, runs plate-based no-password payments with
 * an optional priority fallback, refunds orders, reports vehicle entry and exit to no-password
 * providers, builds QR code links and pushes template messages over Wx and Alipay. Each web method
 * first compares appKey and appSecret with the cat.AppID and cat.AppSecret settings. It then loads
 * the area's parameters from AppUtil's cache, and the area's PaymentConfigModel entries choose
 * which provider call runs. Outcomes are folded into a ResResult whose ErrCode tells success or
 * failure and whose ErrMsg holds readable text or a JSON or XML payload for the caller to parse.
 * Payment-success notices, visitor messages and cache refreshes run on newly started threads, so
 * their outcome never reaches the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Services;
using Aop.Api;
using tordenia.AlipayServices;
using tordenia.AlipayServices.AlipayF2FPay;
using tordenia.AlipayServices.Msg;
using tordenia.CATone.Common;
using tordenia.CATone.WSProxy;
using tordenia.os.CATone;
using tordenia.Util;
using tordenia.WXServices;
using tordenia.WXServices.Msg;
using tordenia.WXServices.WXPay;
using tordenia.WXServices.WXPayV3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.CATone.WSModel;
using tordenia.UmsService.AllinPay;
using tordenia.UmsService.Ccb;
using tordenia.UmsService.PosB2C;
using tordenia.UmsService.SandPay;
using tordenia.UmsService.Cmb;
using tordenia.UmsService.CmbMchorders;
using tordenia.UmsService.Ums;
using tordenia.UmsService.UmsParking;
using tordenia.UmsService.UmsSz;
using tordenia.UmsService.Abc;
using tordenia.UmsService.BCM;
using tordenia.UmsService.ICBC;

namespace tordenia.CATone.Web
{
    /// <summary>
    /// Holds no fields, so each request works only from its arguments, configuration values and the
    /// area data reached through AppUtil.
    /// </summary>
    [WebService(Namespace = "http://app.tordenia.cn/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class CatClientService : System.Web.Services.WebService
    {
        // ------------------微信推送------------------
        [WebMethod]
        public ResResult PushWxRecoveryInfoToCarowners(string appKey, string appSecret, int areaId, string plate, string inTime, string outTime, string amount, string remake, int openId,string orderNo)
        {
            // Rejects empty credentials before anything else; the IsNullOrEmpty test also keeps a
            // null appKey from reaching the Equals call below, which would throw on null.
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            // string.Equals here is ordinal and case-sensitive, so both values must match the
            // configured ones exactly; the same pair of checks opens every web method in this
            // class.
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            // A null area means the id is unknown to the cache; returning here keeps the template
            // sender from ever receiving a null area.
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            if (areaParams == null)
                return new ResResult(ErrorMessages.ERR_NORMAL, "无效的分区");
            // Starts as success and is only downgraded in the catch, so a normal return reports
            // ERR_SUCCESS.
            var res = new ResResult
            {
                ErrCode = ErrorMessages.ERR_SUCCESS
            };
            try
            {
                // A false return is turned into an exception so that a refused send and a thrown
                // error both end in the same catch, where the exception text becomes part of
                // ErrMsg.
                if (!WXMsgUtil.SendWxRecoveryInfoTemplateMsg(areaParams, plate, inTime, outTime, amount, remake, openId,orderNo))
                    throw new Exception("发送停车费用通知的模板消息失败");
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "无法向逃费车牌绑定的车主推送微信追缴信息:" + e.Message;
                // The full exception goes to the log while the caller only gets its message text.
                Logger.GetRoot().Error("无法向逃费车牌绑定的车主推送微信追缴信息", e);
            }
            return res;
        }
        [WebMethod]
        public ResResult UpdateBerthMap(string appKey, string appSecret, int areaId, string mapNo, string mapName, string mapPath, byte[] imgData)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            // Success leaves this result exactly as constructed; only the catch below sets
            // ErrCode.
            var res = new ResResult();
            try
            {
                // Map images live under images/Map beneath the application's base directory;
                // GetFullPath makes that absolute so the containment test below compares like with
                // like.
                string mapFile = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images/Map"));
                // Created on first use; Directory.CreateDirectory also creates any missing parent
                // folders.
                if (!Directory.Exists(mapFile))
                {
                    Directory.CreateDirectory(mapFile);
                }
                // Adding exactly one trailing separator makes the prefix test match whole folder
                // names: without it, a target such as images/MapOld/x.png would also start with
                // the text of images/Map.
                var mapDir = mapFile.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                // mapPath is resolved relative to the map folder; GetFullPath collapses segments
                // such as .., and a rooted mapPath makes Path.Combine return it alone, so
                // ../../x.png resolves outside the folder and fails the next test.
                mapFile = Path.GetFullPath(Path.Combine(mapFile, mapPath));
                // The resolved file must sit inside the map folder, compared without regard to
                // case; otherwise an ArgumentException goes to the catch and nothing is written or
                // recorded.
                if (!mapFile.StartsWith(mapDir, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("车位地图文件路径无效");
                }
                BerthMapInfo mapInfo = new BerthMapInfo
                {
                    AreaID = areaId, MapNo = mapNo, MapName = mapName, MapPath = mapPath
                };
                // The image is written before the map record is updated: if writing fails no
                // record changes, but if the record update fails the new image stays on disk.
                // WriteAllBytes replaces an existing file, and a null imgData throws into the
                // catch.
                File.WriteAllBytes(mapFile, imgData);
                AppUtil.UpdateBerthMapInfo(mapInfo);
            }
            catch (Exception e)
            {
                // Failures report ERR_NORMAL with the exception text appended to a fixed prefix.
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "无法更新车位地图文件:" + e.Message;
                Logger.GetRoot().Error("无法更新车位地图文件", e);
            }
            return res;
        }
        [WebMethod]
        public ResResult WxMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            // A missing order number gets its own code, ERR_INVALID_ORDER_NO, so callers can tell
            // it apart from the other input errors that use ERR_NORMAL.
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            var res = new ResResult();
            // Read outside the try but only dereferenced inside it, so an unknown area ends in the
            // generic catch-all message below.
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            try
            {
                // The area's configured partner must also be registered in WXPayUtil.MerchantList;
                // either gap raises WxPayException, whose message goes back to the caller
                // unchanged.
                var partner = AppUtil.GetWxPartner(areaId);
                if (string.IsNullOrEmpty(partner) || !WXPayUtil.MerchantList.ContainsKey(partner))
                    throw new WxPayException("微信商户不存在或未启用");
                var merchantInfo = WXPayUtil.MerchantList[partner];
                // Builds the payment description from area id, AreaNo, optional plate and a fixed
                // suffix: area 5 with AreaNo A01 and plate B123 gives 5-A01-B123-缴停车费, and a null
                // plate gives 5-A01-缴停车费. Only null is tested, so an empty plate leaves a double
                // dash.
                var body = $"{areaId}-{ areaParams.AreaNo}-{(licensePlate == null ? "" : licensePlate + "-") }缴停车费";
                // The decimal amount is scaled by 100 and cast to int, which truncates: 12.345
                // becomes 1234 and 0.009 becomes 0.
                var res1 = MicroPay.Run(merchantInfo, orderNo, body, (int) (amount*100), paymentCode);
                // Both the communication code and the business code must read SUCCESS for the
                // payment to count.
                if (res1.GetValue("return_code").ToString() == "SUCCESS" &&
                    res1.GetValue("result_code").ToString() == "SUCCESS")
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    // On success the caller receives the full provider reply as XML in ErrMsg
                    // rather than a text message.
                    res.ErrMsg = res1.ToXml();
                    // The payer is notified only when the reply marks them as subscribed; the
                    // notice runs on its own thread, so this call returns without waiting for it.
                    if (res1.GetValue("is_subscribe").ToString() == "Y")
                    {
                        // time_end is parsed with DateUtil.FromLongText and passed on as the trade
                        // time shown in the notices.
                        var dtTime = DateUtil.FromLongText(res1.GetValue("time_end").ToString());
                        SendSuccessMsgToWxPay(areaParams, (res1.GetValue("openid")).ToString(), orderNo, amount, dtTime,
                            licensePlate);
                    }
                }
                else if (res1.GetValue("return_code").ToString() == "SUCCESS")
                {
                    // The request reached the provider but the business result failed: the caller
                    // gets ERR_NORMAL and the provider's err_code_des text.
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = res1.GetValue("err_code_des").ToString();
                }
                else
                {
                    // Anything else is a communication-level failure, reported with its own code
                    // ERR_WX_PAY_ERR and the provider's return_msg, so callers can tell it from a
                    // business failure.
                    res.ErrCode = ErrorMessages.ERR_WX_PAY_ERR;
                    res.ErrMsg = res1.GetValue("return_msg").ToString();
                }
            }
            catch (WxPayException e)
            {
                // WxPayException text is passed to the caller as is, while any other exception is
                // replaced by fixed text and only the log keeps the details.
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = e.Message;
                Logger.GetRoot()
                    .Error($"根据订单信息【{orderNo}】凭微信付款码收款时接口调用异常。", e);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "凭微信付款码收款时出现错误。";
                Logger.GetRoot()
                    .Error($"根据订单信息【{orderNo}】凭微信付款码收款时出现错误。", e);
            }
            return res;
        }

        [WebMethod]
        public ResResult AlipayMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode, decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            try
            {
                // AlipayPayUtil.TradePay carries out the whole code-scan trade for the area and
                // reports one of three statuses; the switch below maps each to an ErrCode.
                var result = AlipayPayUtil.TradePay(areaParams, orderNo, paymentCode, amount, licensePlate);
                // A status outside the three cases leaves res as constructed.
                switch (result.Status)
                {
                    case ResultEnum.SUCCESS:
                        res.ErrCode = ErrorMessages.ERR_SUCCESS;
                        // The provider's raw response body is returned in ErrMsg for the caller to
                        // parse.
                        res.ErrMsg = result.response.Body;
                        Logger.GetRoot().Info(string.Format("车场【{0}】订单【{1}】支付宝付款码收款成功", areaId, orderNo));
                        // Falls back to the server's local time when the reply has no GmtPayment.
                        var tradeTime = DateTime.Now;
                        if (!string.IsNullOrEmpty(result.response.GmtPayment))
                            tradeTime = DateUtil.FromLong(result.response.GmtPayment);
                        // Notices to the payer and, per area settings, to managers go out on a
                        // separate thread; failures there never change this result.
                        SendSuccessMsgToAlipay(areaParams, result.response.AlipayUserId, orderNo, amount, tradeTime, licensePlate);
                        break;
                    case ResultEnum.FAILED:
                        // FAILED is a definite failure and maps to ERR_NORMAL with the provider's
                        // Msg and SubMsg joined by a colon.
                        res.ErrCode = ErrorMessages.ERR_NORMAL;
                        res.ErrMsg = result.response.Msg + ":" + result.response.SubMsg;
                        Logger.GetRoot().Error($"车场【{areaId}】订单【{orderNo}】支付宝付款码收款失败：{res.ErrMsg}");
                        break;
                    case ResultEnum.UNKNOWN:
                        // UNKNOWN gets its own code, ERR_ALI_PAY_ERR, so the caller can treat an
                        // undetermined outcome differently from FAILED.
                        res.ErrCode = ErrorMessages.ERR_ALI_PAY_ERR;
                        res.ErrMsg = result.response.Msg + ":" + result.response.SubMsg;
                        Logger.GetRoot().Error($"车场【{areaId}】订单【{orderNo}】支付宝付款码收款失败：{res.ErrMsg}");
                        break;
                }
            }
            catch (WxPayException e)
            {
                // A WxPayException keeps its message here too; any other exception becomes fixed
                // text.
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = e.Message;
                Logger.GetRoot()
                    .Error($"根据订单信息【{orderNo}】凭支付宝付款码收款时接口调用异常。", e);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "支付宝付款码收款时出现错误。";
                Logger.GetRoot()
                    .Error($"根据订单信息【{orderNo}】凭支付宝付款码收款时出现错误。", e);
            }
            return res;
        }

        [WebMethod]
        public ResResult PosMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode,
            decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            // At least three characters are required so the two-character prefix below can be read
            // and something follows it; a code of just 28 is refused.
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            int group;
            // The first two characters must parse as a number; they pick the notice channel, not
            // the payment route.
            if (!int.TryParse(paymentCode.Substring(0, 2), out group))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            // The PosB2C configuration must exist and be enabled before any network call is made.
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.PosB2C);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "POS通支付未设置");
            }
            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "POS通支付未启用");
            }
            try
            {
                var payType = PayType.WXPay;
                // Prefixes 25 through 30 inclusive are treated as Alipay codes and every other
                // number as Wx: a code starting 28 sends the success notice through Alipay, one
                // starting 13 through Wx. The payment itself always goes through
                // PosB2CTradeService.
                if (group >= 25 && group <= 30)
                {
                    payType = PayType.AliPay;
                }
                // Unlike the Wx code-scan path this description has no AreaNo: area 5 with plate
                // B123 gives 5-B123-缴停车费.
                var body = $"{areaId}-{(licensePlate == null ? "" : licensePlate + "-" )}缴停车费";
                var posB2CTradeService =ObjectFactory.GetService<PosB2CTradeService>();
                // Sends the partner id, both RSA keys, the order number, the amount scaled by 100
                // and truncated, the scanned code and the description in one call.
                var posB2CResponse =posB2CTradeService.Pay(paymentConfigModel.PartnerID, paymentConfigModel.PrivateRsaKey,paymentConfigModel.PublicRsaKey, orderNo, (int) (amount*100), paymentCode, body);
                // The provider code 00 is the only success value checked.
                if (posB2CResponse.ErrCode == "00")
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(posB2CResponse);
                    // The base response is cast to PosB2CPayResponse to reach the date, time and
                    // buyer id; the date and time strings are joined before parsing.
                    var rs = posB2CResponse as PosB2CPayResponse;
                    var time = DateUtil.FromLongText(rs.TransactionDate+rs.TransactionTime);
                    if (payType == PayType.WXPay)
                    {
                        // ThirdPartyBuyerId serves as the Wx openId or the Alipay user id
                        // depending on the prefix group chosen above.
                        SendSuccessMsgToWxPay(areaParams, rs.ThirdPartyBuyerId, orderNo, amount,
                       time, licensePlate);
                    }
                    else
                    {
                        SendSuccessMsgToAlipay(areaParams, rs.ThirdPartyBuyerId, orderNo, amount,
                        time, licensePlate);
                    }
                
                }
                else
                {
                    // Provider codes are translated to system error codes through
                    // PosB2CResCode.ToSystemCode, while the message keeps the original code and
                    // text.
                    res.ErrCode = PosB2CResCode.ToSystemCode(posB2CResponse.ErrCode);
                    res.ErrMsg = $"{posB2CResponse.ErrCode}:{posB2CResponse.ErrMsg}";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用POS通B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用POS通B扫C收款时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult CcbMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode,
            decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            // Only the length is checked here; unlike the POS path the prefix is not parsed.
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            // The CcbPayNoPsw configuration entry also serves code-scan payments, so one Ccb setup
            // covers both.
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.CcbPayNoPsw);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "建设银行支付未设置");
            }
            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "建设银行支付未启用");
            }
            try
            {
                // The certificate is looked up per area under CcbCerts in the application folder:
                // area 12 with CertFile m.pfx resolves to CcbCerts/12/m.pfx.
                var certFile = Path.Combine(HttpRuntime.AppDomainAppPath, "CcbCerts",
                    paymentConfigModel.AreaID.ToString(), paymentConfigModel.CertFile);
                // Option5 selects the certificate kind: empty or 1 gives false, any other value
                // such as 2 gives true.
                var isCert2048 = !string.IsNullOrEmpty(paymentConfigModel.Option5) && paymentConfigModel.Option5 != "1";
                var ccbTradeService = ObjectFactory.GetService<CcbTradeService>();
                // One call sends keys, account, partner data, the code, order, amount, a
                // description such as 12-缴停车费-B123, certificate settings and Option3; Option4
                // becomes 0 when empty, and a non-numeric Option4 makes int.Parse throw into the
                // generic error below.
                var ccbResponse = ccbTradeService.B2CPay(paymentConfigModel.PrivateRsaKey, paymentConfigModel.PayAccount,
                    paymentConfigModel.PartnerID, paymentConfigModel.PartnerKey,
                    paymentCode, orderNo, amount, $"{areaId}-缴停车费-{licensePlate}", paymentConfigModel.PublicRsaKey,
                    paymentConfigModel.PaySysPublicKey, isCert2048, certFile, paymentConfigModel.CertFilePsw,paymentConfigModel.Option3,
                    string.IsNullOrEmpty(paymentConfigModel.Option4)?0:int.Parse(paymentConfigModel.Option4));
                // Success needs an ErrCode equal to the empty string and Result Y; a null ErrCode
                // does not equal the empty string, so it counts as failure here.
                if (ccbResponse.ErrCode == "" && ccbResponse.Result == "Y")
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    // The whole provider response is serialized as formatted JSON into ErrMsg.
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(ccbResponse);
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{ccbResponse.ErrCode}:{ccbResponse.ErrMsg}";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用建设银行B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用建设银行B扫C收款时出现错误。", e);
            }

            return res;
        }

        //------交通银行----
        [WebMethod]
        public ResResult BcmMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode,
            decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.BcmPay);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "交通银行支付配置未设置");
            }
            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "交通银行支付未启用");
            }
            try
            {
                var serviceUrl = areaParams.ServiceUrl;
                // Keeps only the text after the last slash of the area's ServiceUrl, so a value
                // ending in /gate/p01 yields p01; with no slash LastIndexOf gives -1, pos becomes
                // 0 and the whole string is kept.
                var pos = serviceUrl.LastIndexOf("/", StringComparison.Ordinal) + 1;
                serviceUrl = serviceUrl.Substring(pos, serviceUrl.Length - pos);
                var bcmTradeService = ObjectFactory.GetService<BcmTradeService>();
                // The area id is sent twice as text, together with the trimmed ServiceUrl segment,
                // the account and a notice address built by HttpHelper.FixUrl.
                var bcmB2CPayResponse = bcmTradeService.BcmB2CPay(orderNo, amount, $"{areaId}-缴停车费-{licensePlate}", System.Convert.ToString(areaId), paymentCode, serviceUrl, HttpHelper.FixUrl("ums/BcmBankPayNotify.aspx"), System.Convert.ToString(areaId), paymentConfigModel.PayAccount);
                // Success requires a NORMAL response type, a SUCCESS transaction state and a
                // non-empty PayMerTranNo; missing any one of them reports the head code and
                // message.
                if (bcmB2CPayResponse.Head.RspType == "NORMAL" && bcmB2CPayResponse.Body.TranState == "SUCCESS" && !string.IsNullOrEmpty(bcmB2CPayResponse.Body.PayMerTranNo))
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(bcmB2CPayResponse);
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{bcmB2CPayResponse.Head.RspCode}:{bcmB2CPayResponse.Head.RspMsg}";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用交通银行B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用交通银行B扫C收款时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult CmbMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode,
            decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.Cmb);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "招商银行支付配置未设置");
            }
            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "招商银行支付未启用");
            }
            try
            {
                var cmbTradeService = ObjectFactory.GetService<CmbTradeService>();
                // The merchant order id is the area id, the letter X and the order number, so area
                // 7 and order A100 become 7XA100; the first argument is the fixed text Union.
                var cmbPayResponse = cmbTradeService.CmbB2CPay("Union", $"{Convert.ToString(areaId)}X{orderNo}", amount,
                    $"{areaId}-缴停车费-{licensePlate}", paymentCode, HttpHelper.FixUrl("ums/CmbC2BPayNotify.aspx"),
                    paymentConfigModel.PublicRsaKey, paymentConfigModel.PayAccount);
                // An Errcode of 0 is success; otherwise ErrMsg combines Errcode and Msg.
                if (cmbPayResponse.Errcode == "0")
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(cmbPayResponse);
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{cmbPayResponse.Errcode}:{cmbPayResponse.Msg}";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用招商银行B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用招商银行B扫C收款时出现错误。", e);
            }

            return res;
        }

        // 招商扫描支付
        [WebMethod]
        public ResResult CmbCmbMchordersMicroPay(string appKey, string appSecret, int areaId, string orderNo,
            string paymentCode, decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.CmbMchorders);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "招商银行聚合支付配置未设置");
            }
            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "招商银行聚合支付未启用");
            }
            try
            {
                var cmbMchordersService = ObjectFactory.GetService<CmbMchordersService>();
                // orderNo fills three parameter slots, and the amount goes as decimal text that
                // keeps its scale, so 5.50m is sent as 5.50 in the current culture's format.
                var response = cmbMchordersService.Pay(paymentConfigModel.PayAccount, orderNo, paymentCode,
                    paymentConfigModel.PartnerID, orderNo, HttpHelper.FixUrl("ums/CmbMchordersPayNotify.aspx"),
                    amount.ToString(), $"{areaId}-缴停车费-{licensePlate}", orderNo,
                    paymentConfigModel.AppID, paymentConfigModel.PartnerKey,
                    paymentConfigModel.PrivateRsaKey);
                // Both the return and response codes must equal CmbMchordersUtil.SUCCESS and
                // BizContent must hold text before the trade state is examined.
                if (response.ReturnCode == CmbMchordersUtil.SUCCESS && response.RespCode == CmbMchordersUtil.SUCCESS &&
                    !string.IsNullOrWhiteSpace(response.BizContent))
                {
                    // BizContent is a JSON string nested in the response and is parsed separately.
                    var b2CPayResponse =
                        JsonConvert.DeserializeObject<CmbMchordersB2CPayResponse>(response.BizContent);
                    // Only trade state S counts as paid; any other state throws, so the caller
                    // gets the generic error text rather than the state.
                    if (b2CPayResponse.TradeState != "S")
                    {
                        throw new Exception("支付失败");
                    }
               

                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    // ErrMsg carries the outer response, BizContent included, as formatted JSON.
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(response);
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{response.ErrCode}:{response.RespMsg}";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用招商银行聚合支付B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用招商银行聚合支付B扫C收款时出现错误。", e);
            }

            return res;
        }

        // 通联扫描支付
        [WebMethod]
        public ResResult AllinPayMicroPay(string appKey, string appSecret, int areaId, string orderNo,
            string paymentCode,
            decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.AllinPay);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "通联支付配置未设置");
            }
            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "通联支付未启用");
            }
            try
            {
                // Terminal number and serial come from the allinpay.termno and allinpay.termsn
                // settings; the device type is fixed.
                var terminfo = new Terminfo
                {
                    Termno = Config.Get("allinpay.termno"),
                    Devicetype = "10",
                    Termsn = Config.Get("allinpay.termsn")
                };
         
                var allinPayService = ObjectFactory.GetService<AllinPayService>();
                // The amount is scaled by 100 with Convert.ToInt64, which rounds half to even
                // instead of truncating: 12.345 gives 1234 and 12.355 gives 1236. The order id is
                // the area id followed directly by the order number, so area 7 and A100 give
                // 7A100.
                var response = allinPayService.AllinPayB2C(paymentConfigModel.PayAccount,
                    paymentConfigModel.PartnerID, Convert.ToInt64(amount * 100), $"{Convert.ToString(areaId)}{orderNo}",
                    $"{areaId}-缴停车费-{licensePlate}", HttpHelper.FixUrl("Ums/AllinPayNotify.aspx"), paymentCode,
                    terminfo, paymentConfigModel.PrivateRsaKey, paymentConfigModel.PaySysPublicKey);
                // Only Trxstatus 0000 is success; failures report Retcode and Retmsg.
                if (response.Trxstatus == "0000")
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(response);
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{response.Retcode}:{response.Retmsg}";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用通联支付B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用通联支付B扫C收款时出现错误。", e);
            }

            return res;
        }

        // 杉德扫描支付
        [WebMethod]
        public ResResult SandMicroPay(string appKey, string appSecret, int areaId, string orderNo, string paymentCode,
            decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.SandPay);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "杉德支付配置未设置");
            }
            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "杉德支付未启用");
            }
            try
            {
                var sandPayService = ObjectFactory.GetService<SandPayService>();
                // The amount goes as a double, and the reply carries its payload in a Data string.
                var response = sandPayService.SandB2CPay(paymentConfigModel.PayAccount, paymentConfigModel.PartnerID, orderNo,
                    Convert.ToDouble(amount), $"{areaId}-缴停车费-{licensePlate}", paymentCode,HttpHelper.FixUrl("ums/SandPayNotify.aspx"),paymentConfigModel.PrivateRsaKey,paymentConfigModel.PaySysPublicKey);
                // Data is parsed as SandPayB2CResponse and only its SubCode decides success; the
                // failure message, though, uses the outer Code and Msg.
                var dataresponse = ObjectFactory.JsonDeserialize<SandPayB2CResponse>(response.Data);
                if (dataresponse.SubCode == "SUCCESS")
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(response.Data);
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{response.Code}:{response.Msg}";
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用杉德B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用杉德B扫C收款时出现错误。", e);
            }

            return res;
        }

        // 工行扫描支付
        [WebMethod]
        public ResResult IcbcMicroPay(string appKey, string appSecret, int areaId, string orderNo,
            string paymentCode,
            decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            if (string.IsNullOrEmpty(paymentCode))
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码为空");
            if (paymentCode.Length <= 2)
                return new ResResult(ErrorMessages.ERR_NORMAL, "付款码无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            var paymentConfigModel = AppUtil.GetPaymentConfig(areaParams, PayType.IcbcPay);
            if (paymentConfigModel == null)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "工商银行聚合支付配置未设置");
            }

            if (!paymentConfigModel.IsEnabled)
            {
                return new ResResult(ErrorMessages.ERR_NORMAL, "工商银行聚合支付未启用");
            }

            try
            {
                var icbcTradeService = ObjectFactory.GetService<ICBCTradeService>();
                // Date and time are read from the local clock in two separate calls, as yyyyMMdd
                // and HHmmss. The amount passes through double, so 5.50m is sent as 5.5 and 5m as
                // 5.
                var response = icbcTradeService.B2C(paymentConfigModel.PayAccount,
                    paymentCode, orderNo, System.DateTime.Now.ToString("yyyyMMdd"),
                    System.DateTime.Now.ToString("HHmmss"), System.Convert.ToDouble(amount).ToString(),
                    paymentConfigModel.PartnerKey,
                    paymentConfigModel.PrivateRsaKey);
                // A null response is a failure; otherwise ReturnCode 0 and PayStatus 1 are both
                // required. The success path sets no ErrMsg, unlike the other code-scan methods.
                if (response !=null && response.ResponseBizContent.ReturnCode == "0" && response.ResponseBizContent.PayStatus == "1")
                {
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = response==null?"使用工商银行B扫C收款时失败": $"{response.ResponseBizContent.ReturnCode}:{response.ResponseBizContent.ReturnMsg}";
                }
             }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "使用工商银行B扫C收款时出现错误。";
                Logger.GetRoot().Error($"根据订单信息【{orderNo}】使用工商银行B扫C收款时出现错误。", e);
            }

            return res;
        }



        [WebMethod]
        public ResResult UnifiedPayNoPsw(string appKey, string appSecret, int areaId, string licensePlate, string orderNo, decimal amount,
            DateTime inDate, DateTime outDate, DateTime cDate, string parkingId, string plateColor, string deviceId, int timeout=6000)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            // Plate and order number are both required, each with its own error code.
            if (string.IsNullOrEmpty(licensePlate))
                return new ResResult(ErrorMessages.ERR_NOLICENSEPLATE, "车牌号为空");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");

            var res = new ResResult();
            // Starts as ERR_NORMAL; every branch below replaces res with a helper's result.
            res.ErrCode = ErrorMessages.ERR_NORMAL;
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            // An area with no payment configurations cannot take a no-password payment and stops
            // here with a logged error.
            if (areaParams.PaymentConfigs == null || areaParams.PaymentConfigs.Length == 0)
            {
                Logger.GetRoot().Error($"未设置无感支付【{areaId},{orderNo}】。");
                return new ResResult(ErrorMessages.ERR_NORMAL, "未设置无感支付");
            }

            Logger.GetRoot().Info($"正在进行统一无感支付【{areaId},{orderNo},使用多种无感支付={areaParams.UseMultNopswPay}】......");
            // UseMultNopswPay decides between trying every configuration in turn and using the
            // single one AppUtil picks.
            if (areaParams.UseMultNopswPay)
            {
                // Sorted by ascending NopswPayPriority, so priority 1 is tried before 2; OrderBy
                // is stable, so equal priorities keep their stored order.
                IEnumerable<PaymentConfigModel> pc = areaParams.PaymentConfigs.OrderBy(a => a.NopswPayPriority);;
                var payDone = false;
                foreach (var paymentConfigModel in pc)
                {
                    var pcf = paymentConfigModel;
                    // Each configuration goes through the private overload, which returns
                    // ERR_NOPSW_PAY_NO_FOUND when that configuration offers no no-password route.
                    res = UnifiedPayNoPsw(areaParams, pcf, licensePlate, orderNo, amount,
                        inDate, outDate, cDate, parkingId, plateColor, deviceId, timeout);
                    // The first success ends the loop and is returned.
                    if (res.ErrCode == ErrorMessages.ERR_SUCCESS)
                    {
                        payDone = true;
                        break;
                    }
                    // Any other outcome marks that a route was really attempted, yet the loop
                    // still goes on, so the result returned is the last configuration's: a failure
                    // on priority 1 followed by NO_FOUND on priority 2 returns the NO_FOUND
                    // result.
                    if (res.ErrCode != ErrorMessages.ERR_NOPSW_PAY_NO_FOUND)
                    {
                        payDone = true;
                    }
                }

                // payDone stays false only when every configuration answered NO_FOUND; that case
                // is reported as no-password payment not enabled.
                if (!payDone)
                {
                    Logger.GetRoot().Error($"无感支付未启用【{areaId},{orderNo}】。");
                    res = new ResResult(ErrorMessages.ERR_NORMAL, "无感支付未启用");
                }
            }
            else
            {
                // In single mode the chosen configuration goes straight to the overload, and
                // whatever it returns, NO_FOUND included, goes back to the caller.
                var paymentConfigModel = AppUtil.GetNoPswPaymentConfig(areaParams);
                res = UnifiedPayNoPsw(areaParams, paymentConfigModel, licensePlate, orderNo, amount,
                    inDate, outDate, cDate, parkingId, plateColor, deviceId, timeout);
            }

            return res;
        }
        private ResResult UnifiedPayNoPsw(AreaParamsModel areaParams, PaymentConfigModel paymentConfig, string licensePlate, string orderNo, decimal amount,
            DateTime inDate, DateTime outDate, DateTime cDate, string parkingId, string plateColor, string deviceId, int timeout=6000)
        {
            var res = new ResResult();
            // NO_FOUND is the default so that a configuration matching none of the branches below
            // is skipped by the priority loop instead of counting as an attempt.
            res.ErrCode = ErrorMessages.ERR_NOPSW_PAY_NO_FOUND;
            // Option2 marks a configuration for the Wx or Alipay no-password route; the Wx route
            // is taken without checking IsEnabled, and an Alipay configuration with Option2 leaves
            // the default NO_FOUND.
            if (paymentConfig.Option2 && paymentConfig.PaySystem == PayType.WXPay)
            {
                res = WxPayNoPsw(areaParams, paymentConfig, licensePlate, orderNo, amount,
                       inDate, outDate,  parkingId, plateColor, deviceId);
            }
            else if (paymentConfig.Option2 && paymentConfig.PaySystem == PayType.AliPay)
            {
            }
            else
            {
                // Every other configuration is used only when enabled; a disabled one, or one
                // whose PaySystem has no case below, returns NO_FOUND.
                if (paymentConfig.IsEnabled)
                {
                    switch (paymentConfig.PaySystem)
                    {
                        case PayType.CcbPayNoPsw:
                            res = CcbPayNoPsw(paymentConfig, licensePlate, orderNo, amount);
                            break;
                        case PayType.UmsPayNoPsw:

                            // UmsPayNoPsw has three variants chosen by PayAt: Shenzhen,
                            // ChinaUmsParking, and any other value, which goes to UmsPayNoPsw.
                            if (paymentConfig.PayAt == PayAtType.Shenzhen)
                            {
                                res = UmsSzPayNoPsw(paymentConfig, licensePlate, orderNo, amount, inDate, outDate);
                            }
                            else if (paymentConfig.PayAt == PayAtType.ChinaUmsParking)
                            {
                                // The parking variant also needs the area id as text, AreaNo as
                                // the park name, the charge time and the caller's timeout.
                                res = UmsParkingPay(paymentConfig, areaParams.AreaID.ToString(), areaParams.AreaNo, licensePlate, orderNo, amount,
                                    inDate, outDate, cDate,timeout);
                            }
                            else
                            {
                                res = UmsPayNoPsw(paymentConfig, licensePlate, orderNo, amount, inDate, outDate);
                            }

                            break;
                        case PayType.AbcPayNoPsw:
                            res = AbcPayNoPsw(paymentConfig, licensePlate, orderNo, amount, inDate, outDate);
                            break;
                    }
                }
            }


            return res;
        }

        [WebMethod]
        public ResResult UnifiedPayNoPswRefund(string appKey, string appSecret, int areaId, string licensePlate, string orderNo, decimal amount,int timeout=6000)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            // Stays null until OperateHandler answers or the catch builds an error result.
            ResResult res = null;
            var area = AppUtil.GetAreaFromCache(areaId);
            try
            {
                // Refunds the stored order through OperateHandler.UnifiedRefund with operator 0
                // and forced false, under the same refund source that UnifiedRefund uses.
                res = OperateHandler.UnifiedRefund(area, orderNo, "REFUND_SOURCE_RECHARGE_FUNDS", "从停车场发起退款", 0, false);
                if(res.ErrCode == ErrorMessages.ERR_SUCCESS)
                {
                    Logger.GetRoot().Info($"统一无感支付退款成功【{licensePlate},{orderNo}】。");
                    // The handler's text is replaced by fixed wording on both outcomes; the
                    // handler's own failure text survives only in the log, and every failure is
                    // reported as ERR_NORMAL.
                    res.ErrMsg = "退款成功";
                }
                else
                {
                    Logger.GetRoot().Error($"统一无感支付退款失败【{licensePlate},{orderNo}】：{res.ErrMsg}");
                    res.ErrMsg = "退款失败";
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                }
            }
            catch (Exception e)
            {
                // Exceptions return their message text directly.
                res = new ResResult(ErrorMessages.ERR_NORMAL, e.Message);
                Logger.GetRoot().Error($"统一无感支付退款时出现错误【{licensePlate},{orderNo}】：", e);
            }

            return res;
        }
        [WebMethod]
        public ResResult UnifiedRefund(string appKey, string appSecret, int areaId,
            string orderNo, decimal refundAccount, string refundDesc,int userId, bool forced = false)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            if (string.IsNullOrEmpty(orderNo))
                return new ResResult(ErrorMessages.ERR_INVALID_ORDER_NO, "订单号为空");
            ResResult res = null;
            var area = AppUtil.GetAreaFromCache(areaId);
            try
            {
                // Passes the caller's description, user id and forced flag to the handler under
                // the fixed refund source.
                res = OperateHandler.UnifiedRefund(area, orderNo, "REFUND_SOURCE_RECHARGE_FUNDS", refundDesc,
                    userId, forced);
                if (res.ErrCode == ErrorMessages.ERR_SUCCESS)
                {
                    Logger.GetRoot().Info($"统一退款成功【{orderNo}】。");
                    res.ErrMsg = "退款成功";
                }
                else
                {
                    Logger.GetRoot().Error($"统一退款失败【{orderNo}】：{res.ErrMsg}");
                    // As in UnifiedPayNoPswRefund, any non-success code becomes ERR_NORMAL with
                    // fixed text.
                    res.ErrMsg = "退款失败";
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                }
            }
            catch (Exception e)
            {
                res = new ResResult(ErrorMessages.ERR_NORMAL, e.Message);
                Logger.GetRoot().Error($"统一退款时出现错误【{orderNo}】：", e);
            }

            return res;
        }

        #region OPERATE WITHOUT INTEREST

        private ResResult UmsSzPayNoPsw(PaymentConfigModel paymentConfig, string licensePlate, string orderNo, decimal amount,DateTime inDate, DateTime outDate)
        {
            UmsSzTradeService umsSzTradeService = null;
            var res = new ResResult();
            // The notice address given to the provider is the UmsSzNoPswPayEnter page, expanded to
            // a full address by HttpHelper.FixUrl.
            var noticeUrl = HttpHelper.FixUrl("ums/UmsSzNoPswPayEnter.aspx");
            try
            {
                umsSzTradeService = ObjectFactory.GetService<UmsSzTradeService>();
                // The value handed over as the timestamp is local time from DateTime.Now.
                var utcTimeStamp = DateTime.Now;
                var payResponse = umsSzTradeService.NoPswPay(paymentConfig.PrivateRsaKey, paymentConfig.PayAccount,
                    paymentConfig.PartnerID,paymentConfig.PartnerKey, utcTimeStamp, orderNo, licensePlate, inDate, outDate, amount,noticeUrl);

        
                // 00 is success; the payload records the local time, the UmsPayNoPsw type number
                // and the amount, so the caller can book the trade without a trade number.
                if (payResponse.ErrCode == "00")
                {
                    var jObject = new JObject
                    {
                        ["TradeTime"] = DateUtil.Format(DateTime.Now),
                        ["PayType"] = (int)PayType.UmsPayNoPsw,
                        ["Amount"] = amount
                    };
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = jObject.ToString(Formatting.None);
                    Logger.GetRoot().Info($"【{licensePlate},{orderNo}】深圳银联无感支付成功。");
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{payResponse.ErrCode}:{payResponse.ErrMsg}";
                    Logger.GetRoot().Error($"【{licensePlate},{orderNo}】深圳银联无感支付失败：{res.ErrMsg}");
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                // The raw exception message goes back to the caller, unlike the code-scan methods
                // that replace it with fixed text.
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error($"【{licensePlate},{orderNo}】深圳银联无感支付时出现错误。", e);
            }

            return res;
        }
        /// <summary>
        /// 银联总部无感支付
        /// </summary>
        private ResResult UmsPayNoPsw(PaymentConfigModel paymentConfig, string licensePlate, string orderNo, decimal amount,DateTime inDate, DateTime outDate)
        {
            UmsTradeService umsTradeService = null;
            var res = new ResResult();
            var noticeUrl = HttpHelper.FixUrl("ums/UmsSzNoPswPayEnter.aspx");
            try
            {
                umsTradeService = ObjectFactory.GetService<UmsTradeService>();
                var utcTimeStamp = DateTime.Now;
                // Differs from the Shenzhen call: no timestamp or notice address is sent, and the
                // plate comes before the order number.
                var payResponse = umsTradeService.NoPswPay(paymentConfig.PrivateRsaKey, paymentConfig.PayAccount,
                    paymentConfig.PartnerID, paymentConfig.PartnerKey,
                     licensePlate, orderNo,  inDate, outDate, amount);
        
                // Success is again code 00 and yields the same payload shape with the UmsPayNoPsw
                // type.
                if (payResponse.ErrCode == "00")
                {
                    var jObject = new JObject
                    {
                        ["TradeTime"] = DateUtil.Format(DateTime.Now),
                        ["PayType"] = (int)PayType.UmsPayNoPsw,
                        ["Amount"] = amount
                    };
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = jObject.ToString(Formatting.None);
                    Logger.GetRoot().Info($"【{licensePlate},{orderNo}】银联总部无感支付成功。");
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{payResponse.ErrCode}:{payResponse.ErrMsg}";
                    Logger.GetRoot().Error($"【{licensePlate},{orderNo}】银联总部无感支付失败：{res.ErrMsg}");
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error($"【{licensePlate},{orderNo}】银联总部无感支付时出现错误。", e);
            }

            return res;
        }
        //银联智慧通行无感支付统一下单
      private  ResResult UmsParkingPay(PaymentConfigModel paymentConfig, string parkCode,string parkName, string licensePlate, string orderNo, decimal amount, DateTime inDate, DateTime outDate,DateTime cDate,int timeout=6000)
      {
          UmsParkingTradeService umsTradeService = null;
          var res = new ResResult();
          // fmsg holds the reason for a refund attempt and becomes the prefix of the final refund
          // message.
          string fmsg;
          var noticeUrl = HttpHelper.FixUrl("ums/UmsParkingPayNotify.aspx");
          try
          {
              fmsg = "";
              // The clock starts before the payment request, so the measured cost covers both the
              // request and the confirmation wait.
              var start = DateTime.Now;
              umsTradeService = ObjectFactory.GetService<UmsParkingTradeService>();
              // A new sequence number is drawn for each payment request; the order number stays
              // the key for confirmation and refund.
              var paySeqNo = OrderUtil.GetOrderSeqNo();
              // area holds the confirmed OrderModel; it stays null when confirmation finds no
              // order, and a null here blocks the refund at the status query below.
              OrderModel area = null;
              // The amount is scaled by 100 with Convert.ToInt32, rounding half to even: 3.005
              // gives 300 and 3.015 gives 302.
              var payResponse = umsTradeService.NoPswPay(paymentConfig.PrivateRsaKey, paymentConfig.PartnerID,
                  paymentConfig.PayAccount,  parkCode,parkName,licensePlate, orderNo, inDate, outDate, cDate,
                  Convert.ToInt32(amount * 100), paySeqNo, noticeUrl);

              // An accepted request is not yet a paid order: the order record is checked next, and
              // anything short of a timely success leads to the refund attempt.
              if (payResponse.ErrCode == 0)
              {
                  // 确认订单是否已成功付款
                  var res1 = OrderUtil.ConfirmPayStatus(paymentConfig.AreaID, orderNo, 240);
                  // Data holds the order when it was found; the third argument of ConfirmPayStatus
                  // is passed as given.
                  if (res1.Data != null)
                  {
                      area = res1.Data as OrderModel;
                      var end = DateTime.Now;
                      // Elapsed milliseconds since start: with the default timeout of 6000, an
                      // order confirmed after 7200 ms counts as late even though it is paid.
                      var cost = Convert.ToInt32((end - start).TotalMilliseconds);
                      // Only a paid order within the timeout returns success, carrying the order's
                      // own trade number, trade time, pay type and amount plus
                      // RefundOnSubmitFailed set to 1.
                      if (area.Status == OrderStatus.SuccessPay && cost <= timeout)
                      {
                          var jObject = new JObject
                          {
                              ["TradeNo"] = area.TradeNo,
                              ["TradeTime"] = DateUtil.Format(area.TradeTime),
                              ["PayType"] = (int)area.PayType,
                              ["Amount"] = area.Amount,
                              ["RefundOnSubmitFailed"] =  "1"
                          };
                          res.ErrMsg = jObject.ToString(Formatting.None);
                          Logger.GetRoot().Info($"银联智慧通行无感支付成功。【{licensePlate},{orderNo}】");
                          // ErrCode is left as the constructor set it on this path.
                          return res;
                      }
                      else
                      {
                          // A late confirmation and a non-paid status get different reasons but
                          // take the same refund path.
                          if (cost > timeout)
                          {
                              fmsg = "无感支付完成超时，主动发起退款";
                              Logger.GetRoot()
                                  .Error($"银联智慧通行无感支付完成超时，准备发起退款...【{licensePlate},{orderNo}】");
                          }
                          else
                          {
                              fmsg = "无感支付失败，主动发起退款";
                              Logger.GetRoot()
                                  .Error($"银联智慧通行无感支付失败，准备发起退款...【{licensePlate},{orderNo}】");
                          }
                      }
                  }
                  else
                  {
                      // No order came back: the reason is the confirmation's message, or fixed
                      // not-found text when that is empty, and area stays null.
                      fmsg = string.IsNullOrEmpty(res1.ErrMsg) ? "订单不存在" : res1.ErrMsg;
                      Logger.GetRoot().Error($"银联智慧通行无感支付失败，准备发起退款...【{licensePlate},{orderNo}】");
                  }
                  // 退款
                  try
                  {
                       // The provider is queried for the order's actual payment state before any
                       // refund is made.
                       payResponse = umsTradeService.NoPswPayQuery(paymentConfig.PrivateRsaKey, paymentConfig.PartnerID,  orderNo);
                       // A refund needs both a successful query and a known order; otherwise
                       // nothing is refunded and only the message is set.
                       if (payResponse.ErrCode == 0 && area != null)
                       { 
                           var qry = payResponse as UmsParkingPayQueryResponse;
                           // PayStatus 0 is the only state that triggers a refund: the order is
                           // first saved as paid by UmsPayNoPsw with the current time, then
                           // refunded with forced true, and the UpdateOrder result is overwritten
                           // by the refund result.
                           if (qry.Data.PayStatus == 0)
                           {
                               var cwss = ObjectFactory.GetWebService<CAToneOrderWebService>();
                               area.PayType = PayType.UmsPayNoPsw;
                               area.Status = OrderStatus.SuccessPay;
                               area.TradeTime = DateTime.Now;
                               res = cwss.UpdateOrder(area);
                               res = OperateHandler.UnifiedRefund(AppUtil.GetAreaFromCache(paymentConfig.AreaID),orderNo, "REFUND_SOURCE_RECHARGE_FUNDS","主动退款",0, true);
                               if (res.ErrCode == ErrorMessages.ERR_SUCCESS)
                               {
                                   Logger.GetRoot()
                                       .Info($"银联智慧通行无感支付完成超时后已退款成功【{licensePlate},{orderNo}】。");
                                   res.ErrMsg = $"{fmsg}：已退款成功";
                               }
                               else
                               {
                                   Logger.GetRoot()
                                       .Error($"银联智慧通行无感支付完成超时后退款失败【{licensePlate},{orderNo}】：{res.ErrMsg}");
                                   res.ErrMsg = $"{fmsg}：退款失败";
                               }
                           }
                           else
                           {
                               // Any other status is turned into text by UmsParkingResCode.ToMsg
                               // and no refund is made.
                               res.ErrMsg = UmsParkingResCode.ToMsg(qry.Data.PayStatus);
                               Logger.GetRoot().Error($"银联智慧通行无感支付失败，未发起退款。【{licensePlate},{orderNo}】");
                           }
                       }
                       else
                       {
                           res.ErrMsg = payResponse.ErrMsg;
                           Logger.GetRoot().Error($"银联智慧通行无感支付失败，未发起退款。【{licensePlate},{orderNo}】");
                       }

                       // Whatever happened in the refund attempt, the payment itself is reported
                       // as failed; ErrMsg tells the caller whether the refund went through.
                       res.ErrCode = ErrorMessages.ERR_NORMAL;
                  }
                  catch (Exception e)
                  {
                      // An exception during the query or refund replaces the result with its
                      // message.
                      res = new ResResult(ErrorMessages.ERR_NORMAL, e.Message);
                      Logger.GetRoot().Error($"无感支付失败或超时，需要主动退款时出现错误【{licensePlate},{orderNo}】：", e);
                  }
              }
              else
              {
                  // The provider rejected the payment outright; its numeric code and text are
                  // returned and no refund is tried.
                  res.ErrCode = ErrorMessages.ERR_NORMAL;
                  res.ErrMsg = $"{payResponse.ErrCode}:{payResponse.ErrMsg}";
                  Logger.GetRoot().Error($"银联智慧通行无感支付失败【{licensePlate},{orderNo}】：{res.ErrMsg}");
              }
          }
          catch (Exception e)
          {
              // Exceptions before or during the payment request return the raw message.
              res.ErrCode = ErrorMessages.ERR_NORMAL;
              res.ErrMsg = e.Message;
              Logger.GetRoot().Error($"银联智慧通行无感支付时出现错误。【{licensePlate},{orderNo}】", e);
          }

          return res;
      }
        private ResResult CcbPayNoPsw(PaymentConfigModel paymentConfig, string licensePlate, string orderNo, decimal amount)
        {
            // Declared outside both try blocks so the instance obtained for the pre-query is
            // reused for the payment.
            CcbTradeService ccbTradeService = null;
            #region 预查询
            try
            {
                ccbTradeService = ObjectFactory.GetService<CcbTradeService>();
                // The authorization pre-query runs here only when PreQuery4PayNoPswOnParkOut is
                // on; with it off, SendParkInTemplateMsg runs the check at entry instead.
                if (Config.PreQuery4PayNoPswOnParkOut)
                {
                    var ccbResponseBase = ccbTradeService.NoPswPreQuery(paymentConfig.PrivateRsaKey,
                        paymentConfig.PayAccount,
                        paymentConfig.PartnerID, paymentConfig.PartnerKey, licensePlate);
                    // Any non-empty ErrCode from the pre-query ends the payment with the
                    // provider's text.
                    if (!string.IsNullOrEmpty(ccbResponseBase.ErrCode))
                    {
                        return new ResResult(ErrorMessages.ERR_NORMAL, ccbResponseBase.ErrMsg);
                    }

                    var rs = ccbResponseBase as CcbNoPswPreQueryResponse;
                    // AuthStatus 0 returns ERR_NOPSW_PAY_NO_AUTH; in the priority loop that code
                    // is not NO_FOUND, so it counts as an attempted route.
                    if (rs.AuthStatus == "0")
                    {
                        Logger.GetRoot().Error($"【{licensePlate},{orderNo}】建设银行无感支付未授权");
                        return new ResResult(ErrorMessages.ERR_NOPSW_PAY_NO_AUTH, "建设银行无感支付未授权");
                    }
                }
            }
            catch (Exception et)
            {
                // An exception during the pre-query also stops the payment, so no charge is sent
                // while the check is enabled but incomplete.
                Logger.GetRoot().Error($"【{licensePlate},{orderNo}】检查建设银行无感支付授权时出现错误。", et);
                return new ResResult(ErrorMessages.ERR_NORMAL, et.Message);
            }

            #endregion
            var res = new ResResult();
            Logger.GetRoot().Info($"【{licensePlate},{orderNo}】正在进行建设银行无感支付......");
            try
            {
                // Same per-area certificate path and Option5 rule as in CcbMicroPay.
                var certFile = Path.Combine(HttpRuntime.AppDomainAppPath, "CcbCerts",
                    paymentConfig.AreaID.ToString(), paymentConfig.CertFile);

                var isCert2048 = !string.IsNullOrEmpty(paymentConfig.Option5) && paymentConfig.Option5 != "1";
                // The description holds only the area id and suffix, for example 12-缴停车费, without
                // the plate.
                var ccbResponse = ccbTradeService.NoPswPay(paymentConfig.PrivateRsaKey, paymentConfig.PayAccount,
                    paymentConfig.PartnerID, paymentConfig.PartnerKey, licensePlate, orderNo, amount, $"{paymentConfig.AreaID}-缴停车费", paymentConfig.PublicRsaKey,paymentConfig.PaySysPublicKey,isCert2048, certFile,paymentConfig.CertFilePsw,paymentConfig.Option3,
                        string.IsNullOrEmpty(paymentConfig.Option4) ? 0 : int.Parse(paymentConfig.Option4));
                // IsNullOrEmpty treats a null and an empty ErrCode both as success, and no Result
                // flag is checked, unlike CcbMicroPay.
                if (string.IsNullOrEmpty(ccbResponse.ErrCode))
                {
                    var jObject = new JObject
                    {
                        ["TradeTime"] = DateUtil.Format(DateTime.Now),
                        ["PayType"] = (int)PayType.CcbPayNoPsw,
                         ["Amount"] = amount
                    };
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = jObject.ToString(Formatting.None);
                    Logger.GetRoot().Info($"【{licensePlate},{orderNo}】建设银行无感支付成功。");
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{ccbResponse.ErrCode}:{ccbResponse.ErrMsg}";
                    Logger.GetRoot()
                        .Error($"【{licensePlate},{orderNo}】建设银行无感支付失败：{res.ErrMsg}");
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = e.Message;
                Logger.GetRoot()
                    .Error($"【{licensePlate},{orderNo}】建设银行无感支付时出现错误。", e);
            }

            return res;
        }
      private ResResult AbcPayNoPsw(PaymentConfigModel paymentConfig, string licensePlate, string orderNo, decimal amount,DateTime inDate, DateTime outDate)
        {
            AbcTradeService abcTradeService = null;
            var res = new ResResult();
            try
            {
                var abcPayRequest = new AbcPayRequest();
             
                // Option3 supplies the park id; the order number serves as both the sequence
                // number and the entry sequence number.
                abcPayRequest.parkId = paymentConfig.Option3;
                abcPayRequest.carNo = licensePlate;
                abcPayRequest.partnerId = paymentConfig.PartnerID;
                abcPayRequest.seqNo = orderNo;
                abcPayRequest.entrySeqNo = orderNo;
                // Times use yyyyMMddHHmmssfff, a 17-digit text ending in milliseconds, so
                // 14:05:09.007 ends in 140509007.
                abcPayRequest.entryTime = inDate.ToString("yyyyMMddHHmmssfff");
                abcPayRequest.exitPicPath = "";
                abcPayRequest.exitTime = outDate.ToString("yyyyMMddHHmmssfff");
                abcPayRequest.merchantId = paymentConfig.PayAccount;
                // The format always keeps two decimals and at least one integer digit: 12.5
                // becomes 12.50 and 0.3 becomes 0.30.
                abcPayRequest.payAmt =amount.ToString("#########0.00");
                // payCoin and payFree are fixed to 0, and payTotal repeats the same formatted
                // amount as payAmt.
                abcPayRequest.payCoin = "0";
                abcPayRequest.payFree = "0";
                abcPayRequest.payTime = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                abcPayRequest.payTotal = amount.ToString("#########0.00");
                abcPayRequest.payType = "0001";
                abcTradeService = ObjectFactory.GetService<AbcTradeService>();
                // The area id as text and the private, partner and public key fields of the
                // configuration go along with the request.
                var response = abcTradeService.NoPswPay(abcPayRequest,Convert.ToString(paymentConfig.AreaID),paymentConfig.PrivateRsaKey,paymentConfig.PartnerKey,paymentConfig.PublicRsaKey);
                // 0000 is success; the payload adds the provider's abcSeqNo as TradeNo, which the
                // Ccb and Ums payloads do not carry.
                if (response.resultCode == "0000")
                {
                    var jObject = new JObject
                    {
                        ["TradeNo"] = response.abcSeqNo,
                        ["TradeTime"] = DateUtil.Format(DateTime.Now),
                        ["PayType"] = (int)PayType.AbcPayNoPsw,
                        ["Amount"] = amount
                    };
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = jObject.ToString(Formatting.None);
                    Logger.GetRoot().Info($"【{licensePlate},{orderNo}】农业银行无感支付成功。{response.resultDes}");
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = $"{response.resultCode}:{response.resultDes}";
                    Logger.GetRoot().Error($"【{licensePlate},{orderNo}】农业银行无感支付失败：{res.ErrMsg}");
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = e.Message;
                Logger.GetRoot().Error($"【{licensePlate},{orderNo}】农业银行无感支付时出现错误。", e);
            }

            return res;
        }
        private ResResult WxPayNoPsw(AreaParamsModel areaParams, PaymentConfigModel paymentConfig, string licensePlate, string orderNo, decimal amount,
            DateTime inDate, DateTime outDate, string parkingId, string plateColor, string deviceId)
        {
            // Version 1 configurations need the entry record id; without it no request is made.
            if (paymentConfig.Version == 1 && string.IsNullOrEmpty(parkingId))
            {
                Logger.GetRoot().Error($"【{licensePlate},{orderNo}】微信无感支付失败：入场记录parkingId为空");
                return new ResResult(ErrorMessages.ERR_NORMAL, "微信无感支付入场记录ID为空");
            }
            var res = new ResResult();
            try
            {
                // The amount is scaled by 100 with Convert.ToInt32, rounding half to even as in
                // the other Convert calls.
                var totalAmount = Convert.ToInt32(amount * 100);
                var isProfitSharing = true;// isProfitSharing是否是分账订单
                 // PaySysPublicKey holds a file name here; the certificate path is WxCerts, then
                 // the area id, then that name.
                 var wxPublicCertPath = $"WxCerts/{areaParams.AreaID}/{paymentConfig.PaySysPublicKey}";
                string returnCode = null;
                string resultCode = null;
                var pay = new WxNoPswPay();
                var wxData = pay.NoPswPay(paymentConfig.PayAccount, paymentConfig.PartnerID,
                    paymentConfig.PartnerKey, wxPublicCertPath, paymentConfig.AreaID, areaParams.AreaNo, orderNo, licensePlate, inDate, outDate, totalAmount, isProfitSharing, paymentConfig.Version, parkingId, plateColor, deviceId);
                if (wxData != null)
                {
                    // return_code is read whenever a reply exists; result_code may be absent,
                    // which leaves resultCode null and fails the test below.
                    returnCode = wxData.GetValue("return_code").ToString();
                    if (wxData.GetValue("result_code") != null)
                    {
                        resultCode = (wxData.GetValue("result_code")).ToString();
                    }
                }

                // Two pairs count as success: both codes SUCCESS, or both ACCEPTED; a mixed pair
                // such as SUCCESS with ACCEPTED is a failure.
                if (wxData != null && ("SUCCESS".Equals(returnCode) && "SUCCESS".Equals(resultCode) ||
                                       "ACCEPTED".Equals(returnCode) && "ACCEPTED".Equals(resultCode)))
                {
                    var jObject = new JObject();
                    var dtNow = DateTime.Now;
                    jObject["TradeTime"] = DateUtil.Format(dtNow);
                    jObject["PayType"] = (int)PayType.WXPayNoPsw;
                    jObject["Amount"] = amount;
            
                    // The payer's openid is added only when the reply includes one.
                    if (wxData.GetValue("openid") != null)
                    {
                        jObject["WXOpenID"] = wxData.GetValue("openid").ToString();
                    }
    
              
                    res.ErrCode = ErrorMessages.ERR_SUCCESS;
                    res.ErrMsg = jObject.ToString(Formatting.None);
                    Logger.GetRoot().Info($"【{licensePlate},{orderNo}】微信无感支付成功。");
                }
                else
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    // WxNoPswPay.GetErrMsg builds the text from the reply, which may be null when
                    // no reply came back.
                    res.ErrMsg = WxNoPswPay.GetErrMsg(wxData);
                    Logger.GetRoot()
                        .Error($"【{licensePlate},{orderNo}】微信无感支付失败：{res.ErrMsg}");
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = e.Message;
                Logger.GetRoot()
                    .Error($"【{licensePlate},{orderNo}】微信无感支付时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult WxPayParkIn(string appKey, string appSecret, int areaId,
             long inParkNo, string parkName, string licensePlate, string plateColor, DateTime dtStart, int freeTime = 0)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            if (areaParams == null)
                return new ResResult(ErrorMessages.ERR_NORMAL, "无效的分区");
            // The area's AreaNo is what gets sent as the parking name.
            return WxPayParkIn(inParkNo, areaParams.AreaNo, licensePlate, plateColor, dtStart, freeTime);
        }

        private ResResult WxPayParkIn(
            long inParkNo, string parkName, string licensePlate, string plateColor, DateTime dtStart, int freeTime = 0)
        {
            var res = new ResResult();
            // Collects the keys of the JSON payload: payType, licensePlate, id, payNoPsw and
            // payNoPswStatus.
            var bt = new Hashtable();
            try
            {
                var park = new ParkInResponse();
                // The entry number becomes out_parking_no, CheckPlateColor normalizes the colour
                // and the start time gets a fixed +08:00 suffix whatever the server's zone, so
                // 08:30:00 local becomes T08:30:00+08:00; freeTime is sent as given and 20 is
                // passed as the last argument.
                park = WxPayApiV3.CreatParkIn(new ParkInRequest()
                    {
                        out_parking_no = inParkNo.ToString(),
                        parking_name = parkName,
                        plate_number = licensePlate,
                        plate_color = WxPayApiV3.CheckPlateColor(plateColor),
                        start_time = dtStart.ToString("yyyy-MM-ddTHH:mm:ss") + "+08:00",
                        free_duration = freeTime
                    }
                    , 20);
                // A null reply is the only case reported as an error; every state the server
                // returns yields a payload.
                if (park == null)
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = "微信服务器无应答，创建停车入场失败";
                }
                else
                    switch (park.state)
                    {
                        // NORMAL sets both payNoPsw and payNoPswStatus to 1.
                        case "NORMAL":
                            bt.Add("payType", ((int)PayType.WXPay).ToString("D"));
                            bt.Add("licensePlate", park.plate_number);
                            bt.Add("id", park.id);
                            bt.Add("payNoPsw", "1");
                            bt.Add("payNoPswStatus", "1");//只有payNoPsw==1 or 2时该值才有效
                            res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(bt);
                            break;
                        // Any other state sets payNoPswStatus to 0 and lets block_reason choose
                        // payNoPsw.
                        default:
                            bt.Add("payType", ((int)PayType.WXPay).ToString("D"));
                            bt.Add("licensePlate", park.plate_number);
                            bt.Add("id", park.id);
                            bt.Add("payNoPswStatus", "0");//只有payNoPsw==1 or 2时该值才有效
                            switch (park.block_reason)
                            {
                                // PAUSE, OVERDUE and EVALUATION_FAILED keep payNoPsw at 1, while
                                // OUT_SERVICE sets it to 0.
                                case "PAUSE":
                                    bt.Add("payNoPsw", "1");
                                    break;
                                case "OVERDUE":
                                    bt.Add("payNoPsw", "1");
                                    break;
                                case "OUT_SERVICE":
                                    bt.Add("payNoPsw", "0");
                                    break;
                                case "EVALUATION_FAILED":
                                    bt.Add("payNoPsw", "1");
                                    break;
                                // An unknown reason is logged and yields payNoPsw 0; the text set
                                // just below is overwritten by the payload once the switch ends,
                                // and ErrCode stays as constructed.
                                default:
                                    res.ErrMsg = "创建停车入场失败：" + park.block_reason;
                                    Logger.GetRoot().Error(String.Format("【{0},{1}】创建停车入场失败：{2}", licensePlate,
                                        inParkNo,
                                        park.block_reason));
                                    bt.Add("payNoPsw", "0");
                                    break;
                            }

                            res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(bt);
                            break;
                    }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "创建停车入场时出现错误";
                Logger.GetRoot().Error(String.Format("【{0},{1}】创建停车入场时出现错误。", licensePlate, inParkNo), e);
            }

            return res;
        }

        // ---------------------二维码---------------------

        [WebMethod]
        public ResResult GetDynamicInQrcode(string appKey, string appSecret,
            int areaId, int deviceId, string rnd)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                // Builds the scan link on the BarcodeScanResult page: a is the area, t the
                // InQRCode type number, k the device, and rnd is copied verbatim, so area 3,
                // device 8 and rnd x1 give a=3, k=8 and rnd=x1.
                res.ErrMsg = string.Format("{0}?a={1}&t={2}&k={3}&rnd={4}",
                    HttpHelper.FixUrl("/BarCode/BarcodeScanResult.aspx"), areaId,
                    ((int)QRCodeType.InQRCode).ToString("D"), deviceId, rnd);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "获取动态入场二维码时出现错误。";
                Logger.GetRoot()
                    .Error($"在车场【{areaId}】通道【{deviceId}】获取动态入场二维码时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult GetDynamicOutQrcode(string appKey, string appSecret,
            int areaId, int deviceId, string rnd)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                // Same layout as the entry link, with the OutQRCode type number.
                res.ErrMsg = string.Format("{0}?a={1}&t={2}&k={3}&rnd={4}",
                    HttpHelper.FixUrl("/BarCode/BarcodeScanResult.aspx"), areaId,
                    ((int)QRCodeType.OutQRCode).ToString("D"), deviceId, rnd);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "获取动态出场二维码时出现错误。";
                Logger.GetRoot()
                    .Error($"在车场【{areaId}】通道【{deviceId}】获取动态出场二维码时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult GetParkPayQrcode(string appKey, string appSecret, int areaId)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                // Format item 1 appears twice, so k repeats the area id: area 3 gives a=3 and k=3.
                res.ErrMsg = string.Format("{0}?a={1}&t={2}&k={1}",
                    HttpHelper.FixUrl("/BarCode/BarcodeScanResult.aspx"),
                    areaId, ((int) QRCodeType.ParkPayQRCode).ToString("D"));
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = e.Message;
                Logger.GetRoot()
                    .Error($"获取车场【{areaId}】停车缴费二维码时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult GetSelfFindCarQrcode(string appKey, string appSecret, int areaId, int deviceId)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                // There is no rnd part, so the link for a device is the same on every call.
                res.ErrMsg = string.Format("{0}?a={1}&t={2}&k={3}",
                    HttpHelper.FixUrl("/BarCode/BarcodeScanResult.aspx"),
                    areaId, ((int) QRCodeType.SelfFindCarQRCode).ToString("D"), deviceId);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "获取自助寻车二维码时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{areaId}】自助设备【{deviceId}】获取自助寻车二维码时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult GetBusinessFixedQrcode(string appKey, string appSecret, int areaId, string businessId,
            int tollDevId, int discountId)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                // Adds b, p and d for businessId, tollDevId and discountId.
                res.ErrMsg = string.Format("{0}?a={1}&t={2}&b={3}&p={4}&d={5}",
                    HttpHelper.FixUrl("/BarCode/BarcodeScanResult.aspx"),
                    areaId, ((int) QRCodeType.BusinessFixedQRCode).ToString("D"), businessId, tollDevId,
                    discountId);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "获取商家固定二维码时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{areaId}】获取商家固定二维码【{businessId}，{tollDevId}，{discountId}】时出现错误。",
                        e);
            }

            return res;
        }

        // ---------------------无感支付---------------------


        [WebMethod]
        public ResResult SendParkInTemplateMsg(string appKey, string appSecret, int areaId, int userID, long cardInId,
            DateTime lastParkInDate, string licensePlate, string plateColor, int freeTime)
        {
            // This method alone answers credential failures with ERR_INVALID_APPKEY instead of
            // ERR_NORMAL.
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_INVALID_APPKEY, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_INVALID_APPKEY, "身份信息无效");
            var res = new ResResult();
            // The area is loaded even when no user is given, because the no-password upload below
            // needs it.
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            // Messages go only to a known user; the Wx message is sent first, and if it throws the
            // Alipay one is skipped.
            if (userID > 0)
            {
                try
                {
                    var inout = new CarInOutModel
                    {
                        AreaID = areaId,
                        UserID = userID,
                        InDate = lastParkInDate,
                        LicensePlate = licensePlate
                    };
                    WXMsgUtil.SendParkInTemplateMsg(inout, areaParams);
                    AlipayMsgUtil.SendParkInTemplateMsg(inout, areaParams);
                }
                catch (Exception e)
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = "发送车辆入场通知时出现错误。";
                    Logger.GetRoot()
                        .Error($"车场【{areaId}】用户【{userID}，{licensePlate}】发送车辆入场通知时出现错误。", e);
                }
            }
            // The no-password upload runs whether or not the messages succeeded; when a branch
            // below runs, its result replaces res and any messaging error is dropped from the
            // reply.
            var noPswPayConfig = areaParams.GetNoPswPayConfig();
            if (noPswPayConfig != null)
            {
                var payType = noPswPayConfig.PaySystem;
                // Ums configurations upload the entry to the variant chosen by PayAt; Ccb checks
                // authorization at entry only when the park-out pre-query is off; a WXPay
                // configuration creates the Wx entry record with freeTime multiplied by 60, so 15
                // becomes 900. Other pay systems leave res unchanged.
                if (payType == PayType.UmsPayNoPsw)
                {
                    if (noPswPayConfig.PayAt == PayAtType.Shenzhen)
                    {
                        res = UploadParkIn4UmsSzPayNoPsw(noPswPayConfig, cardInId, licensePlate, lastParkInDate);
                    }
                    else if (noPswPayConfig.PayAt == PayAtType.ChinaUmsParking)
                    {
                        res = UploadParkIn4UmsParking(noPswPayConfig, areaParams.AreaID.ToString(),areaParams.AreaNo, cardInId, licensePlate, lastParkInDate);
                    }
                    else
                    {
                        res = UploadParkIn4UmsPayNoPsw(noPswPayConfig, cardInId, licensePlate,  lastParkInDate);
                    }
                }
                else if (payType == PayType.CcbPayNoPsw)
                {
                    if (!Config.PreQuery4PayNoPswOnParkOut)
                    {
                        res = UploadParkIn4Ccb(noPswPayConfig, licensePlate);
                    }
                }
                else if (payType == PayType.WXPay)
                {
                    //预入场
                    res = WxPayParkIn(cardInId, areaParams.AreaNo, licensePlate, plateColor, lastParkInDate, freeTime*60);
                }
            }

            return res;
        }

        [WebMethod]
        public ResResult SendAcssInTemplateMsg(string appKey, string appSecret, int areaId, int userID,
            string userName, long cardInId, DateTime inDate, string mobile, string gatename, int autoId)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            if (userID > 0)
            {
                try
                {
                    // cardInId is cast to int, which in the default unchecked context keeps only
                    // its low 32 bits for values past int.MaxValue; IOFlag 1 marks entry.
                    var inout = new AcssInOutModel
                    {
                        AreaID = areaId,
                        UserID = userID,
                        UserName = userName,
                        CardInId = (int)cardInId,
                        IODate = inDate,
                        Mobile = mobile,
                        GateName = gatename,
                        SeqNo = autoId,
                        IOFlag = 1
                    };
                    // Wx first, then Alipay; an exception in the first skips the second.
                    WXMsgUtil.SendAcssInTemplateMsg(inout, areaParams);
                    AlipayMsgUtil.SendAcssInTemplateMsg(inout, areaParams);
                }
                catch (Exception e)
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = "发送人员入场通知时出现错误。";
                    Logger.GetRoot()
                        .Error($"场区【{areaId}】用户【{userID}，{userName}】发送人员入场通知时出现错误。", e);
                }
            }

            return res;
        }

        [WebMethod]
        public ResResult SendAcssOutTemplateMsg(string appKey, string appSecret, int areaId, int userID,
            string userName, long cardInId, DateTime outDate, string mobile, string gatename, int autoId)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            var areaParams = AppUtil.GetAreaFromCache(areaId);
            if (userID > 0)
            {
                try
                {
                    // Same model as the entry message, with IOFlag 0 and the exit time as IODate.
                    var inout = new AcssInOutModel
                    {
                        AreaID = areaId,
                        UserID = userID,
                        UserName = userName,
                        CardInId = (int)cardInId,
                        IODate = outDate,
                        Mobile = mobile,
                        GateName = gatename,
                        SeqNo = autoId,
                        IOFlag = 0
                    };
                    // The same send methods as for entry are called; only the model's IOFlag and
                    // IODate differ.
                    WXMsgUtil.SendAcssInTemplateMsg(inout, areaParams);
                    AlipayMsgUtil.SendAcssInTemplateMsg(inout, areaParams);
                }
                catch (Exception e)
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = "发送人员出场通知时出现错误。";
                    Logger.GetRoot()
                        .Error($"场区【{areaId}】用户【{userID}，{userName}】发送人员出场通知时出现错误。", e);
                }
            }

            return res;
        }

        private ResResult UploadParkIn4UmsSzPayNoPsw(PaymentConfigModel nopswPayConfig, long cardInId, string licensePlate, DateTime inDate)
        {
            var res = new ResResult();
            try
            {
                var umsTradeService = ObjectFactory.GetService<UmsSzTradeService>();
                // The entry number becomes the provider's record id as text.
                var payResponse = umsTradeService.UploadParkIn( nopswPayConfig.PrivateRsaKey, nopswPayConfig.PayAccount, nopswPayConfig.PartnerID,nopswPayConfig.PartnerKey,
                    Convert.ToString(cardInId), licensePlate, inDate);
                // Any code but 00 fails with the provider's text; success returns payNoPsw 1 and
                // the UmsPayNoPsw type number as JSON.
                if (payResponse.ErrCode != "00")
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = payResponse.ErrMsg;
                }
                else
                {
                    var ht1 = new Hashtable();
                    ht1.Add("payNoPsw", "1");
                    ht1.Add("payType", ((int)PayType.UmsPayNoPsw).ToString("D"));
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(ht1);
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "上传深圳银联无感支付入场信息时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{nopswPayConfig.AreaID}】上传深圳银联无感支付入场信息【{licensePlate}】时出现错误。", e);
            }

            return res;
        }
        private ResResult UploadParkIn4UmsPayNoPsw(PaymentConfigModel nopswPayConfig, long cardInId, string licensePlate, DateTime inDate)
        {
            var res = new ResResult();
            try
            {
                var umsTradeService = ObjectFactory.GetService<UmsTradeService>();
                // Same exchange as the Shenzhen upload, but through UmsTradeService.
                var payResponse = umsTradeService.UploadParkIn(nopswPayConfig.PrivateRsaKey, nopswPayConfig.PayAccount, nopswPayConfig.PartnerID,nopswPayConfig.PartnerKey,
                    Convert.ToString(cardInId), licensePlate, inDate);
                if (payResponse.ErrCode != "00")
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = payResponse.ErrMsg;
                }
                else
                {
                    var ht1 = new Hashtable();
                    ht1.Add("payNoPsw", "1");
                    ht1.Add("payType", ((int)PayType.UmsPayNoPsw).ToString("D"));
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(ht1);
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "上传银联总部无感支付入场信息时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{nopswPayConfig.AreaID}】上传银联总部无感支付入场信息【{licensePlate}】时出现错误。", e);
            }

            return res;
        }
      private ResResult UploadParkIn4UmsParking(PaymentConfigModel nopswPayConfig, string parkCode, string parkName, long cardInId, string licensePlate, DateTime inDate)
      {
          var res = new ResResult();
          try
          {
              var umsTradeService = ObjectFactory.GetService<UmsParkingTradeService>();
              // The parking service takes the area id and AreaNo as park code and name, and uses
              // an integer ErrCode where 0 is success.
              var payResponse = umsTradeService.UploadParkIn(nopswPayConfig.PrivateRsaKey, nopswPayConfig.PartnerID, parkCode, parkName,
                  Convert.ToString(cardInId), licensePlate, inDate);
              if (payResponse.ErrCode != 0)
              {
                  res.ErrCode = ErrorMessages.ERR_NORMAL;
                  res.ErrMsg = payResponse.ErrMsg;
              }
              else
              {
                try
                { 
                    // After a successful upload the plate's no-password status is queried; an
                    // exception here is only logged as a warning, leaving the upload reported as
                    // done with no payload.
                    payResponse = umsTradeService.NoPswPreQuery(nopswPayConfig.PrivateRsaKey, nopswPayConfig.PartnerID, licensePlate);
                    var rs = payResponse as UmsParkingPayPreQueryResponse;
                    if (rs.ErrCode == 0)
                    {
                        var ht1 = new Hashtable();
                        // StatusDescription 4 maps payNoPsw to 0 and any other value to 1; Status
                        // 0 maps payNoPswStatus to 1 and anything else to 0. A non-zero ErrCode
                        // adds no payload.
                        ht1.Add("payNoPsw", rs.Data.StatusDescription == 4 ? "0" : "1");
                        ht1.Add("payNoPswStatus", rs.Data.Status == 0 ? "1" : "0");//只有payNoPsw==1 or 2时该值才有效
                        ht1.Add("payType", ((int)PayType.UmsPayNoPsw).ToString("D"));
                        res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(ht1);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn( $"银联智慧通行无感支付车辆状态查询【场区={parkCode},车牌={licensePlate}】时出现错误。",ex);
                }
              }
          }
          catch (Exception e)
          {
              res.ErrCode = ErrorMessages.ERR_NORMAL;
              res.ErrMsg = "上传银联智慧通行无感支付入场信息时出现错误。";
              Logger.GetRoot()
                  .Error($"车场【{nopswPayConfig.AreaID}】上传银联智慧通行无感支付入场信息【{licensePlate}】时出现错误。", e);
          }

          return res;
      }
        private ResResult UploadParkIn4Ccb(PaymentConfigModel paymentConfig, string licensePlate)
        {
            var res = new ResResult();
            CcbTradeService ccbTradeService = null;
            try
            {
                ccbTradeService = ObjectFactory.GetService<CcbTradeService>();
                var ccbResponseBase = ccbTradeService.NoPswPreQuery(paymentConfig.PrivateRsaKey,
                    paymentConfig.PayAccount,
                    paymentConfig.PartnerID, paymentConfig.PartnerKey, licensePlate);
                // A pre-query error is the only failure returned to the caller.
                if (!string.IsNullOrEmpty(ccbResponseBase.ErrCode))
                {
                    return new ResResult(ErrorMessages.ERR_NORMAL, ccbResponseBase.ErrMsg);
                }

                var rs = ccbResponseBase as CcbNoPswPreQueryResponse;
                // An unauthorized plate is only logged as a warning and returns no payload;
                // authorized plates get payNoPsw and payNoPswStatus 1 with the CcbPayNoPsw type.
                if (rs.AuthStatus == "0")
                {
                    Logger.GetRoot()
                        .Warn($"【场区={paymentConfig.AreaID},车牌={licensePlate}】建设银行无感支付未授权");
                }
                else
                {
                    var ht1 = new Hashtable();
                    ht1.Add("payNoPsw", "1");
                    ht1.Add("payNoPswStatus", "1");//只有payNoPsw==1 or 2时该值才有效
                    ht1.Add("payType", ((int)PayType.CcbPayNoPsw).ToString("D"));
                    res.ErrMsg = ObjectFactory.JsonSerializeWithFormat(ht1);
                }
            }
            catch (Exception et)
            {
                // Exceptions are logged as warnings and the result stays as constructed, so the
                // Ccb check never turns the entry report into an error.
                Logger.GetRoot().Warn(
                    $"【场区={paymentConfig.AreaID},车牌={licensePlate}】检查建设银行无感支付授权时出现错误。",
                    et);
            }

            return res;
        }

        [WebMethod]
        public ResResult SendParkOutTemplateMsg(string appKey, string appSecret, int areaId, int userID,
            long cardInId, DateTime inDate, DateTime outDate, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            // Sends no messages; it only forwards the exit to the Ums variants and returns res
            // unchanged for any other pay system.
            var areaParams = AppUtil.GetAreaFromCache(areaId);

            var noPswPayConfig = areaParams.GetNoPswPayConfig();
            if (noPswPayConfig != null)
            {
                var payType = noPswPayConfig.PaySystem;
                if (payType == PayType.UmsPayNoPsw)
                {
                    if (noPswPayConfig.PayAt == PayAtType.Shenzhen)
                    {
                        res = UploadParkOut4UmsSzPayNoPsw(noPswPayConfig, cardInId, licensePlate, outDate);
                    }
                    else if (noPswPayConfig.PayAt == PayAtType.ChinaUmsParking)
                    {
                        // The parking variant also receives the entry time.
                        res = UploadParkOut4UmsParking(noPswPayConfig, areaParams.AreaID.ToString(), areaParams.AreaNo, cardInId, licensePlate,inDate, outDate);
                    }
                    else
                    {
                        res = UploadParkOut4UmsPayNoPsw(noPswPayConfig, cardInId, licensePlate, outDate);
                    }
                }
            }

            return res;
        }

        private ResResult UploadParkOut4UmsSzPayNoPsw(PaymentConfigModel nopswPayConfig, long cardInId, string licensePlate, DateTime outDate)
        {
            var res = new ResResult();
            try
            {
                var umsTradeService = ObjectFactory.GetService<UmsSzTradeService>();
                var payResponse = umsTradeService.UploadParkOut(nopswPayConfig.PrivateRsaKey, nopswPayConfig.PayAccount, nopswPayConfig.PartnerID,nopswPayConfig.PartnerKey,
                    Convert.ToString(cardInId), licensePlate, outDate);
                // Only a non-00 code is an error; success returns no payload.
                if (payResponse.ErrCode != "00")
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = payResponse.ErrMsg;
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "上传深圳银联无感支付出场信息时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{nopswPayConfig.AreaID}】上传深圳银联无感支付出场信息【{licensePlate}】时出现错误。", e);
            }

            return res;
        }
        private ResResult UploadParkOut4UmsPayNoPsw(PaymentConfigModel nopswPayConfig, long cardInId, string licensePlate, DateTime outDate)
        {
            var res = new ResResult();
            try
            {
                var umsTradeService = ObjectFactory.GetService<UmsTradeService>();
                var payResponse = umsTradeService.UploadParkOut(nopswPayConfig.PrivateRsaKey, nopswPayConfig.PayAccount, nopswPayConfig.PartnerID, nopswPayConfig.PartnerKey,
                    Convert.ToString(cardInId), licensePlate, outDate);
                if (payResponse.ErrCode != "00")
                {
                    res.ErrCode = ErrorMessages.ERR_NORMAL;
                    res.ErrMsg = payResponse.ErrMsg;
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "上传银联总部无感支付出场信息时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{nopswPayConfig.AreaID}】上传银联总部无感支付出场信息【{licensePlate}】时出现错误。", e);
            }

            return res;
        }
      private ResResult UploadParkOut4UmsParking(PaymentConfigModel nopswPayConfig, string areaCode,string areaName, long cardInId, string licensePlate,DateTime inTime, DateTime outDate)
      {
          var res = new ResResult();
          try
          {
              var umsTradeService = ObjectFactory.GetService<UmsParkingTradeService>();
              // Unlike the other exit uploads this call sends both entry and exit times, and 0 is
              // its success code.
              var payResponse = umsTradeService.UploadParkOut(nopswPayConfig.PrivateRsaKey, nopswPayConfig.PartnerID,areaCode,areaName, Convert.ToString(cardInId), licensePlate, inTime, outDate);
              if (payResponse.ErrCode != 0)
              {
                  res.ErrCode = ErrorMessages.ERR_NORMAL;
                  res.ErrMsg = payResponse.ErrMsg;
              }
          }
          catch (Exception e)
          {
              res.ErrCode = ErrorMessages.ERR_NORMAL;
              res.ErrMsg = "上传银联智慧通行无感支付出场信息时出现错误。";
              Logger.GetRoot()
                  .Error($"车场【{nopswPayConfig.AreaID}】上传银联智慧通行无感支付出场信息【{licensePlate}】时出现错误。", e);
          }

          return res;
      }

        /// <summary>
        ///     发送支付宝缴费成功信息
        /// </summary>
        /// <param name="alipayUserId"></param>
        /// <param name="orderNo"></param>
        /// <param name="amount"></param>
        /// <param name="tradeTime"></param>
        private void SendSuccessMsgToAlipay(AreaParamsModel areaParams, string alipayUserId, string orderNo,
            decimal amount, DateTime tradeTime, string licensePlate)
        {
            try
            {
                // The whole send runs on a new thread so the payment reply is not delayed; the
                // outer catch only covers creating and starting that thread.
                Thread th;
                ThreadStart td = delegate
                {
                    //---推送停车缴费通知
                    try
                    {
                        // The area's free leave minutes go into the notice.
                        var freeMinute = AppUtil.GetFreeLeaveMinutes(areaParams.AreaID);
                        // The Alipay notice to the payer is sent first.
                        AlipayMsgUtil.SendParkPayTemplateMsg(areaParams, alipayUserId, orderNo, amount, tradeTime,
                            freeMinute);

                        // The payer's account is then looked up by Alipay user id; if it asks for
                        // Wx messages too, the same notice goes to its WxOpenID with the caller's
                        // plate.
                        var cwssReturn =
                            ObjectFactory.GetWebService<CAToneUserWebService>().GetUserByAliUserId(alipayUserId);
                        if (cwssReturn.Data != null)
                        {
                            var user = cwssReturn.Data as UserModel;
                            if (user.Config.IsReceiveMsgInWx)
                            {
                                WXMsgUtil.SendParkPayTemplateMsg(areaParams, user.WxOpenID, orderNo, amount, tradeTime,
                                    freeMinute, licensePlate);
                            }
                        }

                        // Manager notices come last; an exception at any step skips the rest and
                        // is only logged.
                        SendSuccessMsgToAlipayManageUsers(areaParams, amount, tradeTime, orderNo);
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot()
                            .Error($"向用户推送【{orderNo}】订单缴费成功通知时出现错误。", e);
                    }
                };
                th = new Thread(td);
                th.Start();
            }
            catch (Exception e)
            {
                Logger.GetRoot()
                    .Error($"启动线程向用户推送【{orderNo}】订单缴费成功通知时出现错误。", e);
            }
        }

        /// <summary>
        ///     发送支付宝停车缴费信息给管理员
        /// </summary>
        private void SendSuccessMsgToAlipayManageUsers(AreaParamsModel areaParams, decimal amount,
            DateTime tradeTime, string orderNo)
        {
            var cwssOrder = ObjectFactory.GetWebService<CAToneOrderWebService>();
            var cwssOrderReturn = cwssOrder.GetOrder(areaParams.AreaID, orderNo);
            // The plate shown to managers comes from the stored order, not from the caller, and is
            // empty when the order is not found.
            var licensePlate = cwssOrderReturn.Data != null ? ((OrderModel) cwssOrderReturn.Data).LicensePlate : "";

            //给管理员推送模板消息
            var cwssUser = ObjectFactory.GetWebService<CAToneUserWebService>();
            var cwssUserReturn = cwssUser.GetAppChargeManageUsers(areaParams.AreaID);
            var apc = areaParams.GetAlipayConfig();
            // Manager notices are sent only when the area's Alipay configuration has Option5 equal
            // to TRUE in any letter case: true and True pass, 1 does not.
            if (!string.IsNullOrEmpty(apc.Option5) && apc.Option5.ToUpper() == "TRUE")
            {
                foreach (UserModel user in cwssUserReturn.List)
                {
                    // Managers without an Alipay user id are skipped and logged.
                    if (string.IsNullOrEmpty(user.AliUserID))
                    {
                        Logger.GetRoot()
                            .Info($"管理员【{user.AliUserID}】无支付宝账号信息，不推送【{licensePlate}】的停车缴费成功通知。");
                        continue;
                    }

                    // The last argument names the channel shown in the manager notice.
                    AlipayMsgUtil.SendParkPayToManageTemplateMsg(areaParams, user.AliUserID, licensePlate, amount,
                        tradeTime, "支付宝");
                }
            }
        }
        /// <summary>
        ///     发送微信缴费成功信息
        /// </summary>
        /// <param name="openId"></param>
        /// <param name="orderNo"></param>
        /// <param name="amount"></param>
        /// <param name="tradeTime"></param>
        private void SendSuccessMsgToWxPay(AreaParamsModel areaParams, string openId, string orderNo,
            decimal amount, DateTime tradeTime, string licensePlate)
        {
            try
            {
                Thread th;
                // Runs on its own thread like the Alipay version, with the two channels in mirror
                // order.
                ThreadStart td = delegate
                {
                    //---推送停车缴费通知
                    try
                    {
                        var freeMinute = AppUtil.GetFreeLeaveMinutes(areaParams.AreaID);
                        // The Wx notice to the payer goes first and includes the plate the caller
                        // passed.
                        WXMsgUtil.SendParkPayTemplateMsg(areaParams, openId, orderNo, amount, tradeTime,
                            freeMinute, licensePlate);
                        // The Alipay copy is sent only when the looked-up user has
                        // IsReceiveMsgInAlipay set.
                        var cwssReturn =
                            ObjectFactory.GetWebService<CAToneUserWebService>().GetUserByWxOpenId(openId);
                        if (cwssReturn.Data != null)
                        {
                            var user = cwssReturn.Data as UserModel;
                            if (user.Config.IsReceiveMsgInAlipay)
                            {
                                AlipayMsgUtil.SendParkPayTemplateMsg(areaParams, user.AliUserID, orderNo, amount,
                                    tradeTime, freeMinute);
                            }
                        }                     
                        // Manager notices come last, and an exception at any earlier step skips
                        // them.
                        SendSuccessMsgToWxManageUsers(areaParams, amount, tradeTime, orderNo);
                    }
                    catch (Exception e)
                    {
                        Logger.GetRoot()
                            .Error($"向用户推送【{orderNo}】订单缴费成功通知时出现错误。", e);
                    }
                };
                th = new Thread(td);
                th.Start();
            }
            catch (Exception e)
            {
                Logger.GetRoot()
                    .Error($"启动线程向用户推送【{orderNo}】订单缴费成功通知时出现错误。", e);
            }
        }

        /// <summary>
        ///     发送微信停车缴费信息给管理员
        /// </summary>
        private void SendSuccessMsgToWxManageUsers(AreaParamsModel areaParams, decimal amount, DateTime tradeTime,
            string orderNo)
        {
            var cwssOrder = ObjectFactory.GetWebService<CAToneOrderWebService>();
            var cwssOrderReturn = cwssOrder.GetOrder(areaParams.AreaID, orderNo);
            // As on the Alipay side, the plate comes from the stored order and is empty when none
            // is found.
            var licensePlate = cwssOrderReturn.Data != null ? ((OrderModel) cwssOrderReturn.Data).LicensePlate : "";

            //给管理员推送模板消息
            var cwssUser = ObjectFactory.GetWebService<CAToneUserWebService>();
            var cwssUserReturn = cwssUser.GetAppChargeManageUsers(areaParams.AreaID);
            var wpc = areaParams.GetWxPayConfig();
            // Gated by Option5 of the area's Wx pay configuration, compared case-insensitively
            // with TRUE.
            if (!string.IsNullOrEmpty(wpc.Option5) && wpc.Option5.ToUpper() == "TRUE")
            {
                foreach (UserModel user in cwssUserReturn.List)
                {
                    // Managers without a Wx openid are skipped and logged.
                    if (string.IsNullOrEmpty(user.WxOpenID))
                    {
                        Logger.GetRoot()
                            .Info($"管理员【{user.WxOpenID}】无微信账号信息，不推送【{licensePlate}】的停车缴费成功通知。");
                        continue;
                    }

                    // Passes the manager's WxUserID as well as the openid, plus the channel name
                    // shown in the notice.
                    WXMsgUtil.SendParkPayToManageTemplateMsg(areaParams, user.WxOpenID, licensePlate, amount, tradeTime,
                        user.WxUserID, "微信");
                }
            }
        }



        public void ParkIn(string car_number, DateTime in_time)
        {
           
        }

        public void ParkOutSubmit(string car_number, DateTime outDate)
        {
       }

        public void ParkOut()
        {
        }
        [WebMethod]
        public ResResult SendParkLocationTemplateMsg(string appKey, string appSecret, int areaId, int userID,
            string licensePlate, string parkLotName, DateTime? inDate, DateTime? outDate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                // The area is loaded inside the try, and both channels are called in turn; a throw
                // from the Wx send skips Alipay.
                var areaParams = AppUtil.GetAreaFromCache(areaId);
                WXMsgUtil.SendParkLocationTemplateMsg(areaParams, userID, licensePlate, parkLotName, inDate, outDate);
                AlipayMsgUtil.SendParkLocationTemplateMsg(areaParams, userID, licensePlate, parkLotName, inDate, outDate);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "发送停车状态通知时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{areaId}】用户【{userID}，{licensePlate}】发送停车状态通知时出现错误。", e);
            }

            return res;
        }
        [WebMethod]
        public ResResult SendEInvoiceOpenTemplateMsg(string appKey, string appSecret, int areaId, int userID,
            long einvoiceID, DateTime openDate, string invoiceCode, string invoiceNumber, string xfmc,
            string gfmc, decimal amount, string licensePlate)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                var areaParams = AppUtil.GetAreaFromCache(areaId);
                // Same pattern for the e-invoice notice: Wx first, then Alipay, both keyed by user
                // id.
                WXMsgUtil.SendEInvoiceOpenTemplateMsg(areaParams, userID, einvoiceID, openDate, invoiceCode,
                    invoiceNumber, xfmc, gfmc, amount,licensePlate);
                AlipayMsgUtil.SendEInvoiceOpenTemplateMsg(areaParams, userID, einvoiceID, openDate, invoiceCode,
                    invoiceNumber, xfmc, gfmc, amount, licensePlate);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "发送开票成功通知时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{areaId}】用户【{userID}，{licensePlate}】发送开票成功通知时出现错误。", e);
            }

            return res;
        }
        [WebMethod]
        public ResResult SendEInvoiceOpenRemindNumberMsg(string appKey, string appSecret, int areaId, string areaName,
            int userId, int remainNumber, DateTime sendDate, string openEinvoiceAccount)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                var areaParams = AppUtil.GetAreaFromCache(areaId);
                // The remaining-invoice count notice for a manager is sent over both channels in
                // the same order.
                WXMsgUtil.SendEInvoiceOpenRemainNumberMsg(areaParams, userId, areaName, remainNumber, sendDate,
                    openEinvoiceAccount);
                AlipayMsgUtil.SendEInvoiceOpenRemainNumberMsg(areaParams, userId, areaName, remainNumber,sendDate, openEinvoiceAccount);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "向管理员发送当前车场的“电子发票剩余数”通知时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{areaId}】管理员【{userId}】发送当前车场的“电子发票剩余数”通知时出现错误。", e);
            }

            return res;
        }

        [WebMethod]
        public ResResult SendVisitorMsg(string appKey, string appSecret, VisitorOrderModel vom)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            try
            {
                // The area comes from the visitor order itself rather than from a separate
                // argument.
                var areaParams = AppUtil.GetAreaFromCache(vom.AreaID);
                // OrderStatus 1 at approval step 0 creates the visitor QR code and then sends the
                // approval message on a new thread; every other combination sends the application
                // messages instead.
                if (vom.OrderStatus == 1 && vom.VisitorApprovalStep == 0)
                {
                    // The QR code is made before the thread starts, so an error here is still
                    // caught and reported to the caller.
                    QRCodeUtil.CreateVisitorQRCode(vom.AutoID, vom.Qrcode);
                    Thread th1;
                    ThreadStart td1 = delegate
                    {
                        GuestUtil.SendApproveVisitorOrderMsg(vom);
                    };
                    th1 = new Thread(td1);
                    th1.Start();
                }
                else
                { 
                     Thread th;
                    ThreadStart td = delegate
                    {
                    
                        // The mini-program message is sent only when EnableWxMini is set; the Wx
                        // and Alipay messages follow in every case.
                        if (areaParams.EnableWxMini)
                        {
                            WXMsgUtil.SendApplyVisitorOrderTemplateMsgToWxMini(vom, areaParams);
                        }   
                            WXMsgUtil.SendApplyVisitorOrderTemplateMsg(vom, areaParams);
                            AlipayMsgUtil.SendApplyVisitorOrderTemplateMsg(vom, areaParams);
                    };
                    th = new Thread(td);
                    // Once the thread starts the method returns success; errors inside the thread
                    // do not reach the catch below.
                    th.Start();
                }
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "发送预约登记结果的通知时出现错误。";
                Logger.GetRoot()
                    .Error("发送预约登记结果的通知时出现错误。", e);
            }

            return res;
        }



        [WebMethod]
        public ResResult UpdateAreaCache(string appKey, string appSecret, int areaId)
        {
            if (String.IsNullOrEmpty(appKey) || String.IsNullOrEmpty(appSecret))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息为空");
            if (!appKey.Equals(Config.Get("cat.AppID")) || !appSecret.Equals(Config.Get("cat.AppSecret")))
                return new ResResult(ErrorMessages.ERR_NORMAL, "身份信息无效");
            var res = new ResResult();
            ResResult rs;
            Thread th;
            // The refresh runs on a new thread and its result is discarded, so the caller receives
            // the as-constructed result at once whether or not the refresh succeeds.
            ThreadStart td = delegate { rs = UpdateAreaToCache(areaId); }; 
            th = new Thread(td);
            th.Start();
      
            return res;
        }

        /// <summary>
        ///     更新车场信息缓存数据
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        private ResResult UpdateAreaToCache(int areaId)
        {
            var res = new ResResult();
            try
            {
                // AppUtil.UpdateAreaToCache reloads the area; a failure is logged and turned into
                // ERR_NORMAL, which no caller reads when this runs on the thread from
                // UpdateAreaCache.
                AppUtil.UpdateAreaToCache(areaId);
            }
            catch (Exception e)
            {
                res.ErrCode = ErrorMessages.ERR_NORMAL;
                res.ErrMsg = "更新车场信息的缓存时出现错误。";
                Logger.GetRoot()
                    .Error($"车场【{areaId}】信息的缓存更新时出现错误。", e);
            }

            return res;
        }

        #endregion
    }
}
