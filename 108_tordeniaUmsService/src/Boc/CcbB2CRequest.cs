/*
 * Static helpers for the Boc payment gateway. GenerateSign and VerifySign do no cryptography
 * themselves: they send a one-line JSON request over TCP to a proxy at JavaProxyIP:JavaProxyPort
 * and read its JSON reply. The GetSignData overloads, and the VerifySign overload for a notify
 * request, build the delimited plain strings that get signed or checked, so their field order must
 * match the gateway's. GetRequestCollection turns a request object into form fields, and SendData
 * posts them and returns the reply text. ConvertToBocOrderNo packs a merchant suffix, an area id
 * and a local order number into one gateway order number, and the two Get...FromBocOrderNo methods
 * unpack it.
 */
using System;

namespace tordenia.UmsService.Boc
{
    public class BocTradeUtil
    {
        private static System.Net.Security.RemoteCertificateValidationCallback
            sCallback;

        public static string JavaProxyIP
        {
            get
            {
                var ip = Util.Config.Get("javaproxy.ip");
                if (string.IsNullOrEmpty(ip))
                {
                    ip = "127.0.0.1";
                }

                return ip;
            }
        }

        /// <summary>
        /// Port of the signing proxy, read from config key javaproxy.port. It defaults to 9300 when
        /// the key is empty or is not a valid int. For example, a value of "abc" makes int.Parse
        /// throw, the empty catch swallows it, and 9300 is returned.
        /// </summary>
        public static int JavaProxyPort
        {
            get
            {
                var port = 9300;
                try
                {
                    if (!string.IsNullOrEmpty(Util.Config.Get("javaproxy.port")))
                    {
                        port = int.Parse(Util.Config.Get("javaproxy.port"));
                    }
                }
                catch (Exception)
                {
                }

                return port;
            }
        }


        #region Function

        /// <summary>
        /// Asks the proxy to sign data with the PFX certificate at pfxPath, unlocked by pfxpwd, and
        /// returns the sign field of its reply. Empty arguments throw before any connection is
        /// made. Every later failure (connect, send, unparsable reply, a false status) is logged
        /// and yields an empty string, so callers must check for "" rather than catch.
        /// </summary>
        public static string GenerateSign(string data, string pfxPath,
            string pfxpwd)
        {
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

            string sign = "";

            try
            {
                //创建
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(JavaProxyIP);
                var endPoint = new System.Net.IPEndPoint(ip, JavaProxyPort);

                //创建Socket并连接到服务器
                var clientSocket = new System.Net.Sockets.Socket(
                    System.Net.Sockets.AddressFamily.InterNetwork,
                    System.Net.Sockets.SocketType.Stream,
                    System.Net.Sockets.ProtocolType.Tcp);

                //连接到服务器
                clientSocket.Connect(endPoint);

                Newtonsoft.Json.Linq.JObject json =
                    new Newtonsoft.Json.Linq.JObject();

                Newtonsoft.Json.Linq.JObject joo =
                    new Newtonsoft.Json.Linq.JObject();

                joo["pfxpwd"] = pfxpwd;
                joo["pfxPath"] = pfxPath;
                joo["data"] = data;

                json["data"] = joo;

                // The wire format is the proxy handler name, a pipe, the operation name, a colon,
                // and then compact JSON shaped as
                // {"data":{"pfxpwd":...,"pfxPath":...,"data":...}}.
                string senddata = string.Format(
                    "cn.tordenia.javaproxy.boc.BocPayProxy|encrypt:{0}",
                    json.ToString(Newtonsoft.Json.Formatting.None));
                // The password is masked on a deep copy, so only the logged text hides it;
                // senddata, already built from json, keeps the real value.
                var logJson = (Newtonsoft.Json.Linq.JObject)json.DeepClone();
                logJson["data"]["pfxpwd"] = "******";
                Util.Logger.GetRoot().Debug(string.Format(
                    "正在向JAVA代理服务器发送中国银行支付加密请求: {0}",
                    string.Format(
                        "cn.tordenia.javaproxy.boc.BocPayProxy|encrypt:{0}",
                        logJson.ToString(Newtonsoft.Json.Formatting.None))));
                // Request and reply are both encoded as GB2312, so non-ASCII data only round-trips
                // if the proxy uses the same code page.
                byte[] byteData = System.Text.Encoding.GetEncoding("GB2312")
                    .GetBytes(senddata);
                clientSocket.Send(byteData);
                // A single Receive call reads into an 8 KB buffer, so the reply is whatever
                // arrived in that one read, at most 8192 bytes.
                var buffer = new byte[1024*8];
                var n = clientSocket.Receive(buffer, buffer.Length,
                    System.Net.Sockets.SocketFlags.None);
                var ret = System.Text.Encoding.GetEncoding("GB2312")
                    .GetString(buffer, 0, n);
                Util.Logger.GetRoot().Debug(string.Format(
                    "从JAVA代理服务器获取中国银行支付加密应答: {0}", ret));
                clientSocket.Close();
                Newtonsoft.Json.Linq.JObject res =
                    Newtonsoft.Json.Linq.JObject.Parse(ret);
                // JToken.ToString on a JSON boolean true gives "True", the same text as
                // true.ToString(). So a reply with "status":true, or the string "True", counts as
                // success. Anything else goes to the error branch and sign stays empty.
                if (res["status"].ToString() == true.ToString())
                {
                    sign = res["data"]["sign"].ToString();
                }
                else
                {
                    Util.Logger.GetRoot().Error(string.Format(
                        "向JAVA代理服务器发送中国银行支付加密请求时出现错误:{0}",
                        res["message"].ToString()));
                }
            }
            catch (Exception ex)
            {
                Util.Logger.GetRoot().Error(
                    "向JAVA代理服务器发送中国银行支付加密请求时出现错误。", ex);
            }

            return sign;
        }

