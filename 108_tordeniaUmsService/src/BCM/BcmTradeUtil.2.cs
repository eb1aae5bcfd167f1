/*
 * Delegates bank signing and signature checks over TCP to a separate Java proxy, and also sends
 * orders to the bank over HTTP. Each proxy call opens a new socket and sends one GB2312 string of
 * the form "class|command:{json}". It reads the reply through JavaProxyReply.Receive and parses
 * that reply as JSON with status, data and message fields. The proxy address and port come from
 * Config, with defaults of a loopback address and 9300. Failures inside a proxy exchange are
 * logged, not thrown, so callers get an empty string and must treat empty as failure. Orders go
 * out either as an auto-submitting HTML form or as a direct form-encoded POST.
 */
using System;
using System.Linq;
using System.Text;
using tordenia.Util;
using System.Net.Sockets;
using System.Net;
using Newtonsoft.Json.Linq;
using System.Web;
using System.IO;

namespace tordenia.UmsService.BCM
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Net;
    using System.IO;
   

    /// <summary>
    /// Only static members and no fields, so calls share nothing except the Config values they
    /// read.
    /// </summary>
    public class BcmTradeUtil
    {
        /// <summary>
        /// JAVA代理服务器IP
        /// </summary>
        public static string JavaProxyIP
        {
            get
            {
                string ip = Config.Get("javaproxy.ip");
                // A missing or empty setting falls back to the local machine, so an unconfigured
                // host expects the proxy to run alongside it.
                if (string.IsNullOrEmpty(ip))
                {
                    //调试用
                    ip = "127.0.0.1";
                }
                return ip;
            }
        }
        /// <summary>
        /// JAVA代理服务器端口
        /// </summary>
        public static int JavaProxyPort
        {
            get
            {
                // The default is 9300. A non-numeric or out-of-range setting makes int.Parse
                // throw, and the empty catch keeps the default, so "abc" yields 9300.
                int port = 9300;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("javaproxy.port")))
                    {
                        port = int.Parse(Config.Get("javaproxy.port"));
                    }
                }
                catch (Exception)
                {
                }
                return port;
            }
        }

        #region
        //AES-RSA混合加密处理的签名报文
        /// <summary>
        /// 签名
        /// </summary>
        /// <param name="xmlData">待签名的XML数据</param>
        /// <param name="areaId">区域ID</param>
        /// <returns></returns>
        public static string SignWhithSha1WithRsa(string xmlData,string areaId,string merCertId)
        {
            // areaId picks the per-area certificate folder. With area "A1" the path ends in
            // BCMCerts/A1/ini/BocompayMerchant.xml.
            if (string.IsNullOrEmpty(areaId))
            {
                throw new Exception("分区ID为空");
            }

            //调取交通银行证书XML文件
            string configXmlPath = Path.Combine(HttpRuntime.AppDomainAppPath, "BCMCerts",areaId,"ini", "BocompayMerchant.xml"); 
            // The path travels to the Java proxy as plain text, so backslashes are turned into
            // forward slashes. C:\app\BCMCerts becomes C:/app/BCMCerts.
            configXmlPath = configXmlPath.Replace("\\", "/");

            if (string.IsNullOrEmpty(merCertId))
            {
                throw new Exception("商户号为空");
            }

            if (string.IsNullOrEmpty(xmlData))
            {
                throw new Exception("加密数据为空");
            }

            // This stays empty unless the proxy answers with status True, so an empty result
            // covers every failure: connect, send, bad reply or rejected request.
            string sign = "";
            
            try
            {
                // IPAddress.Parse accepts only a literal address, not a host name. A bad value
                // throws here and ends in the catch below.
                IPAddress ip = IPAddress.Parse(JavaProxyIP);
                IPEndPoint ipe = new IPEndPoint(ip, JavaProxyPort);
                Socket socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ipe);

                // The payload is {"data":{"merCertId","xmlConfigPath","signData"}}. It is written
                // with Formatting.None so the JSON stays on one line after the "encrypt:" prefix.
                JObject jo = new JObject();
                JObject info = new JObject();
                info["merCertId"] = merCertId;
                info["xmlConfigPath"] = configXmlPath;
                info["signData"] = xmlData;
                jo["data"] = info;

                //cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|encrypt:{data:{signData:xxx,merCertId:xx}}
                string str = string.Format("cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|encrypt:{0}", jo.ToString(Newtonsoft.Json.Formatting.None));
                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送交通银行银行扫码支付加密请求: {0},{1}", merCertId, configXmlPath));
                byte[] buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str);
                //把数据传送给JAVA代理服务器
                socket.Send(buffer);

                // Receive gets the open socket and an 8192-byte buffer and yields the reply text.
                // The socket is closed only after that text is back.
                byte[] data = new byte[8192];
                string _rTxt = JavaProxyReply.Receive(socket, data);
                socket.Close();

                // Throwing here lands in the catch of the same method, so an empty reply is logged
                // and the method still returns an empty sign.
                if (string.IsNullOrEmpty(_rTxt))
                {
                    throw new Exception("从JAVA代理服务器获取交通银行扫码支付加密应答为空");
                }
                var json = JObject.Parse(_rTxt);
                // status is compared with true.ToString(), which is "True". A JSON boolean true
                // turns into "True" through JToken.ToString, so it passes, and so does the string
                // "True". The string "true" does not.
                if (json["status"].ToString() == true.ToString())
                {
                    // If data or data.sign is missing, indexing or ToString on null throws, and
                    // the catch turns that into an empty result.
                    sign = json["data"]["sign"].ToString();
                    Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取交通银行扫码支付加密应答: {0}", sign));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送交通银行银行扫码支付加密请求时出现错误:{0}", json["message"].ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向JAVA代理服务器发送交通银行银行扫码支付加密请求时出现错误。", ex);
            }
            return sign;
        }

        /// <summary>
        /// 验证返回数据的签名
        /// </summary>
        /// <param name="content">返回的XML数据</param>
        /// <param name="areaId">区域ID</param>
        /// <returns></returns>
        public static string Verify(string content, string areaId)
        {
            // Unlike signing, no merchant certificate id is sent. The proxy receives only the data
            // to check and the area's config path.
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception("验签数据为空");
            }

            if (string.IsNullOrEmpty(areaId))
            {
                throw new Exception("分区ID为空");
            }
            //调取交通银行证书XML文件
            string configXmlPath = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath,"BCMCerts",areaId,"ini", "BocompayMerchant.xml");
            configXmlPath = configXmlPath.Replace("\\", "/");
            Logger.GetRoot().Info("交通银行XML配置文件路径为："+ configXmlPath); 
            // The proxy's data.verifyResult is returned as text. A completed call can therefore
            // return a value saying the signature did not match, while an empty string means the
            // exchange itself failed.
            string isValid = "";

            try
            {
                IPAddress ip = IPAddress.Parse(JavaProxyIP);
                IPEndPoint ipe = new IPEndPoint(ip, JavaProxyPort);
                Socket socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ipe);

                JObject jo = new JObject();
                JObject info = new JObject();
                info["verifyData"] = content;
                info["xmlConfigPath"] = configXmlPath;
                jo["data"] = info;

                //cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|verify:{data:{verigyData:xxx,xmlConfigPath:xx}
                string str = string.Format("cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|verify:{0}", jo.ToString(Newtonsoft.Json.Formatting.None));
                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送交通银行扫码支付验签请求: {0}", str));
                byte[] buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str);
                //把数据传送给JAVA代理服务器
                socket.Send(buffer);

                byte[] data = new byte[8192];
                string _rTxt = JavaProxyReply.Receive(socket, data);
                Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取交通银行扫码支付验签应答: {0}", _rTxt));
                socket.Close();

                if (string.IsNullOrEmpty(_rTxt))
                {
                    throw new Exception("从JAVA代理服务器获取交通银行被扫支付验签的应答为空");
                }
                var json = JObject.Parse(_rTxt);
                // The same "True" comparison as in signing. It checks only that the proxy handled
                // the request, not the outcome of the check, which is carried in verifyResult.
                if (json["status"].ToString() == true.ToString())
                    isValid = json["data"]["verifyResult"].ToString();
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送交通银行扫码支付验签请求时出现错误:{0}", json["message"].ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向JAVA代理服务器发送交通银行扫码支付验签请求时出现错误。", ex);
            }
            return isValid;
        }
        
        /// <summary>
        /// 验证交通银行通知的返回数据的签名
        /// </summary>
        /// <param name="content">返回的XML数据</param>
        /// <returns></returns>
        public static string NotiftVerify(string content)
        {
            // This takes no areaId and always reads the single certificate folder
            // BCMCerts/BcmCert. Otherwise it runs the same verify exchange and returns the same
            // way.
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception("验签数据为空");
            }

            //调取交通银行证书XML文件
            string configXmlPath = System.IO.Path.Combine(HttpRuntime.AppDomainAppPath,"BCMCerts", "BcmCert","BocompayMerchant.xml");
            configXmlPath = configXmlPath.Replace("\\", "/");
            Logger.GetRoot().Info("交通银行支付通知XML配置文件路径为：" + configXmlPath);
            string isValid = "";

            try
            {
                IPAddress ip = IPAddress.Parse(JavaProxyIP);
                IPEndPoint ipe = new IPEndPoint(ip, JavaProxyPort);
                Socket socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ipe);

                JObject jo = new JObject();
                JObject info = new JObject();
                info["verifyData"] = content;
                info["xmlConfigPath"] = configXmlPath;
                jo["data"] = info;

                //cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|verify:{data:{verigyData:xxx,xmlConfigPath:xx}
                string str = string.Format("cn.tordenia.javaproxy.bcmbank.BcmBankPayProxy|verify:{0}", jo.ToString(Newtonsoft.Json.Formatting.None));
                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送交通银行支付通知验签请求: {0}", str));
                byte[] buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(str);
                //把数据传送给JAVA代理服务器
                socket.Send(buffer);

                byte[] data = new byte[8192];
                string _rTxt = JavaProxyReply.Receive(socket, data);
                Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取交通银行支付通知验签应答: {0}", _rTxt));
                socket.Close();

                if (string.IsNullOrEmpty(_rTxt))
                {
                    throw new Exception("从JAVA代理服务器获取交通银行支付通知验签的应答为空");
                }
                var json = JObject.Parse(_rTxt);
                // The status check and the reading of verifyResult match Verify exactly. Only the
                // log texts and the config path differ.
                if (json["status"].ToString() == true.ToString())
                    isValid = json["data"]["verifyResult"].ToString();
                else
                {
                    Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送交通银行支付通知验签请求时出现错误:{0}", json["message"].ToString()));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向JAVA代理服务器发送交通银行支付通知验签请求时出现错误。", ex);
            }
            return isValid;
        }

        /// <summary>
        /// 构建请求
        /// </summary>
        /// <param name="url">交行URL</param>
        /// <param name="postData">RSA签名数据</param>
        /// <param name="strMethod">get/post</param>
        /// <param name="strButtonValue">按钮文字</param>
        public static string BuildRequest(string url,string postData, string strMethod, string strButtonValue = "交通银行跳转支付")
        {
            //构造表单
            StringBuilder sbHtml = new StringBuilder();
            sbHtml.Append("<form id='alipaysubmit' name='alipaysubmit' action='" + url + "_input_charset=utf-8' method='" + strMethod.ToLower().Trim() + "'>");
            sbHtml.Append("<input type='hidden' name='RSASignData' value='" + postData + "'/>");
            sbHtml.Append("<input type='submit' value='" + strButtonValue + "' style='display:none;'></form>");
            // A browser that renders the returned HTML posts RSASignData to the url with no user
            // action, because the submit button is hidden and the script submits at once.
            sbHtml.Append("<script>document.forms['alipaysubmit'].submit();</script>");

            return sbHtml.ToString();
        }
        #endregion

        #region
        //XML报文签名
        /// <summary>
        /// 向交通银行下单
        /// </summary>
        /// <param name="url">交行URL</param>
        /// <param name="postData">RSA签名+无需签名数据</param>
        /// <returns></returns>
        public static string BuildRequest(string url,string postData)
        {
            // The body is postData encoded as UTF-8 and sent as is, so any URL-encoding of form
            // values must be done by the caller.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("utf-8");
            //把上行HTTP请求body部分的内容全部编码到barr字节数组中
            byte[] barr = encoding.GetBytes(postData);
            string result = "";
            try
            {
                //声明一个HttpWebRequest请求
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                //要发送到服务器主机的请求类型
                myHttpWebRequest.Method = "post";

                //Webrequest.contenttype属性
                myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";

                //从Webrequest.contentlength属性获取或设置请求的Content-length HTTP标头值
                myHttpWebRequest.ContentLength = barr.Length;

                // The bytes written must match the ContentLength set above, which counts encoded
                // bytes, not characters. One Chinese character counts as 3 UTF-8 bytes.
                Stream outstream = myHttpWebRequest.GetRequestStream();
                outstream.Write(barr, 0, barr.Length);
                outstream.Close();

                HttpWebResponse response = (HttpWebResponse)myHttpWebRequest.GetResponse();
                Stream Resivestream = response.GetResponseStream();
                StreamReader sr = new StreamReader(Resivestream,encoding);

                //声明一个临时字符串，用来给字符串赋值
                string lineTemp = "";
                StringBuilder stringBuilder = new StringBuilder();
                // ReadLine drops line breaks and the lines are joined with nothing between them,
                // so a reply of "a\nb" comes back as "ab".
                while ((lineTemp = sr.ReadLine()) != null)
                {
                    //从指定的文本文件读一行字符串，并将该行作为字符串返回，如果下行位空则返回null
                    stringBuilder.Append(lineTemp);
                }
                Resivestream.Close();
                result = stringBuilder.ToString();
            }
            catch (Exception ex)
            {
                // Failures are returned, not thrown, as the exception message prefixed with "报错：".
                // A caller must check for that prefix to tell an error from a bank reply.
                result = "报错：" + ex.Message;
            }

            return result;
        }
        #endregion
    }
}
