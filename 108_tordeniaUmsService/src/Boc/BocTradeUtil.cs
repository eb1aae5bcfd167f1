/*
 * Talks to the Bank of China payment channel in two ways: signing and signature checks go over a
 * raw TCP socket to a separate Java proxy, while plain requests go out as HTTP form posts.
 * GenerateSign and VerifySign each open a fresh connection to the host and port read from
 * configuration. They send one GB2312-encoded message of the form class|operation:json, read one
 * reply and act on its JSON status. The GetSignData overloads and the notify VerifySign build the
 * exact pipe- or colon-joined strings that are signed or checked, and GetRequestCollection turns a
 * request object into form fields for SendData. ConvertToBocOrderNo and the two
 * Get...FromBocOrderNo methods encode and decode the bank-side order number.
 */
using Newtonsoft.Json.Linq;
using tordenia.Util;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;

namespace tordenia.UmsService.Boc
{
    public class BocTradeUtil
    {
        /// <summary>
        /// The java proxy server address host NO.
        /// </summary>
        public static string JavaProxyIP
        {
            // Configuration is read on every access, so a changed javaproxy.ip applies from the
            // next call; a missing or empty value falls back to the loopback address.
            get
            {
                var jProxyIp = Config.Get("javaproxy.ip");
                if (string.IsNullOrEmpty(jProxyIp))
                {
                    jProxyIp = "127.0.0.1";
                }

                return jProxyIp;
            }
        }

        /// <summary>
        /// The java proxy server port.
        /// </summary>
        public static int JavaProxyPort
        {
            get
            {
                // 9300 is kept when javaproxy.port is missing, empty or not a valid int, because
                // the parse exception is swallowed below.
                int jProxyPort = 9300;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("javaproxy.port")))
                    {
                        jProxyPort = int.Parse(Config.Get("javaproxy.port"));
                    }
                }
                catch (Exception) { }

