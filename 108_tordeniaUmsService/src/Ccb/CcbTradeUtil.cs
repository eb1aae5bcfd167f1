/*
 * Provides the shared helpers for the payment flows: configuration reads with defaults, a
 * per-process request serial number, signing and decryption through a proxy reached over TCP, a
 * form POST helper, and the exchange with an outreach server in two modes. To sign or decrypt, the
 * helpers trim the key to eight characters, send a one-line "class|method:json" command as GB2312
 * bytes, read the reply with JavaProxyReply.Receive and pull one field out of the JSON reply. The
 * proxy and outreach calls log their failures and return an empty string, so callers must test for
 * empty results instead of catching exceptions. Each setting is read from Config again on every
 * property access.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using tordenia.Util;
using Microsoft.JScript;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CCBSign;
using System.Net.Sockets;

namespace tordenia.UmsService.Ccb
{
    public class CcbTradeUtil
    {
        #region 配置信息
        /// <summary>
        /// JavaProxy的IP
        /// </summary>
        public static string JavaProxyIP
        {
            // Falls back to the loopback address when the setting is missing or empty. A value
            // that is not an IP literal fails later in IPAddress.Parse, inside the callers' try
            // blocks.
            get
            {
                var value = Config.Get("javaproxy.ip");
                if (string.IsNullOrEmpty(value))
                {
                    value = "127.0.0.1";
                }
                return value;
            }
        }

        /// <summary>
        /// JavaProxy的端口
        /// </summary>
        public static int JavaProxyPort
        {
            get
            {
                // Any parse failure, such as "abc" or a number outside the int range, is swallowed
                // and the default 9300 is kept.
                int value = 9300;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("javaproxy.port")))
                    {
                        value = Int32.Parse(Config.Get("javaproxy.port"));
                    }
                }
                catch (Exception ex)
                {
                }

                return value;
            }
        }

        /// <summary>
        /// b2c支付请求地址
        /// </summary>
        public static string PayGateway
        {
            get
            {
                // Both gateway properties fall back to a built-in address only when the setting is
                // missing or empty. A non-empty value is returned as is.
                var value = Config.Get("ums.ccb.pay.gateway");
                if (string.IsNullOrEmpty(value))
                {
                    value = "https://ibsbjstar.ccb.com.cn/CCBIS/ccbMain?CCB_IBSVersion=V6";
                }
                return value;
            }
        }

        /// <summary>
        /// 无感3.0支付请求地址
        /// </summary>
        public static string B2CPayGateway
        {
            get
            {
                var value = Config.Get("ums.ccb.nopswpay.gateway");
                if (string.IsNullOrEmpty(value))
                {
                    value = "https://ibsbjstar.ccb.com.cn/CCBIS/B2CMainPlat_00_ENPAY";
                }
                return value;
            }
        }

        /// <summary>
        /// 无感支付-预查询超时时间
        /// </summary>
        public static int NoPswPreQueryTimeOut
        {
            get
            {
                // The setting is in seconds and the result in milliseconds: "30" gives 30000,
                // while a missing or unparsable value gives the default of 10 seconds, or 10000.
                int value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.ccb.nopswpay.preQuery.timeout")))
                    {
                        value = Int32.Parse(Config.Get("ums.ccb.nopswpay.preQuery.timeout"));
                    }
                }
                catch (Exception ex)
                {
                }

                return value * 1000;
            }
        }

        /// <summary>
        /// 无感支付-支付超时时间
        /// </summary>
        public static int NoPswPayTimeOut
        {
            get
            {
                // Uses the same seconds-to-milliseconds rule, with a 10-second default.
                int value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.ccb.nopswpay.pay.timeout")))
                    {
                        value = Int32.Parse(Config.Get("ums.ccb.nopswpay.pay.timeout"));
                    }
                }
                catch (Exception ex)
                {
                }

                return value * 1000;
            }
        }

        /// <summary>
        /// 二维码B2C支付的超时时间
        /// </summary>
        public static int B2CPayTimeOut
        {
            get
            {
                // Uses the same conversion, so a setting of "15" returns 15000.
                int value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.ccb.b2c.pay.timeout")))
                    {
                        value = Int32.Parse(Config.Get("ums.ccb.b2c.pay.timeout"));
                    }
                }
                catch (Exception ex)
                {
                }

                return value * 1000;
            }
        }

        /// <summary>
        /// 二维码B2C查询超时时间
        /// </summary>
        public static int B2CQueryTimeOut
        {
            get
            {
                // Defaults to 5 seconds, which is returned as 5000.
                int value = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.ccb.b2c.query.timeout")))
                    {
                        value = Int32.Parse(Config.Get("ums.ccb.b2c.query.timeout"));
                    }
                }
                catch (Exception ex)
                {
                }

                return value * 1000;
            }
        }

        /// <summary>
        /// 二维码B2C查询间隔时间
        /// </summary>
        public static int B2CQueryInterval
        {
            get
            {
                // Also converts seconds to milliseconds: "3" yields 3000, and the default yields
                // 5000.
                int value = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.ccb.b2c.query.interval")))
                    {
                        value = Int32.Parse(Config.Get("ums.ccb.b2c.query.interval"));
                    }
                }
                catch (Exception ex)
                {
                }

                return value * 1000;
            }
        }

        /// <summary>
        /// 查询重试次数
        /// </summary>
        public static int B2CQueryTimes
        {
            get
            {
                // Unlike the timing settings, this is a plain count and is not multiplied. The
                // default is 60.
                int value = 60;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("ums.ccb.b2c.query.times")))
                    {
                        value = Int32.Parse(Config.Get("ums.ccb.b2c.query.times"));
                    }
                }
                catch (Exception ex)
                {
                }
                return value;
            }
        }

        /// <summary>
        /// 外联平台的服务地址
        /// </summary>
        public static string OutreachServerUrl
        {
            get
            {
                // Has no default: whatever Config.Get yields is returned, and the API branch of
                // SendOutreachRequest sends that value as serverUrl.
                return Config.Get("ums.ccb.outreach.serverUrl");
            }
        }

        /// <summary>
        /// 外联平台客户端的IP
        /// </summary>
        public static string OutreachServerIP
        {
            get
            {
                // Has no default either. SendOutreachRequest reads it only when API mode is off
                // and no IP was passed in.
                return Config.Get("ums.ccb.outreach.client.ip");
            }
        }

        /// <summary>
        /// 外联平台客户端的端口
        /// </summary>
        public static int OutreachServerPort
        {
            get
            {
                int value = 12346;
                try
                {
                    // There is no empty check here: a missing or non-numeric setting makes
                    // Int32.Parse throw, and the catch keeps 12346.
                    value = Int32.Parse(Config.Get("ums.ccb.outreach.client.port"));
                }
                catch (Exception ex)
                {
                }
                return value;
            }
        }
        #endregion

        #region 通用方法

        /// <summary>
        /// Static, so every caller in the process shares the counter, and it starts again at 0 when
        /// the process starts. It is only read or changed under _lockRequestSnOjbect.
        /// </summary>
        private static int _requestSn = 0;
        private static object _lockRequestSnOjbect = new object();

        /// <summary>
        /// 生成请求流水号
        /// </summary>
        /// <returns></returns>
        public static string GenerateRequestSn()
        {
            long curRequestSn = 0;
            lock (_lockRequestSnOjbect)
            {
                // Resets before incrementing, so after 9999999 the next number is 1, and the
                // counter never yields 0 or an eighth digit.
                if (_requestSn == 9999999)
                {
                    _requestSn = 0; //等到9999999就重置为0
                }

                _requestSn++;
                // Copied inside the lock so the returned value belongs to this call, even if
                // another thread increments right afterwards.
                curRequestSn = _requestSn;
            }

            // Pads the number to seven digits. For example, the 42nd call after the process starts
            // gives the short date followed by "0000042".
            return DateUtil.GetCurrentShortDate() + curRequestSn.ToString().PadLeft(7, '0');
        }

        /// <summary>
        /// 无感支付
        /// </summary>
        /// <param name="msgKey"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GenerateSign(string msgKey, CcbNoPswRequest request)
        {
            // Turns each top-level property of the serialized request into a key=value pair, joins
            // the pairs with &, and signs that string with the string overload.
            JObject jsonData = JObject.FromObject(request);
            StringBuilder strData = new StringBuilder();
            foreach (var item in jsonData)
            {
                if (strData.Length == 0)
                {
                    strData.Append(string.Format("{0}={1}", item.Key, item.Value));
                }
                else
                {
                    strData.Append(string.Format("&{0}={1}", item.Key, item.Value));
                }
            }

            return GenerateSign(msgKey, strData.ToString());            
        }

        public static string GenerateSign(string msgKey, CcbB2CRequest request)
        {
            // Uses the same join as the overload above. Json.NET honours the DataMember names of
            // CcbB2CRequest, so the pairs read like MERFLAG=1 and ORDERID=..., and a void-payment
            // request also adds TXCODE and QRCODETYPE.
            JObject jsonData = JObject.FromObject(request);
            StringBuilder strData = new StringBuilder();
            foreach (var item in jsonData)
            {
                if (strData.Length == 0)
                {
                    strData.Append(string.Format("{0}={1}", item.Key, item.Value));
                }
                else
                {
                    strData.Append(string.Format("&{0}={1}", item.Key, item.Value));
                }
            }

            return GenerateSign(msgKey, strData.ToString());
        }

        /// <summary>
        /// 建行进行签名
        /// </summary>
        /// <param name="key">密钥</param>
        /// <param name="data">需要加密的数据</param>
        /// <returns></returns>
        public static string GenerateSign(string key, string data)
        {
            
            // Both checks throw before any connection is made. They are the only exceptions this
            // method lets out, because everything after them is caught.
            if (string.IsNullOrEmpty(key))
            {
                throw new Exception("密钥为空");
            }

            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("加密数据为空");
            }

            // Reduces the key to at most eight characters. A 40-character key gives Substring(10,
            // 8), which is characters 10 to 17; a 20-character key gives its first 8; a key of 8
            // or fewer characters is kept whole. DesDecode applies the same rule.
            if (key.Length > 30)
            {
                key = key.Substring(key.Length - 30, 8);
            }
            else if (key.Length > 8)
            {
                key = key.Substring(0, 8);
            }

            string sign = "";

            try
            {                
                IPAddress remoteAddress = IPAddress.Parse(JavaProxyIP);
                IPEndPoint remoteEnpoint = new IPEndPoint(remoteAddress, JavaProxyPort);

                // Opens a new connection on every call, to the address that JavaProxyIP and
                // JavaProxyPort give at that moment.
                Socket server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                server.Connect(remoteEnpoint);

                //发送请求
                JObject json = new JObject();
                JObject arg = new JObject();
                arg["key"] = key;
                arg["data"] = data;
                json["data"] = arg;
                // The command is the proxy class name, a pipe, the method name "encrypt", a colon,
                // and compact JSON of the form {"data":{"key":...,"data":...}}.
                string sendString = string.Format("cn.tordenia.javaproxy.ccb.nopswpay.CcbNoPswPayProxy|encrypt:{0}", json.ToString(Newtonsoft.Json.Formatting.None));
                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送中国建设银行无感支付加密请求: {0}", sendString.Replace(key, "********")));
                // GB2312 encoding replaces any characters outside that code page before they are
                // sent.
                byte[] sendStringBytes = Encoding.GetEncoding("GB2312").GetBytes(sendString);
                server.Send(sendStringBytes);

                // The reply is gathered until it forms a whole JSON object.
                byte[] recvStringBytes = new byte[4096];
                string recvString = JavaProxyReply.Receive(server, recvStringBytes);
                Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取中国建设银行无感支付加密应答: {0}", recvString));
                server.Close();

                JObject respResult = JObject.Parse(recvString);
                // A JSON boolean true renders as "True", which is the value compared here. Any
                // other status leaves sign empty and logs the proxy's message.
                if ( respResult["status"].ToString() == true.ToString())
                {
                    sign = respResult["data"]["sign"].ToString();
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送中国建设银行无感支付加密请求时出现错误:{0}", respResult["message"].ToString()));
                }  
            }
            catch (Exception ex)
            {
                // Connection errors, an unparsable reply and a missing status or sign field all
                // end here and leave sign empty, so callers get "" rather than an exception.
                Logger.GetRoot().Error("向JAVA代理服务器发送中国建设银行无感支付加密请求时出现错误。",ex);
            }

            return sign;
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="key">密钥</param>
        /// <param name="data">数据</param>
        /// <param name="sign">签名</param>
        /// <returns></returns>
        public static bool ValidateSign(string key,string data,string sign)
        {
            // Verification re-signs the data through the proxy; if the proxy fails the result is
            // an empty string, which never counts as a match.
            string generateSign = GenerateSign(key, data);
            return !string.IsNullOrEmpty(generateSign) && generateSign == sign;
        }

        /// <summary>
        /// 验证RSA签名
        /// </summary>
        /// <param name="key">公钥RAS key</param>
        /// <param name="data">数据</param>
        /// <param name="sign">签名</param>
        /// <returns></returns>
        public static bool ValidateRsaSign(string key, string data, string sign)
        {
            // Checks the signature against the public key with the RSASig class. Unlike the
            // proxy-based methods, this method has no try block, so its exceptions reach the
            // caller.
            RSASig rasSig = new RSASig();
            rasSig.setPublicKey(key);
            return rasSig.verifySigature(sign, data);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="key">密钥</param>
        /// <param name="data">需要解密数据</param>
        /// <returns></returns>
        public static string DesDecode(string key,string data)
        {
            // Keeps the same empty-input checks and the same eight-character key reduction as
            // GenerateSign.
            if (string.IsNullOrEmpty(key))
            {
                throw new Exception("密钥为空");
            }

            if (string.IsNullOrEmpty(data))
            {
                throw new Exception("待解密数据为空");
            }

            if (key.Length > 30)
            {
                key = key.Substring(key.Length - 30, 8);
            }
            else if (key.Length > 8)
            {
                key = key.Substring(0, 8);
            }

            Logger.GetRoot().Info("待解密数据：" + data);

            string outdata = "";
            try
            {
                IPAddress remoteAddress = IPAddress.Parse(JavaProxyIP);
                IPEndPoint remoteEnpoint = new IPEndPoint(remoteAddress, JavaProxyPort);

                Socket server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                server.Connect(remoteEnpoint);

                //发送请求
                JObject json = new JObject();
                JObject arg = new JObject();
                arg["key"] = key;
                arg["data"] = data;
                json["data"] = arg;
                // Uses the same framing as the signing call except for the method name "decode".
                // The plain text comes back in data.data of the reply.
                string sendString = string.Format("cn.tordenia.javaproxy.ccb.nopswpay.CcbNoPswPayProxy|decode:{0}", json.ToString(Newtonsoft.Json.Formatting.None));

                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送中国建设银行无感支付解密请求: {0}", sendString.Replace(key, "********")));
                byte[] sendStringBytes = Encoding.GetEncoding("GB2312").GetBytes(sendString);
                server.Send(sendStringBytes);

                byte[] recvStringBytes = new byte[4096];
                string recvString = JavaProxyReply.Receive(server, recvStringBytes);
                Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取中国建设银行无感支付解密应答: {0}", recvString));
                server.Close();

                JObject respResult = JObject.Parse(recvString);
                // Any status other than true leaves the result empty, and every exception below
                // also yields "", so an empty return means that no plain text was obtained.
                if (respResult["status"].ToString() == true.ToString())
                {
                    outdata = respResult["data"]["data"].ToString();
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送中国建设银行无感支付解密请求时出现错误:{0}", respResult["message"].ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向JAVA代理服务器发送中国建设银行无感支付解密请求时出现错误。", ex);
            }

            return outdata;
        }
        #endregion

        #region 无感3.0
        /// <summary>
        /// 新建HTTP请求
        /// </summary>
        /// <param name="posturl"></param>
        /// <param name="postData"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout =10000)
        {
            // Posts form-encoded data through HttpHelper with the given timeout, which is 10000
            // unless the caller passes one. The remaining optional arguments are passed as null.
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, "application/x-www-form-urlencoded", null);
        }
        #endregion

        #region 无卡支付
        /// <summary>
        /// <para>无卡渠道支付接入外联平台operEntry接口请求和响应</para>
        /// </summary>
        /// <param name="request">请求信息</param>
        /// <returns></returns>
        public static string SendOutreachRequest(string outreachServerIP, int outreachServerPort, bool enableApiMode, string userCertFile, string userCertFilePassword, CcbOutreachRequest request)
        {
            // Stays empty on any failure, so an empty return covers connection errors, bad
            // addresses and malformed proxy replies alike.
            string recvString = "";
            try
            {
                // One socket serves whichever branch runs. It connects to the outreach client
                // directly in plain mode, or to the proxy in API mode.
                Socket server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                byte[] recvStringBytes = new byte[4096];
                // In plain mode the request XML goes straight to the outreach address. In API mode
                // the same XML is wrapped in JSON for the proxy, and the IP and port arguments are
                // ignored.
                if (!enableApiMode)
                {
                    //如果没有初始化传入参数，使用默认的配置
                    if (string.IsNullOrEmpty(outreachServerIP))
                    {
                        outreachServerIP = OutreachServerIP;
                    }

                    // A port of 0 or a negative port is replaced by the configured
                    // OutreachServerPort, which is itself 12346 when unset or invalid.
                    if (!(outreachServerPort > 0))
                    {
                        outreachServerPort = OutreachServerPort;
                    }

                    //CCB提供的外联平台服务，C#版本的Socket Api适配器
                    IPAddress remoteAddress = IPAddress.Parse(outreachServerIP);
                    IPEndPoint remoteEnpoint = new IPEndPoint(remoteAddress, outreachServerPort);
                    server.Connect(remoteEnpoint);
                    string sendString = ObjectFactory.XmlSerialize<CcbOutreachRequest>(request, Encoding.GetEncoding("gb2312"));
                    Logger.GetRoot().Info(string.Format("正在向中国建设银行外联平台发送请求: {0}", sendString));
                    byte[] sendStringBytes = Encoding.GetEncoding("GB2312").GetBytes(sendString);
                    server.Send(sendStringBytes);
                    // IsCompleteXml is passed here because this reply is raw XML, not the JSON the
                    // proxy returns.
                    recvString = JavaProxyReply.Receive(server, recvStringBytes, IsCompleteXml);
                }
                else
                {
                    //CCB提供的外联平台的api直接进行操作，C#版本的Socket Api适配器
                    IPAddress remoteAddress = IPAddress.Parse(JavaProxyIP);
                    IPEndPoint remoteEnpoint = new IPEndPoint(remoteAddress, JavaProxyPort);
                    server.Connect(remoteEnpoint);

                    //发送打包好的请求xml数据
                    JObject json = new JObject();
                    JObject arg = new JObject();
                    // Along with the XML, the proxy receives the configured server URL, the
                    // customer and operator ids from the request, and the certificate file name
                    // and password.
                    arg["serverUrl"] = OutreachServerUrl;
                    arg["custId"] = request.CustId;
                    arg["operId"] = request.UserId;
                    arg["certFileName"] = userCertFile;
                    arg["certFilePsw"] = userCertFilePassword;
                    arg["data"] = ObjectFactory.XmlSerialize<CcbOutreachRequest>(request, Encoding.GetEncoding("gb2312"));
                    json["data"] = arg;
                    string sendString = string.Format("cn.tordenia.javaproxy.ccb.outlink.CcbOutlinkApiProxy|sendRequest:{0}", json.ToString(Newtonsoft.Json.Formatting.None));
                    
                    byte[] sendStringBytes = Encoding.GetEncoding("GB2312").GetBytes(sendString);
                    server.Send(sendStringBytes);
                    string recvString2 = JavaProxyReply.Receive(server, recvStringBytes);

                    JObject respResult = (JObject)JsonConvert.DeserializeObject(recvString2);
                    // A false status is only logged, and data.xmlData is still read. A missing
                    // field, or a status that is not a boolean, throws, and the catch below turns
                    // that into an empty result.
                    if (!(bool)respResult["status"])
                    {
                        Logger.GetRoot().Info(string.Format("从中国建设银行外联平台JavaProxy获取应答: {0}", respResult["message"].ToString()));
                    }
                    recvString = respResult["data"]["xmlData"].ToString();
                }
                Logger.GetRoot().Info(string.Format("从中国建设银行外联平台获取应答: {0}", recvString));
                server.Close();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("向中国建设银行外联平台发送数据时出现错误。"), ex);
            }

            return recvString;
        }

        /// <summary>
        /// Treats the text as complete only when it parses as a whole XML document. An empty or
        /// partial reply raises XmlException and returns false.
        /// </summary>
        private static bool IsCompleteXml(string text)
        {
            try
            {
                new System.Xml.XmlDocument().LoadXml(text);
                return true;
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }
        #endregion
    }
}
