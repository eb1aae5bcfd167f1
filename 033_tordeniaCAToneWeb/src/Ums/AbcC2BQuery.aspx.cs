/*
 * Answers the bank's scan-to-pay bill query. It reads the raw posted body and splits it, via
 * AbcTradeUtil, into decoded JSON, the signed text and a signature. It then checks the signature
 * against the public key configured for the request's EpayCode. After a successful check it looks
 * up the order named in Input1 through the order web service and writes back a signed reply
 * holding one bill with the amount owed. An empty input, a failed check or an exception only logs
 * and writes no reply text. GetRequestBody, AbcC2BSignVerify and AbcC2BSign are the static helpers
 * Page_Load calls in that order.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using tordenia.Util;
using tordenia.UmsService.Abc;
using tordenia.CATone.WSModel;
using tordenia.CATone.WSProxy;
using tordenia.CATone.Common;

namespace tordenia.CATone.Web.Ums
{
    /// <summary>
    /// 农行扫码支付查询请求验签处理
    /// </summary>
    public partial class AbcC2BQuery : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                HttpRequest Request = this.Context.Request;
                string epayCode;
                string requestBody = GetRequestBody(Request);
                if (string.IsNullOrWhiteSpace(requestBody))
                {
                    Logger.GetRoot().Error("农业银行扫码支付账单查询错误：请求为空。");
                    return;
                }
                // The result's keys are read by exact name, including the spelling "requsetBody".
                // The decoded JSON is only parsed, while the undecoded text is what gets verified.
                var result = AbcTradeUtil.RequestBodyOfBase64(requestBody);
                string requsetBodyOfDecoded = result["requsetBodyOfDecoded"];//base64解码
                string requestBodyStr = result["requsetBody"];
                string signatureString = result["signatureString"];
                if (string.IsNullOrWhiteSpace(requsetBodyOfDecoded) || string.IsNullOrWhiteSpace(requestBodyStr) || string.IsNullOrWhiteSpace(signatureString))
                {
                    Logger.GetRoot().Error("农业银行扫码支付账单查询错误：解析结果为空。");
                    return;
                }
                Logger.GetRoot().Info("农业银行扫码支付账单查询:" + requsetBodyOfDecoded);

                var request = JsonConvert.DeserializeObject<AbcC2BModel<BillQueryHead, BillQueryInfo>>(requsetBodyOfDecoded);
                // EpayCode both selects the payment configuration used for verifying and signing
                // and tags the log lines.
                epayCode = request.Msg.Info.EpayCode;
                var verify = AbcC2BSignVerify(requestBodyStr, signatureString, epayCode);
                if (!verify)
                {
                    Logger.GetRoot().Error("农业银行扫码支付账单查询签名验证失败: " + epayCode);
                    return;
                }
                Logger.GetRoot().Info("农业银行扫码支付账单查询签名验证:" + verify);

                //返回报文
                var responseModel = new AbcC2BModel<BillQueryRetHead, BillQueryRetInfo>();
                BillQueryRetHead retHead = responseModel.Msg.Head;
                retHead.Channel = request.Msg.Head.Channel;
                retHead.TransSeqNum = request.Msg.Head.TransSeqNum;
                // Starts as success; the order lookup below may overwrite the code and message
                // with JH12.
                retHead.ReturnCode = "0000";
                retHead.ReturnMessage = "账单查询成功";

                PaymentConfigModel paymentConfig = AppUtil.GetAbcC2BPaymengConfig(epayCode);
                // Input1 is expected as the area id and the order number joined by a dash, so
                // "12-P0001" gives areaId 12 and orderNo "P0001". Only the second part is kept, so
                // "12-A-B" gives "A". A non-numeric first part or a missing dash throws into the
                // catch below, and no reply is written.
                string[] input1s = request.Msg.Info.Input1.Split('-');
                int areaId = int.Parse(input1s[0]);
                string orderNo = input1s[1];
                // Stays -1 when the order cannot be found, so the bill then reports "-1.00"
                // alongside the JH12 code.
                decimal amount = -1;

                CAToneOrderWebService cotWs = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult res = cotWs.GetOrder(areaId, orderNo);
                if (res != null && res.Data != null)
                {
                    var orderModel = res.Data as OrderModel;
                    amount = orderModel.Amount;
                    if (amount < 0)
                    {
                        retHead.ReturnCode = "JH12";
                        retHead.ReturnMessage = "缴费金额异常，请联系客服。";
                    }
                }
                else
                {
                    retHead.ReturnCode = "JH12";
                    retHead.ReturnMessage = "订单查询失败，请联系客服。";
                }

                var respondInfo = responseModel.Msg.Info;
                // Although named responseInfo, this holds the incoming request's info; its
                // merchant id, trace number and input fields are echoed unchanged.
                var responseInfo = request.Msg.Info;
                respondInfo.EpayCode = epayCode;
                respondInfo.MerchantId = responseInfo.MerchantId;
                respondInfo.TraceNo = responseInfo.TraceNo;//流水号，原样返回
                respondInfo.Input1 = responseInfo.Input1;
                respondInfo.Input2 = responseInfo.Input2;
                respondInfo.Input3 = responseInfo.Input3;
                var bill = new BillQueryRetInfo.Bill();
                bill.BillNo = orderNo;
                bill.BillName = "停车费用";
                // The "f2" format gives two decimals, so 12.5 becomes "12.50".
                bill.OweAmt = amount.ToString("f2"); ;//账单金额,小数点后2位
                bill.FeeAmt = "0.00";//手续费
                respondInfo.Bills.Add(bill);

                // Serialized before signing, so changes made to responseModel after this line
                // would not reach the reply.
                string str = JsonConvert.SerializeObject(responseModel);//序列化模型对象，得到base64编码前的response报文
                // The reply body is the signature, then "||", then the Base64 of the JSON, as
                // built by AbcC2BSign.
                str = AbcC2BSign(str, epayCode);
                Response.Charset = "utf-8";
                Response.ContentType = "text/plain";
                Response.Write(str);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("农业银行扫码支付账单查询异常.", ex);
            }

        }

        /// <summary>获取农行请求报文</summary>
        public static string GetRequestBody(HttpRequest request)
        {
            // Returns null for a missing request or for a body that is empty or only whitespace;
            // otherwise it returns the body trimmed of surrounding whitespace.
            if (request == null || request.InputStream == null) return null;

            string str = "";
            // The using block disposes the request stream, so nothing else can read the body after
            // this call.
            using (Stream stream = request.InputStream)
            {
                //注意:农行请求流判断 request.InputStream流是不能第二次读取
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                str = reader.ReadToEnd();
            }
            return string.IsNullOrWhiteSpace(str) ? null : str.Trim();
        }

        /// <summary> 数据加密 【DES-CBC】 + 【RSA1024】 + 【BAESE64】</summary>
        public static string AbcC2BSign(string str, string merchantId)
        {
            // Page_Load passes the epayCode here, so the config comes from the same lookup as
            // verification; its private RSA key and partner key sign the plain JSON.
            PaymentConfigModel paymentConfig = AppUtil.GetAbcC2BPaymengConfig(merchantId);
            Logger.GetRoot().Debug("AbcC2B签名（加密前）:" + str);
            var strRsa = AbcTradeUtil.SignWhithSha1WithRsaC2B(str, paymentConfig.AreaID.ToString(),
                paymentConfig.PrivateRsaKey, paymentConfig.PartnerKey);
            Logger.GetRoot().Debug("AbcC2B签名（Base64编码后加签名）:" + strRsa);
            // Output form: the signature from the step above, then "||", then the Base64 of the
            // unsigned JSON.
            str = strRsa + "||" + AbcTradeUtil.EncodeBase64(str);
            Logger.GetRoot().Debug("AbcC2B签名（加密后）:" + str);
            return str;
        }

        /// <summary> 签名验证 【Base64解码】 + 【RSA1024】 + 【DES-CBC】 </summary> 
        public static bool AbcC2BSignVerify(string jsonStr, string signature, string epayCode)
        {
            PaymentConfigModel paymentConfig = AppUtil.GetAbcC2BPaymengConfig(epayCode);
            // Verifies with the configured public RSA key only; null is passed in the place where
            // AbcC2BSign passes the partner key.
            var verifyResult = AbcTradeUtil.VerifySignC2B(jsonStr, signature, paymentConfig.AreaID.ToString(),
                paymentConfig.PublicRsaKey, null);
            return verifyResult;
        }
    }
}