                return jProxyPort;
            }
        }


        /// <summary>
        /// 签名指令
        /// </summary>
        /// <param name="data">签名数据</param>
        /// <param name="pfxPath">证书路径</param>
        /// <param name="pfxpwd">证书密码</param>
        /// <returns></returns>
        public static string GenerateSign(string data, string pfxPath, string pfxpwd)
        {
            // These argument checks sit outside the try, so they throw to the caller, whereas
            // every failure inside the try is only logged and yields an empty string.
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("加密数据为空");
            }

            if (string.IsNullOrEmpty(pfxPath))
            {
                throw new Exception("证书为空");
            }

            if (string.IsNullOrEmpty(pfxpwd))
            {
                throw new Exception("签名私钥为空");
            }

            string signStr = "";
            try
            {
                #region 40完成
                //建立指定IP和端口的IPEndPoint对象实例
                IPAddress ip = IPAddress.Parse(JavaProxyIP);
                IPEndPoint ipEndPoint = new IPEndPoint(ip, JavaProxyPort);
                // A new IPv4 TCP connection is opened per call; GenerateSign and VerifySign never
                // share one.
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //与Server端建立Socket连接
                socket.Connect(ipEndPoint);

                JObject jo = new JObject();
                JObject pdata = new JObject();
                pdata["pfxpwd"] = pfxpwd;
                pdata["pfxPath"] = pfxPath;
                pdata["data"] = data;

                jo["data"] = pdata;

                // The proxy message is a class name, a pipe, the operation, a colon and compact
                // JSON, e.g.
                // BocPayProxy|encrypt:{"data":{"pfxpwd":"p","pfxPath":"c.pfx","data":"x"}} with
                // the full class name in front.
                string sdata = String.Format("cn.tordenia.javaproxy.boc.BocPayProxy|encrypt:{0}", jo.ToString(Newtonsoft.Json.Formatting.None));

                // Only the raw data is logged here, not sdata, so the certificate password carried
                // in the JSON stays out of the debug log.
                Logger.GetRoot().Debug(string.Format("正在向JAVA代理服务器发送中国银行支付加密请求: {0}", data));

                // Both directions use GB2312, so the proxy's reply must use the same encoding for
                // the GetString below to read it.
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(sdata);
                socket.Send(bytes);

                //声明Byte类型数组bytes并已知大小8KB
                byte[] responseBytes = new byte[1024 * 8];
                //把从Server端接受的数据存储在bytes数组中，并得到所收到的字节数length
                int length = socket.Receive(responseBytes, responseBytes.Length, SocketFlags.None);

                //把bytes数组转化为字符串
                string serverGetMsg = Encoding.GetEncoding("GB2312").GetString(responseBytes, 0, length);

                // The reply is whatever a single Receive returned, at most 8192 bytes, and it is
                // logged before parsing so an unparseable reply is still recorded.
                Logger.GetRoot().Debug(string.Format("从JAVA代理服务器获取中国银行支付加密应答: {0}", serverGetMsg));

                //断开与Server端的连接
                socket.Close();

                JObject jResponse = JObject.Parse(serverGetMsg);
                // JValue.ToString renders a JSON boolean true as "True", so either a true boolean
                // or the string "True" counts as success; a missing status throws and is caught
                // below.
                if (jResponse["status"].ToString() == "True")
                {
                    // The signature is expected at data.sign in the reply; if that path is absent
                    // the exception is caught and an empty string is returned.
                    signStr = jResponse["data"]["sign"].ToString();
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送中国银行支付加密请求时出现错误:{0}", jResponse["message"].ToString()));
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向JAVA代理服务器发送中国银行支付加密请求时出现错误。", ex);
            }

            // An empty string means signing failed, whether the connection was refused or the
            // proxy reported an error.
            return signStr;
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="data">不含signData的数据</param>
        /// <param name="sign">签名信息</param>
        /// <param name="certPath">证书路径</param>
        /// <returns></returns>
        public static bool VerifySign(string data, string sign, string certPath)
        {
            // As in GenerateSign, empty inputs throw to the caller, while connection and reply
            // errors are logged and end in false.
            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("验签数据为空");
            }

            if (string.IsNullOrEmpty(sign))
            {
                throw new Exception("签名为空");
            }

            if (string.IsNullOrEmpty(certPath))
            {
                throw new Exception("cert为空");
            }

            bool bValid = false;
            try
            {
                #region 完成
                //建立指定IP和端口的IPEndPoint对象实例
                IPAddress ip = IPAddress.Parse(JavaProxyIP);
                IPEndPoint ipEndPoint = new IPEndPoint(ip, JavaProxyPort);
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //与Server端建立Socket连接
                socket.Connect(ipEndPoint);

                JObject jo = new JObject();
                JObject pdata = new JObject();
                pdata["data"] = data;
                pdata["sign"] = sign;
                pdata["certPath"] = certPath;

                jo["data"] = pdata;

                // Same framing as the encrypt call, but with the verify operation and the payload
                // keys data, sign and certPath.
                string sdata = String.Format("cn.tordenia.javaproxy.boc.BocPayProxy|verify:{0}", jo.ToString(Newtonsoft.Json.Formatting.None));

                // Unlike GenerateSign, the whole framed message is logged here, including the
                // signature and certificate path.
                Logger.GetRoot().Debug(string.Format("正在向JAVA代理服务器发送中国银行支付验签请求: {0}", sdata));

                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(sdata);
                socket.Send(bytes);

                //声明Byte类型数组bytes并已知大小8KB
                byte[] responseBytes = new byte[1024 * 8];
                //把从Server端接受的数据存储在bytes数组中，并得到所收到的字节数length
                int length = socket.Receive(responseBytes, responseBytes.Length, SocketFlags.None);

                //把bytes数组转化为字符串
                string serverGetMsg = Encoding.GetEncoding("GB2312").GetString(responseBytes, 0, length);

                Logger.GetRoot().Debug(string.Format("从JAVA代理服务器获取中国银行支付验签应答: {0}", serverGetMsg));

                //断开与Server端的连接
                socket.Close();


                JObject jResponse = JObject.Parse(serverGetMsg);
                // Any status other than "True" is treated as invalid, so false covers both a
                // rejected signature and a proxy-side failure.
                if (jResponse["status"].ToString() == "True")
                {
                    bValid = true;
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送中国银行扫码验签请求时出现错误:{0}", jResponse["message"].ToString()));
                }
                #endregion
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向JAVA代理服务器发送中国银行扫码支付验签请求时出现错误。", ex);
            }

            return bValid;
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="request"></param>
        /// <param name="certPath"></param>
        /// <returns></returns>
        public static bool VerifySign(BocC2BPayNotifyRequest request, string certPath)
        {
            // Rebuilds the notify fields in the fixed order
            // MerchantNo|OrderNo|OrderSeq|CardType|PayTime|OrderStatus|PayAmount; any change of
            // order or separator makes every check fail. For example, 123456, A1, S1, 01, t, 1 and
            // 10.00 give "123456|A1|S1|01|t|1|10.00".
            StringBuilder sb = new StringBuilder();

            sb.Append(request.MerchantNo).Append("|").Append(request.OrderNo).Append("|").Append(request.OrderSeq).Append("|")
                .Append(request.CardType).Append("|").Append(request.PayTime).Append("|").Append(request.OrderStatus).Append("|").Append(request.PayAmount);

            string unSignData = sb.ToString();

            // An empty SignData throws from the overload's argument check instead of returning
            // false, and a null request throws before reaching it.
            return VerifySign(unSignData, request.SignData, certPath);
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static string SendData(string url, NameValueCollection data, int timeout = 10 * 1000)
        {
            string retData = null;

            // UploadValues itself sends the collection as a POST form; these two entries are added
            // as extra headers under the literal names Method and ContentType.
            NameValueCollection header = new NameValueCollection();
            header.Add("Method", "POST");
            header.Add("ContentType", "application/x-www-form-urlencoded");

            WebClient wc = new WebClient();
            wc.Headers.Add(header);

            byte[] resp;
            try
            {
                // The whole response is decoded as UTF-8; any network or HTTP error is logged and
                // null is returned instead.
                resp = wc.UploadValues(url, data);
                retData = Encoding.UTF8.GetString(resp);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向中国银行发送请求时出现错误。", ex);
            }

            return retData;
        }

        /// <summary>
        /// Turns a request into form fields using the property names and values Json.NET produces
        /// for it; a null request gives null rather than an empty collection.
        /// </summary>
        public static NameValueCollection GetRequestCollection(BocC2BRequest request)
        {
            if (request == null)
            {
                return null;
            }

            NameValueCollection requestData = new NameValueCollection();

            JObject jobj = JObject.FromObject(request);
            foreach (KeyValuePair<String, JToken> keyvalue in jobj)
            {
                // A JSON null renders as an empty string, so both null and empty properties are
                // left out of the form; a nested object would be added as its JSON text.
                if (keyvalue.Value != null && !string.IsNullOrEmpty(keyvalue.Value.ToString()))
                {
                    requestData.Add(keyvalue.Key, keyvalue.Value.ToString());
                }
            }

            return requestData;
        }

        /// <summary>
        /// 获得签名原始数据串
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetSignData(BocC2BPayRequest request)
        {
            if (request == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            //NATIVE_WX-微信扫码，NATIVE_ZFB-支付宝扫码
            switch (request.TradeType)
            {
                // Only these two QR-code trade types can be signed; any other TradeType, including
                // null, falls to the default branch and throws.
                case "NATIVE_WX":
                case "NATIVE_ZFB":
                    // The signed string is OrderNo|OrderTime|CurCode|Amount|MerchantNo, e.g.
                    // "A1|t|c|10.00|123456".
                    sb.Append(request.OrderNo).Append("|").Append(request.OrderTime).Append("|").Append(request.CurCode).Append("|").Append(request.Amount).Append("|").Append(request.MerchantNo);
                    break;
                default:
                    throw new Exception(string.Format("Not supported trade type: {0}.", request.TradeType));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 获得签名原始数据串
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetSignData(BocPayQueryRequest request)
        {
            if (request == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            // Pay queries join the merchant number and OrderNos with a colon, not a pipe, e.g.
            // "123456:A1".
            sb.Append(request.MerchantNo).Append(":").Append(request.OrderNos);

            return sb.ToString();
        }

        /// <summary>
        /// 获得签名原始数据串
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetSignData(BocTradeQueryRequest request)
        {
            if (request == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            // Same colon form as the pay query, but with the single OrderNo.
            sb.Append(request.MerchantNo).Append(":").Append(request.OrderNo);

            return sb.ToString();
        }

        /// <summary>
        /// 获得签名原始数据串
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetSignData(BocRefundRequest request)
        {
            if (request == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            // Refunds sign MerchantNo|RefundSeq|CurCode|RefundAmount|OrderNo, with the original
            // order number last.
            sb.Append(request.MerchantNo).Append("|").Append(request.RefundSeq).Append("|").Append(request.CurCode).Append("|").Append(request.RefundAmount).Append("|").Append(request.OrderNo);

            return sb.ToString();
        }

        /// <summary>
        /// 转换为中行订单号
        /// </summary>
        /// <param name="merchantNo"></param>
        /// <param name="areaId"></param>
        /// <param name="localOrderNo"></param>
        /// <returns></returns>
        public static string ConvertToBocOrderNo(String merchantNo, int areaId, String localOrderNo)
        {
            // Short merchant numbers are left-padded with zeros so that the prefix taken below is
            // always exactly six characters; longer ones keep only their last six.
            if (merchantNo.Length < 6)
            {
                merchantNo = merchantNo.PadLeft(6, '0');
            }

            // Builds prefix + areaId + "X" + local number: merchant 1234, area 12 and local A100
            // give "00123412XA100", while merchant 9876543210 would contribute "543210". A null
            // merchantNo throws.
            return String.Format("{0}{1}X{2}", merchantNo.Substring(merchantNo.Length - 6, 6), areaId, localOrderNo);
        }

        public static int GetAreaIdFromBocOrderNo(String bocOrderNo)
        {
            // Eight characters or fewer cannot hold the six-character prefix, an area digit, the X
            // and a local number, so such input is rejected.
            if (bocOrderNo.Length <= 8)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }

            // Only the first X counts, so X characters inside the local order number do not
            // disturb the split.
            int indexOfX = bocOrderNo.IndexOf("X", StringComparison.CurrentCulture);
            // An index of 6 or less means there are no area digits after the prefix, no X at all
            // (-1), or an X inside the prefix; all of these are rejected.
            if (indexOfX <= 6)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }

            // Reads the characters between the prefix and the X: "00123412XA100" has its X at 8,
            // so Substring(6, 2) gives 12. Non-numeric area text makes Int32.Parse throw.
            return Int32.Parse(bocOrderNo.Substring(6, indexOfX - 6));
        }

        /// <summary>
        /// 获取本系统订单号
        /// </summary>
        /// <param name="merchantNo"></param>
        /// <param name="bocOrderNo"></param>
        /// <returns></returns>
        public static string GetLocalOrderNoFromBocOrderNo(String merchantNo, String bocOrderNo)
        {
            // The merchant number is padded here only for the length check below; its digits are
            // never compared with the prefix of bocOrderNo.
            if (merchantNo.Length < 6)
            {
                merchantNo = merchantNo.PadLeft(6, '0');
            }

            if (merchantNo.Length >= bocOrderNo.Length)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }

            int indexOfX = bocOrderNo.IndexOf("X", StringComparison.CurrentCulture);
            if (indexOfX <= 6)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }


            // Returns everything after the first X, so "00123412XA100" gives "A100", and a local
            // number that itself contains X comes back whole.
            return bocOrderNo.Substring(indexOfX + 1);
        }
    }
}
