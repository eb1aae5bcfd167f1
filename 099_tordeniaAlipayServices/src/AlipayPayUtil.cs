/*
 * Builds and sends Alipay payment and refund requests for parking-area orders, taking all merchant
 * settings from the AreaParamsModel passed in. The two WAP entry points start the same way: they
 * fetch the order from the order web service, stop unless it is still waiting for payment, and
 * save the request source with UpdateOrder before any request is built. The older path does a
 * two-step token exchange over MD5-signed XML, and the newer path uses the SDK's WAP pay request.
 * TradePay handles barcode payment through BuildPayContent, BuildCreateContent prepares a
 * create-trade payload, and Refund sends a refund. Success is signalled by ErrCode 0, with the
 * generated request text carried in ErrMsg.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Web;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.Util;
using Aop.Api;
using Aop.Api.Response;
using tordenia.AlipayServices.AlipayF2FPay;
using Aop.Api.Domain;
using Aop.Api.Request;

namespace tordenia.AlipayServices
{
    /// <summary>
    /// Static helpers with no shared state; each call reads its Alipay settings from the area it is
    /// given, so areas with different merchant accounts can be served side by side.
    /// </summary>
    public class AlipayPayUtil
    {

        #region 旧版本

        /// <summary>
        /// 统一下单请求
        /// </summary>
        /// <param name="areaParams">停车场信息</param>
        /// <param name="orderNo">停车费订单号</param>
        /// <param name="userId">用户Id</param>
        /// <param name="payRequestSource">支付请求来源</param>
        /// <param name="callbackUrl">前台通知地址(支付成功后跳转)</param>
        /// <param name="notifyUrl">后台回调地址</param>
        /// <param name="chargeType">收费类型</param>
        /// <returns></returns>
        public static ResResult WapPayRequest(AreaParamsModel areaParams, string orderNo, string userId,
            PayRequestSource payRequestSource, string callbackUrl, string notifyUrl, ChargeType chargeType)
        {
            CAToneOrderWebService caToneService = ObjectFactory.GetWebService<CAToneOrderWebService>();
            // The order is looked up first, and a failed service call is handed back to the caller
            // unchanged.
            ResResult result = caToneService.GetOrder(areaParams.AreaID, orderNo);
            if (result.ErrCode != 0)
            {
                return result;
            }
            OrderModel model = result.Data as OrderModel;
            // A missing order, or one in any status other than WaitingPay, ends the request with
            // error code 1 before anything is written or sent to Alipay.
            if (model == null || model.Status != OrderStatus.WaitingPay)
            {
                return new ResResult(1, "订单已在别处取消");
            }
            var aliConfig = areaParams.GetAlipayConfig();

            //更新支付来源
            model.PayRequestSource = (int)payRequestSource;
            // The time is taken once and later becomes req_id at one-second precision, so two
            // calls in the same second produce the same req_id.
            DateTime now = DateTime.Now;
            // The request source is saved before Alipay is contacted; if the update fails, its
            // result is returned and no payment request is built.
            result = caToneService.UpdateOrder(model);
            if (result.ErrCode != 0)
            {
                return result;
            }
            string gateway = "http://wappaygw.alipay.com/service/rest.htm?";
            string format = "xml";
            string v = "2.0";
            string reqId = now.ToString("yyyyMMddHHmmss");
            string notifyUrl_common = notifyUrl;
            string callbackUrl_common = callbackUrl;
            // This is the back link shown on the payment page; a missing setting yields null,
            // which string concatenation turns into an empty merchant_url element.
            string merchant_url = ConfigurationManager.AppSettings["AlipayCancelUrl"];
            // Orders from the TORDENIA source get a different merchant (back) URL from all other
            // sources.
            if (payRequestSource == PayRequestSource.TORDENIA)
            {
                merchant_url = ConfigurationManager.AppSettings["CatPayBackUrl"];
            }

            string seller_email = aliConfig.PayAccount;//收款支付宝账号
            string out_trade_no = orderNo.Trim();//网站订单系统中唯一订单号
            //商品名称
            string subject = string.Format("{0}-{1}-{2}{3}", areaParams.AreaID, areaParams.AreaNo, model.BarCode,
                GetChargeDesc(chargeType));
            //订单总价
            string total_fee = model.Amount.ToString("F2");
            //请求构造
            string send_value = @"<direct_trade_create_req><notify_url>"
                + notifyUrl_common + @"</notify_url><call_back_url>"
                + callbackUrl_common + @"</call_back_url><seller_account_name>"
                + seller_email + @"</seller_account_name><out_trade_no>"
                + out_trade_no + @"</out_trade_no><subject>"
                + subject + @"</subject><total_fee>"
                + total_fee + @"</total_fee><merchant_url>"
                + merchant_url + "</merchant_url>"
                + "<pay_expire>5</pay_expire></direct_trade_create_req>";

            // This is the parameter set for the first call, which creates the trade with MD5
            // signing and the trade XML as req_data. For example, area 12, area number A1, bar
            // code 345 and ParkCharge give a subject of 12-A1-345 followed by the parking-fee
            // text, and an amount of 5 gives total_fee 5.00.
            Dictionary<string, string> sParaTemp = new Dictionary<string, string>();
            sParaTemp.Add("partner", aliConfig.PartnerID);
            sParaTemp.Add("_input_charset", "utf-8");
            sParaTemp.Add("sec_id", "MD5");
            sParaTemp.Add("service", "alipay.wap.trade.create.direct");
            sParaTemp.Add("format", format);
            sParaTemp.Add("v", v);
            sParaTemp.Add("req_id", reqId);
            sParaTemp.Add("req_data", send_value);

            // The signer is given both the MD5 partner key and the RSA private key but set to MD5,
            // which matches the sec_id in both parameter sets.
            AlipaySubmit aliSubmit = new AlipaySubmit(aliConfig.PartnerID, aliConfig.PartnerKey, aliConfig.PrivateRsaKey, "utf-8", "MD5");
            // This is the first round trip: the create request goes to the gateway, and the reply
            // is a URL-encoded text holding the request token.
            string html_text = aliSubmit.BuildRequest(gateway, sParaTemp);

            String response = HttpUtility.UrlDecode(html_text, System.Text.Encoding.GetEncoding("utf-8"));
            Dictionary<string, string> token_value = aliSubmit.ParseResponse(response);
            // The reply is decoded before parsing; a reply without request_token makes this
            // indexer throw KeyNotFoundException, which is not caught here.
            string request_token = token_value["request_token"];

            // The second step wraps the token in auth_and_execute_req; BuildRequest renders it
            // with method get and a button label, and that output is returned to the caller rather
            // than sent from here.
            string authReqData = "<auth_and_execute_req><request_token>" + request_token + "</request_token></auth_and_execute_req>";
            Dictionary<string, string> authParams = new Dictionary<string, string>();
            authParams.Add("partner", aliConfig.PartnerID);
            authParams.Add("_input_charset", @"utf-8");
            authParams.Add("sec_id", @"MD5");
            authParams.Add("service", @"alipay.wap.auth.authAndExecute");
            authParams.Add("format", format);
            authParams.Add("v", v);
            authParams.Add("req_data", authReqData);

            string url = aliSubmit.BuildRequest(gateway, authParams, @"get", @"确认");
            var setmachinforchargeinfo = new ResResult();

            setmachinforchargeinfo.ErrCode = 0;
            // On success the generated request text is placed in ErrMsg rather than Data, so
            // callers read the payment link from ErrMsg.
            setmachinforchargeinfo.ErrMsg = url;

            return setmachinforchargeinfo;
        }

        #endregion

        #region 新版SDK
        /// <summary>
        /// Runs the same order checks and source update as WapPayRequest, then builds the SDK WAP
        /// pay request. Unlike the older path, the quit URL is always CatPayBackUrl whatever the
        /// request source, and OutTradeNo is the untrimmed orderNo.
        /// </summary>
        public static ResResult WapPayRequest2(AreaParamsModel areaParams, string orderNo, string userId,
            PayRequestSource payRequestSource, string callbackUrl, string notifyUrl, ChargeType chargeType)
        {
            CAToneOrderWebService caToneService = ObjectFactory.GetWebService<CAToneOrderWebService>();
            ResResult result = caToneService.GetOrder(areaParams.AreaID, orderNo);
            if (result.ErrCode != 0)
            {
                return result;
            }
            OrderModel model = result.Data as OrderModel;
            if (model == null || model.Status != OrderStatus.WaitingPay)
            {
                return new ResResult(1, "订单已在别处取消");
            }
            var aliConfig = areaParams.GetAlipayConfig();

            //更新支付来源
            model.PayRequestSource = (int)payRequestSource;
            result = caToneService.UpdateOrder(model);
            if (result.ErrCode != 0)
            {
                return result;
            }

            //商品名称
            string orderName = string.Format("{0}-{1}-{2}{3}", areaParams.AreaID, areaParams.AreaNo, model.BarCode,
                GetChargeDesc(chargeType));
            AlipayTradeWapPayModel wapPayModel = new AlipayTradeWapPayModel();
            wapPayModel.Body = orderName;
            wapPayModel.Subject = orderName;
            // The amount is fixed to two decimals, for example 3.5 becomes 3.50.
            wapPayModel.TotalAmount = model.Amount.ToString("F2");
            wapPayModel.OutTradeNo = orderNo;
            wapPayModel.ProductCode = "QUICK_WAP_WAY";
            wapPayModel.QuitUrl = ConfigurationManager.AppSettings["CatPayBackUrl"];

            AlipayTradeWapPayRequest request = new AlipayTradeWapPayRequest();
            request.SetReturnUrl(callbackUrl);
            request.SetNotifyUrl(notifyUrl);
            request.SetBizModel(wapPayModel);
            AlipayTradeWapPayResponse response = null;
            ResResult setmachinforchargeinfo = new ResResult();
            // Only the SDK step is guarded: failures from the lookup or update above come back as
            // their own ResResult, while exceptions here become error code 1 with the exception
            // message appended.
            try
            {
                DefaultAopClient Client = new DefaultAopClient(AlipayConfig.ServerUrl, aliConfig.AlipayAppID,
                    aliConfig.PrivateRsaKey, "json", "1.0", aliConfig.AlipaySignType, aliConfig.PaySysPublicKey, "utf-8", false);
                // pageExecute builds the page request with method post, and its Body is passed
                // back in ErrMsg for the caller to deliver to the buyer.
                response = Client.pageExecute(request, null, "post");

                setmachinforchargeinfo.ErrCode = 0;
                setmachinforchargeinfo.ErrMsg = response.Body;
            }
            catch (Exception e)
            {
                setmachinforchargeinfo.ErrCode = 1;
                setmachinforchargeinfo.ErrMsg = string.Format("生成支付宝支付请求时出现错误：{0}", e.Message);
            }

            return setmachinforchargeinfo;
        }
        #endregion

        #region 扫码支付
        /// <summary>
        /// Performs a barcode payment. The area's configuration is validated, the request is signed
        /// with per-area PEM files and the content from BuildPayContent is submitted. Area 0 uses
        /// the shared Alipay folder, while area 7 reads Alipay\7\rsa_private_key.pem under the
        /// application root.
        /// </summary>
        public static AlipayF2FPayResult TradePay(AreaParamsModel areaParams, string orderNo, string paymentCode, decimal amount, string licensePlate, int operId = 0)
        {
            string YunZongZfbId = "";//服务商ID
            string YunZongParkInd = "";//车场ID
            var aliConfig = areaParams.GetAlipayConfig();
            // Configuration problems are thrown rather than returned, so callers must catch them;
            // payment goes ahead only when PayAt is CATone.
            if (null == aliConfig || !aliConfig.IsEnabled)
            {
                throw new Exception("支付宝未设置或未启用");
            }
            if (aliConfig.PayAt != PayAtType.CATone)
            {
                throw new Exception("支付宝必须配置为在车安通支付");
            }
            // The park ID is filled only when the area enables this feature; the provider ID stays
            // empty, so BuildPayContent adds extend params only when a park ID is present.
            if (areaParams.YunZongIsEnable)
            {
                YunZongParkInd = areaParams.YunZongParkId;
            }

            IAlipayTradeService serviceClient =
                new AlipayTradeImpl(
                    "https://openapi.alipay.com/gateway.do",
                    aliConfig.AlipayAppID,
                    string.Format("{0}Alipay{1}\\rsa_private_key.pem",
                    System.Web.HttpRuntime.AppDomainAppPath.ToString(),
                    areaParams.AreaID == 0 ? "" : @"\" + areaParams.AreaID),
                    string.Format("{0}Alipay{1}\\alipay_rsa_public_key.pem",
                    System.Web.HttpRuntime.AppDomainAppPath.ToString(),
                    areaParams.AreaID == 0 ? "" : @"\" + areaParams.AreaID),
                    aliConfig.AlipaySignType);

            AlipayTradePayContentBuilder builder = BuildPayContent(areaParams.AreaID, areaParams.AreaNo, aliConfig.PartnerID, orderNo, paymentCode, amount, licensePlate, operId
                , YunZongZfbId, YunZongParkInd);
            // 调用tradePay方法获取当面付应答
            AlipayF2FPayResult result = serviceClient.TradePay(builder);
            return result;
        }

        /// <summary>
        /// 当面付
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="partnerId"></param>
        /// <param name="orderNo"></param>
        /// <param name="paymentCode"></param>
        /// <returns></returns>
        private static AlipayTradePayContentBuilder BuildPayContent(int areaId, string areaName, string partnerId,
            string orderNo, string paymentCode, decimal amount, string licensePlate, int operId = 0, string yunZongZfbId = ""
         , string yunZongParkInd = "")
        {
            // The subject leaves out the plate part when licensePlate is null. Area 7 named North
            // with plate ABC gives 7-North-ABC- plus the fee text, and with no plate it gives
            // 7-North- plus the fee text.
            string outTradeNo = orderNo;
            AlipayTradePayContentBuilder builder = new AlipayTradePayContentBuilder();
            builder.seller_id = partnerId; //卖家支付宝账户ID
            builder.out_trade_no = outTradeNo;// 订单号
            builder.scene = "bar_code";// 支付场景:条码支付
            builder.auth_code = paymentCode;// 支付授权码
            builder.total_amount = amount.ToString("F2");
            builder.subject = string.Format("{0}-{1}-{2}缴停车费", areaId, areaName, (licensePlate == null ? "" : licensePlate + "-"));// 商品标题
            // This sets a two-minute payment window for the trade.
            builder.timeout_express = "2m";
            builder.body = "";
            builder.store_id = areaId.ToString();
            // An operId of 0 means no operator and is sent as an empty string.
            builder.operator_id = operId == 0 ? "" : operId.ToString();

            // Industry scene data is attached only when a provider ID or park ID is supplied.
            if (!string.IsNullOrEmpty(yunZongZfbId) || !string.IsNullOrEmpty(yunZongParkInd))
            {
                ExtendParams extendParams_nomal = new ExtendParams();
                extendParams_nomal.sys_service_provider_id = yunZongZfbId; // 服务商pID;


                IndustryRefluxInfo indReflux_nomal = new IndustryRefluxInfo();
                SceneData scene_nomal = new SceneData();


                // The order is read again to fill the scene. When no OrderModel comes back, the
                // scene is still serialized, with plate, start time and parking lot left unset,
                // instead of failing; ErrCode is not checked, only Data.
                var parkOrderInfo = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult result = parkOrderInfo.GetOrder(areaId, orderNo);
                if (result.Data != null)
                {
                    var orderInfo = result.Data as OrderModel;
                    if (orderInfo != null)
                    {
                        scene_nomal.license_plate = orderInfo.LicensePlate;
                        scene_nomal.start_time = orderInfo.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                        scene_nomal.parking_lot_id = yunZongParkInd;

                    }
                }
                indReflux_nomal.scene_data = scene_nomal;
               
                // The scene data travels as a JSON string inside industry_reflux_info, not as a
                // nested object.
                string reflux_nomal = ObjectFactory.JsonSerializeWithFormat(indReflux_nomal);
               
                extendParams_nomal.industry_reflux_info = reflux_nomal;
                builder.extend_params = extendParams_nomal;

            }

            return builder;
        }

        /// <summary>
        /// 统一下单请求生成
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="partnerId"></param>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static AlipayTradeCreateContentBuilder BuildCreateContent(int areaId, string areaName, string partnerId,
            string orderNo, int operId = 0, string yunZongParkInd = "")
        {

            OrderModel tmpOrderModel = new OrderModel();
            CAToneOrderWebService caToneService = ObjectFactory.GetWebService<CAToneOrderWebService>();
            ResResult result = caToneService.GetOrder(areaId, orderNo);

            // The order must exist; a null Data raises an exception instead of returning an error
            // result.
            if (result.Data != null)
            {
                tmpOrderModel = result.Data as OrderModel;
            }
            else
            {
                throw new Exception("根据订单号获取用户缴费订单记录为空");
            }


            string outTradeNo = orderNo;
            AlipayTradeCreateContentBuilder builder = new AlipayTradeCreateContentBuilder();
            builder.buyer_id = partnerId; //卖家支付宝账户ID
            builder.out_trade_no = outTradeNo;//订单号
            builder.subject = string.Format("{0}-{1}-停车缴费", areaId, areaName);

            //商品详情列表，其中每个 Goods 由“商品|数量|价格”三部分组成

          List<TradeCreateGoodsInfo> goodsList = new List<TradeCreateGoodsInfo>();
            // There is one goods line per order. Its ID joins the area ID and the order number as
            // text, so area 7 and order 2001 give 72001. The quantity is 1 and the price comes
            // from Receivable, while total_amount below uses Amount.
            TradeCreateGoodsInfo goodsinfo = new TradeCreateGoodsInfo()
            {
                goods_id = areaId + orderNo,
                goods_name = string.Format("{0}-{1}-停车缴费",areaId,areaName),
                quantity = ("1"),
                price = Convert.ToString(tmpOrderModel.Receivable)
            };
            goodsList.Add(goodsinfo);
        

            builder.goods_detail = goodsList;
            builder.body = "";
            builder.timeout_express = "2m";
            builder.store_id = areaId+"";
            builder.operator_id = operId == 0 ? "" : operId.ToString();

            // The amount is formatted with two decimals, for example 12.5 becomes 12.50.
            builder.total_amount = (tmpOrderModel.Amount).ToString("F2");
            // Extend params are added only when a park ID is passed; start_time here is the
            // current time, not the order's entry time.
            if (!string.IsNullOrEmpty(yunZongParkInd))
            {

                TradeCreateExtendParams extendParams_create = new TradeCreateExtendParams();

                extendParams_create.sys_service_provider_id = "YOUR_SERVICE_PROVIDER_ID"; //服务商ID


                IndustryRefluxInfo indReflux_create = new IndustryRefluxInfo();
                SceneData scene_create = new SceneData();
           

                scene_create.license_plate = tmpOrderModel.LicensePlate;
                scene_create.start_time = (DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                scene_create.parking_lot_id = yunZongParkInd;
                indReflux_create.scene_data = scene_create;
                // As in BuildPayContent, the scene is embedded as serialized JSON text.
                string reflux_create = ObjectFactory.JsonSerializeWithFormat(indReflux_create);
                extendParams_create.industry_reflux_info = reflux_create;
                builder.extend_params = extendParams_create;

            }



            return builder;
        }
        #endregion

        #region 根据订单类型获取描述

        /// <summary>
        /// 根据订单类型获取描述
        /// </summary>
        /// <param name="chargeType"></param>
        /// <returns></returns>
        private static string GetChargeDesc(ChargeType chargeType)
        {
            string desc = "";
            // Maps each supported charge type to a fixed description that is appended to the
            // subject. Any other value throws ArgumentOutOfRangeException; both WAP paths call
            // this after UpdateOrder, so that exception arrives after the order has already been
            // updated.
            switch (chargeType)
            {
                case ChargeType.ParkCharge:
                    desc = "缴停车费";
                    break;
                case ChargeType.MonthlyCharge:
                    desc = "缴月卡费";
                    break;
                case ChargeType.SCardCharge:
                    desc = "储值卡充值";
                    break;
                case ChargeType.PropertyCharge:
                    desc = "缴物业费";
                    break;
                case ChargeType.ParkBookCharge:
                    desc = "缴停车预约费";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("chargeType");
            }

            return desc;
        }
        #endregion

        /// <summary>
        /// 支付宝退款
        /// </summary>
        /// <returns></returns>
        public static AlipayF2FRefundResult Refund(AreaParamsModel areaParams, string outRequestNo,
            string tradeNo, string outTradeNo, string amount, string reason, int operId = 0)
        {
            // Builds the refund content, signs it with the area's RSA settings and wraps the raw
            // SDK response in the result; no success check is made here, so callers inspect
            // refresult.response.
            AlipayF2FRefundResult refresult = new AlipayF2FRefundResult();
            AlipayTradeRefundContentBuilder builder = new AlipayTradeRefundContentBuilder();
            builder.out_request_no = outRequestNo;//退款请求单号，要保证幂等性
            //商户订单号和支付宝交易号不能同时为空。 trade_no、  out_trade_no如果同时存在优先取trade_no
            if (!string.IsNullOrEmpty(tradeNo))
            {
                // When both are supplied, only trade_no is set and out_trade_no is left empty.
                builder.trade_no = tradeNo;
            }
            else
            {
                builder.out_trade_no = outTradeNo;
            }
            builder.refund_amount = amount;//退款金额，单位元
            builder.refund_reason = reason;//退款原因

            var aliConfig = areaParams.GetAlipayConfig();
            AlipayTradeRefundRequest request = new AlipayTradeRefundRequest();
            // The builder is serialized to JSON as the request's biz content.
            request.BizContent = builder.BuildJson();
            IAopClient _client = new DefaultAopClient(AlipayConfig.ServerUrl, aliConfig.AlipayAppID,
                    aliConfig.PrivateRsaKey, "json", "1.0", aliConfig.AlipaySignType, aliConfig.PaySysPublicKey, "utf-8", false);
            // Exceptions from Execute are not caught and propagate to the caller.
            var response = _client.Execute<AlipayTradeRefundResponse>(request);
            refresult.response = response;
            return refresult;
        }
    }
}