        /// <summary>
        /// Asks the proxy to check sign against data, using the certificate at certPath. It follows
        /// the same connect, send and single-read pattern as GenerateSign, with the verify
        /// operation. Empty arguments throw; any failure after that is logged and returns false. A
        /// false result can therefore mean a bad signature or an unreachable proxy.
        /// </summary>
        public static bool VerifySign(string data, string sign, string certPath)
        {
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

            bool ret = false;

            try
            {
                //创建
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(JavaProxyIP);
                var endPoint = new System.Net.IPEndPoint(ip, JavaProxyPort);

                //创建Socket并连接到服务器
                var clientSocket = new System.Net.Sockets.Socket(
                    System.Net.Sockets.AddressFamily.InterNetwork,
                    System.Net.Sockets.SocketType.Stream,
                    System.Net.Sockets.ProtocolType.Tcp);

                //连接到服务器
                clientSocket.Connect(endPoint);

                Newtonsoft.Json.Linq.JObject json =
                    new Newtonsoft.Json.Linq.JObject();

                Newtonsoft.Json.Linq.JObject joo =
                    new Newtonsoft.Json.Linq.JObject();

                joo["data"] = data;
                joo["sign"] = sign;
                joo["certPath"] = certPath;

                json["data"] = joo;

                string senddata = string.Format(
                    "cn.tordenia.javaproxy.boc.BocPayProxy|verify:{0}",
                    json.ToString(Newtonsoft.Json.Formatting.None));
                Util.Logger.GetRoot().Debug(string.Format(
                    "正在向JAVA代理服务器发送中国银行支付验签请求: {0}",
                    senddata));
                byte[] byteData = System.Text.Encoding.GetEncoding("GB2312")
                    .GetBytes(senddata);
                clientSocket.Send(byteData);
                var buffer = new byte[1024*8];
                var n = clientSocket.Receive(buffer, buffer.Length,
                    System.Net.Sockets.SocketFlags.None);
                var ret_ = System.Text.Encoding.GetEncoding("GB2312")
                    .GetString(buffer, 0, n);
                Util.Logger.GetRoot().Debug(string.Format(
                    "从JAVA代理服务器获取中国银行支付验签应答: {0}", ret_));
                clientSocket.Close();
                Newtonsoft.Json.Linq.JObject res =
                    Newtonsoft.Json.Linq.JObject.Parse(ret_);
                if (res["status"].ToString() == true.ToString())
                {
                    ret = true;
                }
                else
                {
                    Util.Logger.GetRoot().Error(string.Format(
                        "向JAVA代理服务器发送中国银行扫码验签请求时出现错误:{0}",
                        res["message"].ToString()));
                }
            }
            catch (Exception ex)
            {
                Util.Logger.GetRoot().Error(
                    "向JAVA代理服务器发送中国银行扫码支付验签请求时出现错误。", ex);
            }

            return ret;
        }

