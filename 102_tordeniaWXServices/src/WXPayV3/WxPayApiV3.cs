/*
 * Static calls to the pay v3 parking endpoints: create a parking entry, list platform
 * certificates, query plate service status, query an order, deduct without a password and refund.
 * Each call serializes its request, sends it through HttpServiceV3.Send and treats a response code
 * of "OK" as success, deserializing res.Data. The failure style varies. CreatParkIn and NoPswPay
 * always return an object whose state fields carry the error, while the query calls return null.
 * NoPswPay also checks the response signature through VerifySignByCert, which uses the decrypted
 * certificate from GetCertificates. The two plate-colour helpers convert between local colour
 * names and the API codes.
 */
using tordenia.CATone.WSProxy;
using tordenia.Util;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 微信支付V3接口调用类
    /// </summary>
    public class WxPayApiV3
    {
        /// <summary>
        /// 创建停车入场
        /// 停车入场是通过轻量化的方法来承载预约信息，为用户提供“先享受，后付款”的支付体验。
        /// 请创建入场记录后，再调起创建支付订单接口
        /// </summary>
        public static ParkInResponse CreatParkIn(ParkInRequest parkInData, int timeOut = 20)
        {
            // Created before the try block so that both the failure branch and the catch block can
            // fill state and block_reason. As a result, a non-null object is always returned.
            ParkInResponse result = new ParkInResponse();
            try
            {
                string url = "https://api.mch.weixin.qq.com/v3/vehicle/parking/parkings";

                // A caller-supplied notify_url wins. The configured default is used only when the
                // field is null or empty, and it is set before serialization so that it goes into
                // the request body.
                if (string.IsNullOrEmpty(parkInData.notify_url))
                {
                    parkInData.notify_url = WXPayUtil.ParkInNotifyUrl;
                }

                string data = ObjectFactory.JsonSerialize(parkInData);
                Logger.GetRoot().Info("正在发送创建停车入场请求: " + data);
                var res = HttpServiceV3.Send("POST", url, data, 10000);
                if (res.code == "OK")
                {

                    result = ObjectFactory.JsonDeserialize<ParkInResponse>(res.Data);
                }
                else
                {
                    // On a non-OK code, res.Data is parsed as an error body, and its code and
                    // message are copied into state and block_reason. Callers therefore see the
                    // error code in the same field as a normal entry state.
                    var failRes = ObjectFactory.JsonDeserialize<BaseResponse>(res.Data);
                    result.state = failRes.code;
                    result.block_reason = failRes.message;
                    Logger.GetRoot().Error(string.Format("创建停车入场失败:Code{0} Headers{1}", res.code, res.message));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"创建停车入场时出现错误：", ex);
                // Any exception, including one thrown while parsing the response, is reported as
                // state "BLOCKED" with the exception message as the reason.
                result.state = "BLOCKED";
                result.block_reason = ex.Message;
            }
            return result;

        }

        /// <summary>
        /// 获取平台证书列表
        /// 获取微信支付平台证书列表。证书下载地址在返回中
        /// </summary>
        public static CertificatesListRes GetCertificates()
        {
            try
            {
                CertificatesListRes result = null;
                string url = "https://api.mch.weixin.qq.com/v3/certificates";
                Logger.GetRoot().Info("正在获取平台证书列表: " + url);
                var res = HttpServiceV3.Send("GET", url, "", 10000);
                if (res.code == "OK")
                {
                    result = ObjectFactory.JsonDeserialize<CertificatesListRes>(res.Data);
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("获取平台证书列表失败:Code{0} Headers{1}", res.code, res.message));
                }
                // Stays null when the request failed, so the decryption loop is skipped and null
                // is returned.
                if (result != null)
                {
                    foreach (var item in result.data)
                    {
                        // Each certificate's encrypted fields (associated_data, nonce, ciphertext)
                        // go to WxSignature.AesGcmDecrypt together with WXPayUtil.APIv3. The
                        // result is stored in desKey, which VerifySignByCert later passes to
                        // WxSignature.VerifySign.
                        item.desKey = WxSignature.AesGcmDecrypt(item.encrypt_certificate.associated_data, WXPayUtil.APIv3, item.encrypt_certificate.nonce, item.encrypt_certificate.ciphertext);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"获取平台证书列表时出现错误：", ex);
                return null;
            }

        }

        /// <summary>
        /// 查询车牌服务开通信息
        /// 该接口用于查询指定用户指定车牌的服务开通状态信息
        /// </summary>
        public static FindServicesResponse GetFindServices(string appid, string plate_number, string openid, string plate_color)
        {
            try
            {
                FindServicesResponse result = new FindServicesResponse();
                // If any of the four arguments is null or empty, the method returns null before
                // building a URL or sending anything.
                if (string.IsNullOrEmpty(appid) || String.IsNullOrEmpty(plate_number) || String.IsNullOrEmpty(openid) || string.IsNullOrEmpty(plate_color))
                    return null;

                string url = "https://api.mch.weixin.qq.com";
                // Normalizes the colour to an API code, so "黄绿色" becomes "LIMEGREEN" and an
                // unrecognized value becomes "BLUE".
                plate_color = CheckPlateColor(plate_color);
                // Only plate_number is URL-encoded; appid, openid and the normalized colour are
                // inserted as they are. The path-plus-query string is kept in ul because it is
                // passed to Send as an extra argument alongside the full URL.
                string ul = string.Format("/v3/vehicle/parking/services/find?appid={0}&plate_number={1}&openid={2}&plate_color={3}", appid, HttpHelper.UrlEncode(plate_number), openid, plate_color);
                url += ul;
                var res = HttpServiceV3.Send("GET", url, "", 10000, ul);
                if (res.code == "OK")
                {
                    result = ObjectFactory.JsonDeserialize<FindServicesResponse>(res.Data);
                }
                else
                {
                    // A non-OK response gives null without logging, so a caller can't tell a
                    // rejected query from missing arguments.
                    result = null;
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"查询车牌服务开通信息出现错误：", ex);
                return null;
            }

        }

        /// <summary>
        /// 查询订单API
        /// </summary>
        public static QueryTransResponse GetTransOrder(string orderNo)
        {
            try
            {
                QueryTransResponse result = null;
                if (string.IsNullOrEmpty(orderNo)) return null;
                string url = "https://api.mch.weixin.qq.com/v3/vehicle/transactions/out-trade-no/";
                // The order number is appended to the path without encoding, so it must already be
                // safe to use in a URL path.
                url += orderNo;
                var res = HttpServiceV3.Send("GET", url, "", 10000);
                if (res.code == "OK")
                {
                    result = ObjectFactory.JsonDeserialize<QueryTransResponse>(res.Data);
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("查询订单失败: Code: {0}, message: {1}", res.code, res.message));
                }
                // Null on a non-OK response (which is logged) or on an empty orderNo; otherwise
                // the deserialized order.
                return result;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"查询订单出现错误：", ex);
                return null;
            }

        }

        #region 无密支付

        /// <summary>
        /// 微信无感支付扣款
        /// </summary>
        public static ParkOutPayResponse NoPswPay(ParkOutPayRequest parkOutInfo, int timeOut = 10)
        {
            // Created up front so the non-OK branch can fill trade_state on it. The signature and
            // exception paths replace it with a fresh object.
            ParkOutPayResponse result = new ParkOutPayResponse();
            try
            {
                string url = "https://api.mch.weixin.qq.com/v3/vehicle/transactions/parking";

                if (string.IsNullOrEmpty(parkOutInfo.notify_url))
                {
                    parkOutInfo.notify_url = WXPayUtil.PayNotifyUrlV3;
                }
                // NullValueHandling.Ignore leaves null properties out of the JSON, so unset
                // optional fields are omitted instead of being sent as null. The other calls here
                // use ObjectFactory.JsonSerialize.
                var setting = new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                string data = Newtonsoft.Json.JsonConvert.SerializeObject(parkOutInfo, Newtonsoft.Json.Formatting.None, setting);
                Logger.GetRoot().Info("正在发送微信无感支付扣款的请求: " + data);
                BaseResponse res = HttpServiceV3.Send("POST", url, data, 10000);
                if (res.code == "OK")
                {
                    result = ObjectFactory.JsonDeserialize<ParkOutPayResponse>(res.Data);

                    // Only a successful response is checked. If verification fails, the parsed
                    // result is discarded and replaced with PAY_FAIL, so unverified payment data
                    // never reaches the caller.
                    if (!VerifySignByCert(res))
                    {
                        result = new ParkOutPayResponse();
                        result.trade_state = "PAY_FAIL";
                        result.trade_state_description = "支付失败,验证签名不通过！";
                        Logger.GetRoot().Error(string.Format("微信无感支付扣款的应答:签名验证不通过！Code: {0}, message: {1}", res.code, res.message));
                    }
                }
                else
                {
                    var failRes = ObjectFactory.JsonDeserialize<BaseResponse>(res.Data);
                    // The error body's code is placed in trade_state. Callers may therefore find
                    // an error code there instead of a trade state such as PAY_FAIL.
                    result.trade_state = failRes.code.ToString();
                    result.trade_state_description = failRes.message;
                }
            }
            catch (Exception ex)
            {
                // Exceptions become a PAY_FAIL result carrying the message, so this method never
                // returns null.
                result = new ParkOutPayResponse();
                result.trade_state = "PAY_FAIL";
                result.trade_state_description = $"微信无感支付扣款时出现错误：{ex.Message}";
                Logger.GetRoot().Error($"微信无感支付扣款时出现错误：", ex);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 微信支付退款
        /// </summary>
        /// <param name="refundReq">商户退款单的相应参数</param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
        public static RefundResponse Refunds(RefundRequest refundReq, int timeOut = 10)
        {
            try
            {
                RefundResponse result = new RefundResponse();

                string url = "https://api.mch.weixin.qq.com/v3/refund/domestic/refunds";

                if (string.IsNullOrEmpty(refundReq.notify_url))
                {
                    refundReq.notify_url = WXPayUtil.PayNotifyUrlV3;
                }
                string data = ObjectFactory.JsonSerialize(refundReq);
                Logger.GetRoot().Info(string.Format("正在发送微信支付退款申请的请求: {0}\r\n{1}", url, data));
                var res = HttpServiceV3.Send("POST", url, data, 10000);
                if (res.code == "OK")
                {
                    result = ObjectFactory.JsonDeserialize<RefundResponse>(res.Data);
                }
                else
                {
                    var failRes = ObjectFactory.JsonDeserialize<BaseResponse>(res.Data);
                    // On failure, only status is set, to the error body's code. Both the parsed
                    // error and the raw response code and message are then logged.
                    result.status = failRes.code.ToString();
                    Logger.GetRoot().Error(string.Format("微信支付退款申请失败: Code: {0}, Message: {1}", failRes.code, failRes.message));
                    Logger.GetRoot().Error(string.Format("微信支付退款申请失败: Code: {0}, Message: {1}", res.code, res.message));
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"微信支付退款申请时出现错误：", ex);
                // Unlike the non-OK path, an exception gives null. Callers must handle both a null
                // result and a result whose status holds an error code.
                return null;
            }

        }

        /// <summary>
        /// 证书验签
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public static bool VerifySignByCert(BaseResponse res)
        {
            // Fetches and decrypts the certificate list on every call. If that fetch fails,
            // verification returns false, so NoPswPay reports PAY_FAIL.
            var data = GetCertificates();
            if (data == null)
                return false;
            // Only the first certificate in the list is used as the verification key.
            CertificatesRes certificates = data.data[0];
            // Builds the signed message from timestamp, nonce and body, each followed by "\n",
            // trailing newline included. For example, timestamp 1600000000, nonce "abc" and body
            // "{}" give "1600000000\nabc\n{}\n". Changing the order or dropping a newline breaks
            // verification.
            string value = string.Format("{0}\n{1}\n{2}\n", res.Timestamp, res.Nonce, res.Data);
            return WxSignature.VerifySign(res.Signature, certificates.desKey, value);
        }

        /// <summary>
        /// Accepts the short Chinese colour name, the name with "色" added, or the API code itself,
        /// and returns the API code. Any other input, including null, falls to the default and
        /// becomes "BLUE".
        /// </summary>
        public static string CheckPlateColor(string plateColor)
        {
            switch (plateColor)
            {
                case "蓝":
                case "蓝色":
                case "BLUE":
                    return "BLUE";
                case "绿":
                case "绿色":
                case "GREEN":
                    return "GREEN";
                case "黄":
                case "黄色":
                case "YELLOW":
                    return "YELLOW";
                case "黑":
                case "黑色":
                case "BLACK":
                    return "BLACK";
                case "白":
                case "白色":
                case "WHITE":
                    return "WHITE";
                case "黄绿":
                case "黄绿色":
                case "LIMEGREEN":
                    return "LIMEGREEN";
                default:
                    return "BLUE";
            }
        }

        /// <summary>
        /// The reverse mapping returns the short Chinese name. A round trip therefore normalizes
        /// input: "黄绿色" becomes "LIMEGREEN", which becomes "黄绿". An unknown code becomes "蓝".
        /// </summary>
        public static string GetRetPlateColor(string color)
        {
            switch (color)
            {
                case "BLUE":
                    return "蓝";
                case "GREEN":
                    return "绿";
                case "YELLOW":
                    return "黄";
                case "BLACK":
                    return "黑";
                case "WHITE":
                    return "白";
                case "LIMEGREEN":
                    return "黄绿";
                default:
                    return "蓝";
            }
        }
    }
}