        /// <summary>
        /// Rebuilds the string a payment notification was signed over and verifies request.SignData
        /// against it. The seven fields are joined with "|" in a fixed order. For example, M, O, S,
        /// C, T, 1 and 9.90 give "M|O|S|C|T|1|9.90". A null string field appends nothing, so the
        /// six pipes stay in place.
        /// </summary>
        public static bool VerifySign(BocC2BPayNotifyRequest request,
            string certPath)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(request.MerchantNo).Append("|")
                .Append(request.OrderNo).Append("|")
                .Append(request.OrderSeq).Append("|")
                .Append(request.CardType).Append("|")
                .Append(request.PayTime).Append("|")
                .Append(request.OrderStatus).Append("|")
                .Append(request.PayAmount);
            string data = sb.ToString();
            return VerifySign(data, request.SignData,
                certPath);
        }

        //发送post请求
        public static string SendData(string url,
            System.Collections.Specialized.NameValueCollection data,
            int timeout = 10000)
        {
            string responseData = null;

            // Posts data as form fields through WebClient.UploadValues, which uses POST when no
            // method is given, and decodes the reply as UTF-8. Any exception, including HTTP error
            // statuses raised as WebException, is logged and leaves the result null.
            System.Net.WebClient client = new System.Net.WebClient();
            System.Collections.Specialized.NameValueCollection nvc =
                new System.Collections.Specialized.NameValueCollection();
            nvc.Add("Method", "POST");
            nvc.Add("ContentType", "application/x-www-form-urlencoded");

            client.Headers.Add(nvc);
            byte[] resData;
            try
            {
                resData = client.UploadValues(url, data);
                responseData = System.Text.Encoding.UTF8.GetString(resData);
            }
            catch (Exception ex)
            {
                Util.Logger.GetRoot().Error("向中国银行发送请求时出现错误。", ex);
            }

            return responseData;
        }

        /// <summary>
        /// Flattens a request into form fields by serializing its runtime type with
        /// Newtonsoft.Json. Because the types carry DataContract attributes, the keys are the
        /// DataMember names, such as orderNo and orderAmount, rather than the property names. A
        /// null request returns null.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection
            GetRequestCollection(BocC2BRequest request)
        {
            if (request == null)
            {
                return null;
            }

            var nvc = new System.Collections.Specialized.NameValueCollection();

            Newtonsoft.Json.Linq.JObject joo =
                Newtonsoft.Json.Linq.JObject.FromObject(request);

            foreach (var jobj in joo)
            {
                // Fields whose text is empty are dropped. A JSON null prints as empty, so null
                // properties are dropped too. A number such as OrderTimeoutDate left at 0 prints
                // "0" and is still sent.
                if ((jobj.Value != null) &&
                    (!string.IsNullOrEmpty(jobj.Value.ToString())))
                {
                    nvc.Add(jobj.Key, jobj.Value.ToString());
                }
            }

            return nvc;
        }

        #endregion

        #region OfflineSign

        /// <summary>
        /// Builds the text that gets signed for a pay request. Only NATIVE_WX and NATIVE_ZFB are
        /// accepted; any other TradeType, including null, throws. Both use
        /// OrderNo|OrderTime|CurCode|Amount|MerchantNo, e.g. "N1|T1|001|10.00|M1".
        /// </summary>
        public static string GetSignData(BocC2BPayRequest request)
        {
            if (request == null)
            {
                return null;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            switch (request.TradeType)
            {
                case "NATIVE_WX":
                case "NATIVE_ZFB":
                    sb.Append(request.OrderNo).Append("|")
                        .Append(request.OrderTime).Append("|")
                        .Append(request.CurCode).Append("|")
                        .Append(request.Amount).Append("|")
                        .Append(request.MerchantNo);
                    break;
                default:
                    throw new Exception(string.Format(
                        "Not supported trade type: {0}.",
                        request.TradeType));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Query sign text uses a colon, not a pipe: MerchantNo M1 and OrderNos N1 give "M1:N1".
        /// </summary>
        public static string GetSignData(BocPayQueryRequest request)
        {
            if (request == null)
            {
                return null;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(request.MerchantNo).Append(":").Append(request.OrderNos);
            return sb.ToString();
        }

        public static string GetSignData(BocTradeQueryRequest request)
        {
            if (request == null)
            {
                return null;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(request.MerchantNo).Append(":")
                .Append(request.OrderNo);
            return sb.ToString();
        }

        /// <summary>
        /// Refund sign text is MerchantNo|RefundSeq|CurCode|RefundAmount|OrderNo, e.g.
        /// "M1|R1|001|5.00|N1". Unlike the pay request, which puts MerchantNo last, it starts with
        /// MerchantNo.
        /// </summary>
        public static string GetSignData(BocRefundRequest request)
        {
            if (request == null)
            {
                return null;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(request.MerchantNo).Append("|")
                .Append(request.RefundSeq).Append("|")
                .Append(request.CurCode).Append("|")
                .Append(request.RefundAmount).Append("|")
                .Append(request.OrderNo);
            return sb.ToString();
        }

        /// <summary>
        /// Builds a gateway order number from four parts: the last six characters of merchantNo
        /// (left-padded with '0' when shorter), areaId in decimal, a literal X, and localOrderNo.
        /// For example, "1234", 5 and "A100" give "001234" + "5" + "X" + "A100" = "0012345XA100". A
        /// merchantNo of "12345678" contributes "345678".
        /// </summary>
        public static string ConvertToBocOrderNo(
            string merchantNo,
            int areaId,
            string localOrderNo)
        {
            if (merchantNo.Length < 6)
            {
                merchantNo = merchantNo.PadLeft(6, '0');
            }

            return string.Format("{0}{1}X{2}",
                merchantNo.Substring(
                    merchantNo.Length - 6, 6), areaId,
                localOrderNo);
        }

        /// <summary>
        /// Reads the area id back from a number built by ConvertToBocOrderNo: the digits from index
        /// 6 up to the first X. For "0012345XA100" the X is at index 7, so Substring(6, 1) gives
        /// "5". It throws for numbers of 8 characters or fewer, and when the first X is at index 6
        /// or earlier (including no X, where IndexOf returns -1). Non-numeric text in that span
        /// makes int.Parse throw.
        /// </summary>
        public static int GetAreaIdFromBocOrderNo(string bocOrderNo)
        {
            if (bocOrderNo.Length <= 8)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }

            int index = bocOrderNo.IndexOf("X",
                StringComparison.CurrentCulture);
            if (index <= 6)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }

            return int.Parse(bocOrderNo.Substring(6, (index - 6)));
        }

        /// <summary>
        /// Returns everything after the first X, e.g. "A100" from "0012345XA100". merchantNo is
        /// only padded and used to reject order numbers no longer than it; its characters are never
        /// compared with the prefix. Because the first X is the split point, an X inside the local
        /// part survives in the result.
        /// </summary>
        public static string GetLocalOrderNoFromBocOrderNo(string merchantNo,
            string bocOrderNo)
        {
            if (merchantNo.Length < 6)
            {
                merchantNo = merchantNo.PadLeft(6, '0');
            }
            if (merchantNo.Length >= bocOrderNo.Length)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }
            int index = bocOrderNo.IndexOf("X",
                StringComparison.CurrentCulture);
            if (index <= 6)
            {
                throw new Exception("无效的订单号" + bocOrderNo);
            }
            return bocOrderNo.Substring(index + 1);
        }

        #endregion
    }

    #region Gateway

    /// <summary>
    /// Response header element named header, with children hdlSts and bdFlg, for both the XML and
    /// data-contract serializers.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("header")]
    public class BocC2BResponseHead
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "hdlSts")]
        [System.Xml.Serialization.XmlElementAttribute("hdlSts")]
        public string HdlSts { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "bdFlg")]
        [System.Xml.Serialization.XmlElementAttribute("bdFlg")]
        public string BdFlg { get; set; }

        public BocC2BResponseHead()
        {
        }
    }

    /// <summary>
    /// Pay request sent to the gateway. The DataMember and XmlElement names give the same wire
    /// names for both serializers, and some differ from the property name: Amount is orderAmount
    /// and NotifyUrL is orderUrl. TradeType decides how GetSignData builds the signed text.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Document")]
    public class BocC2BPayRequest : BocC2BRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "payType")]
        [System.Xml.Serialization.XmlElementAttribute("payType")]
        public string PayType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "orderNo")]
        [System.Xml.Serialization.XmlElementAttribute("orderNo")]
        public string OrderNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "curCode")]
        [System.Xml.Serialization.XmlElementAttribute("curCode")]
        public string CurCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(
            Name = "orderAmount")]
        [System.Xml.Serialization.XmlElementAttribute("orderAmount")]
        public string Amount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "orderTime")]
        [System.Xml.Serialization.XmlElementAttribute("orderTime")]
        public string OrderTime { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "orderNote")]
        [System.Xml.Serialization.XmlElementAttribute("orderNote")]
        public string OrderNote { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "orderUrl")]
        [System.Xml.Serialization.XmlElementAttribute("orderUrl")]
        public string NotifyUrL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(
            Name = "orderTimeoutDate")]
        [System.Xml.Serialization.XmlElementAttribute("orderTimeoutDate")]
        public long OrderTimeoutDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(
            Name = "terminalChnl")]
        [System.Xml.Serialization.XmlElementAttribute("terminalChnl")]
        public string TerminalChnl { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "signData")]
        [System.Xml.Serialization.XmlElementAttribute("signData")]
        public string SignData { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "tradeType")]
        [System.Xml.Serialization.XmlElementAttribute("tradeType")]
        public string TradeType { get; set; }

        /// <summary>
        /// EmitDefaultValue = false lets DataContractSerializer omit deviceInfo when it is null, as
        /// with subject, attach and spbillCreateIp.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "deviceInfo",
            EmitDefaultValue = false, IsRequired = false)]
        [System.Xml.Serialization.XmlElementAttribute("deviceInfo")]
        public string DeviceInfo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "body")]
        [System.Xml.Serialization.XmlElementAttribute("body")]
        public string Body { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "subject",
            EmitDefaultValue = false, IsRequired = false)]
        [System.Xml.Serialization.XmlElementAttribute("subject")]
        public string Subject { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "attach",
            EmitDefaultValue = false, IsRequired = false)]
        [System.Xml.Serialization.XmlElementAttribute("attach")]
        public string Attach { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(
            Name = "spbillCreateIp", EmitDefaultValue = false, IsRequired = false)]
        [System.Xml.Serialization.XmlElementAttribute("spbillCreateIp")]
        public string SpbillCreateIp { get; set; }

        /// <summary>
        /// Defaults set at construction, which callers may overwrite. Because DeviceInfo starts
        /// non-empty, GetRequestCollection sends it unless it is cleared.
        /// </summary>
        public BocC2BPayRequest()
        {
            PayType = "1";
            CurCode = "001";
            TerminalChnl = "08";
            DeviceInfo = "Tordenia";
        }
    }

    #endregion
}
