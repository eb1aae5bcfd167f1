/*
 * Supports Hangzhou Bank C2B payments with configuration lookups that have built-in defaults,
 * request serial numbers, a sorted parameter string, and signing and verification delegated over
 * TCP to a Java proxy. Signing and verification each open a socket to JavaProxyIP and
 * JavaProxyPort. Each sends a GB2312 message naming the proxy class and action followed by JSON,
 * reads the JSON reply and closes the socket. Both build certificate paths under the application
 * root in HzBankCerts/areaID/C2B, and they report proxy failure by returning an empty string
 * instead of throwing. Posting to the bank is delegated to HttpHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Web;
using System.IO;
using Newtonsoft.Json;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Net.Sockets;
using CCBSign;
using Org.BouncyCastle.Security;
using tordenia.Util;
using log4net;

namespace tordenia.UmsService.HZBank
{
    public class HZBankTradeUtil
	{
        #region 缓冲区
        /// <summary>
        /// Java支付代理
        /// </summary>
        public static string JavaProxyIP
        {
            get
            {
                // Falls back to the loopback address when the setting is missing or empty. The
                // value must be a literal IP, because it is later passed to IPAddress.Parse.
                string ip = Config.Get("javaproxy.ip");
                if (string.IsNullOrEmpty(ip))
                {
                    ip = "127.0.0.1";
                }
                return ip;
            }
        }
        /// <summary>
        /// Java支付代理端口
        /// </summary>
        public static int JavaProxyPort
        {
            get
            {
                // Defaults to 9300; a setting that is not a valid integer is swallowed here and
                // also yields 9300.
                int port = 9300;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("javaproxy.port")))
                    {
                        port=Int32.Parse(Config.Get("javaproxy.port"));
                    }
                }
                catch (Exception ex)
                {

                }
                return port;
            }
        }
        /// <summary>
        /// 杭州银行服务器地址
        /// </summary>
        public static string HZBankPrePayUrl
        {
            get
            {
                // A missing or empty setting falls back to a fixed endpoint of the bank.
                string hzBnakUrl = Config.Get("hzbank.server.url");
                if (string.IsNullOrEmpty(hzBnakUrl))
                {
                    hzBnakUrl = "https://pay.hzbank.com.cn/ifsp-payweb/SOA/txnAccept/";
                }
                return hzBnakUrl;
            }
        }
        /// <summary>
        /// 杭州银行分账到的商户名
        /// </summary>
        public static string HZBankMerName
        {
            get
            {
                // Falls back to a fixed placeholder merchant name when the setting is unset.
                string merName = Config.Get("hzbank.mername");
                if (string.IsNullOrEmpty(merName))
                {
                    merName = "示例商户";
                }
                return merName;
            }
        }
        /// <summary>
        /// 获取二维码最大请求时间
        /// </summary>
        public static int GetQrcodeTimeOut
        {
            get
            {
                // The setting is read in seconds and returned in milliseconds: "8" gives 8000,
                // while a missing or unparsable value gives 5000.
                int timeout = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("hzbank.parking.gettwoqrcode.timeout")))
                    {
                        timeout = Int32.Parse(Config.Get("hzbank.parking.gettwoqrcode.timeout"));
                    }
                }
                catch (Exception ex)
                {

                }
                return timeout * 1000;
            }
        }
        #endregion


        #region 生成杭州银行支付请求流水号
        /// <summary>
        /// 支付请求流水号
        /// </summary>
        private static int _requestSn = 0;
        /// <summary>
        /// 支付请求流水号缓冲区
        /// </summary>
        private static object _lockRequestSnOjbect = new object();
        /// <summary>
        /// 生成杭州银行支付请求单号
        /// </summary>
        /// <returns></returns>
        public static string GenerateRequestSn()
        {
            // The lock makes the check, reset and increment atomic, so concurrent callers in one
            // process never get the same counter value.
            lock (_lockRequestSnOjbect)
            {
                // The counter runs from 1 to 9999999 and then restarts at 1. It is not reset when
                // the date changes, and it starts again from 0 whenever the process restarts. For
                // example, a counter at 41 yields the date text followed by 0000042.
                if (_requestSn == 9999999)
                {
                    _requestSn = 0;
                }
                _requestSn++;
                return DateUtil.GetCurrentShortDate() + _requestSn.ToString().PadLeft(7, '0');
            }
        }
        #endregion

        /// <summary>
        /// 判断支付单号是否存在字母，如果存在字母则是沉默通支付订单
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public static bool IsExistsLetter(string orderNo)
        {
            // Any ASCII letter anywhere in the number makes this return true; a null orderNo makes
            // Regex.Matches throw.
            MatchCollection mc = Regex.Matches(orderNo, @"[a-zA-Z]");
            return mc.Count > 0;
        }

        #region 获取请求参数排序字符串
        /// <summary>
        /// 获取请求参数排序字符串
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static string GetSortedParams(object request)
        {
            // The keys follow the request type's JSON serialization, not necessarily its C#
            // property names; JObject keys are unique, so Add never sees a duplicate.
            JObject jObj = JObject.FromObject(request);
            Dictionary<string, string> dicParams = new Dictionary<string, string>();
            StringBuilder sbParams = new StringBuilder();

            foreach (var item in jObj)
            {
                // The signAture entry is skipped, so its value never appears in the result; every
                // other value, including nested objects, is turned into text.
                if (item.Key == "signAture")
                {
                }
                else
                {
                    dicParams.Add(item.Key, item.Value + "");
                }
            }

            string[] arrSort = dicParams.Keys.ToArray<string>();
            // Ordinal comparison makes the order independent of culture; the order is
            // ascending, for example "a=1&b=2".
            Array.Sort(arrSort, string.CompareOrdinal);

            foreach (var param in arrSort)
            {
                // Ordinal order puts uppercase before lowercase, so {amt:1, Zip:2} gives
                // "Zip=2&amt=1"; an object with no keys other than signAture yields an empty
                // string.
                if (sbParams.Length == 0)
                {
                    sbParams.Append(param + "=" + dicParams[param]);
                }
                else
                {
                    sbParams.Append("&" + param + "=" + dicParams[param]);
                }
            }
            return sbParams.ToString();
        }
        #endregion
        #region C#版本的签名运算
        /// <summary>
        /// 签名运算
        /// </summary>
        /// <param name="content"></param>
        /// <param name="areaID">分区ID</param>
        /// <param name="privateKeyFileName">私钥文件</param>
        /// <param name="privateKeyPsw">私钥密码</param>
        /// <returns></returns>
        public static string SignWhithSha1WithRsa(string content, string areaID, string privateKeyFileName, string privateKeyPsw)
        {
            #region 非空验证
            // All arguments are checked before any socket work, so an empty argument throws, while
            // proxy and parse failures below are only logged.
            string privateKeyFile = "";
            if (string.IsNullOrEmpty(areaID))
            {
                throw new Exception("分区ID为空");
            }
            if (string.IsNullOrEmpty(privateKeyFileName))
            {
                throw new Exception("私钥文件名称为空");
            }
            // The key path is built from the web application's root through HttpRuntime; the path
            // is sent to the proxy, not the key contents.
            privateKeyFile = Path.Combine(HttpRuntime.AppDomainAppPath, "HzBankCerts", areaID, "C2B", privateKeyFileName);
            if (string.IsNullOrEmpty(privateKeyPsw))
            {
                throw new Exception("私钥文件密码为空");
            }
            if (string.IsNullOrEmpty(areaID))
            {
                throw new Exception("分区ID为空");
            }
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception("加密数据为空");
            }
            #endregion
            string sign = "";
            try
            {

                //首先获取一个具有端点的ip对象
                IPAddress ip = IPAddress.Parse(JavaProxyIP);
                //端点，用ip地址和端口号
                IPEndPoint endPoint = new IPEndPoint(ip, JavaProxyPort);
                //实例化一个socket对象，ip4寻址协议，流式传输，TCP协议                   
                Socket sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                sendSocket.Connect(endPoint);//连接

                JObject dataObj = new JObject();
                JObject dataObjChildren = new JObject();
                dataObjChildren["pfxpwd"] = privateKeyPsw;
                dataObjChildren["pfxPath"] = privateKeyFile;
                dataObjChildren["data"] = content;

                dataObj["data"] = dataObjChildren;

                // The message is the proxy class name, a pipe, the action encrypt, a colon, and
                // compact JSON carrying the password, key path and data.
                string reqStr = string.Format("cn.tordenia.javaproxy.hzbank.HzBankPayProxy|encrypt:{0}", dataObj.ToString(Formatting.None));
                // A deep copy is masked for logging, so the password is logged as asterisks while
                // the object that was sent stays unchanged.
                JObject logObj = (JObject)dataObj.DeepClone();
                logObj["data"]["pfxpwd"] = "******";
                Logger.GetRoot().Info("正在向JAVA代理服务器发送杭州银行主扫支付加密请求: " + string.Format("cn.tordenia.javaproxy.hzbank.HzBankPayProxy|encrypt:{0}", logObj.ToString(Formatting.None)));
                string info;
                // The request is encoded as GB2312, so Chinese text in it only survives if the
                // proxy decodes it with the same charset.
                byte[] arrClientSendMsg = Encoding.GetEncoding("GB2312").GetBytes(reqStr);//发送的数据
                sendSocket.Send(arrClientSendMsg);

                byte[] arrClientRecvMsgBuffer = new byte[8192];//接收返回话的数据
                // The reply is gathered until it forms a whole JSON object.
                info = JavaProxyReply.Receive(sendSocket, arrClientRecvMsgBuffer);
                Logger.GetRoot().Info("从JAVA代理服务器获取杭州银行主扫支付加密应答: " + info);

                sendSocket.Close();
                JObject infoObj = JObject.Parse(info);

                // A JSON boolean true renders as "True", which matches true.ToString(); any other
                // status leaves sign empty.
                if (infoObj["status"] + "" == true.ToString())//status值为true，表示运行成功
                {
                    sign = infoObj["data"]["sign"] + "";
                }
                else
                {
                    Logger.GetRoot().Error("向JAVA代理服务器发送杭州银行主扫（C2B）支付加密请求时出现错误:" + infoObj["message"]);
                }
            }
            catch (Exception ex)
            {
                // Connection, encoding and parse errors all end here, so callers must treat an
                // empty return value as a failed signature.
                Logger.GetRoot().Error("向JAVA代理服务器发送杭州银行主扫（C2B）支付加密请求时出现错误。", ex);
            }
            return sign;
        }
        #endregion

        #region 验证签名是否一致
        /// <summary>
        /// 验签
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        /// <param name="sign">对方的签名</param>
        /// <returns></returns>
        public static bool ValidateRsaSign(string key, string data, string sign)
        {
            // Verification is done locally with RSASig from CCBSign rather than through the Java
            // proxy. The public key is set first, and then the signature is checked against data.
            RSASig reRsa = new RSASig();
            reRsa.setPublicKey(key);
            bool isValid = reRsa.verifySigature(sign, data);
            return isValid;
        }
        #endregion
        #region 验签
        /// <summary>
        /// 验签
        /// </summary>
        /// <param name="content">待验签数据</param>
        /// <param name="areaID">分区ID</param>
        /// <param name="publicKeyFileName">公钥文件(银行公钥)</param>
        /// <param name="cerId">证书头的第12位"0001"或"0200"或"0201"或"0203"</param>
        /// <returns></returns>
        public static string Verify(string content, string areaID, string publicKeyFileName, string cerId)
        {
            #region 非空验证
            // The order of these checks decides which message is thrown when several arguments are
            // empty; content is checked first here.
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception("验签数据为空");
            }
            if (string.IsNullOrEmpty(cerId))
            {
                throw new Exception("证书ID为空");
            }
            if (string.IsNullOrEmpty(areaID))
            {
                throw new Exception("分区ID为空");
            }
            if (string.IsNullOrEmpty(publicKeyFileName))
            {
                throw new Exception("公钥文件名称为空");
            }
            #endregion
            // crlDir is the per-area C2B folder itself, and certPath is the named file inside that
            // folder.
            string crlDir = Path.Combine(HttpRuntime.AppDomainAppPath, "HzBankCerts", areaID, "C2B");
            string certPath = Path.Combine(HttpRuntime.AppDomainAppPath, "HzBankCerts", areaID, "C2B", publicKeyFileName);

            string verifyResult = "";
            try
            {
                //首先获取一个具有端点的ip对象
                IPAddress ip = IPAddress.Parse(JavaProxyIP);
                //端点，用ip地址和端口号
                IPEndPoint endPoint = new IPEndPoint(ip, JavaProxyPort);
                //实例化一个socket对象，ip4寻址协议，流式传输，TCP协议                   
                Socket sendSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                sendSocket.Connect(endPoint);//连接

                JObject objPram = new JObject(), dataObj = new JObject();
                dataObj["crlDir"] = crlDir;
                dataObj["certPath"] = certPath;
                dataObj["signBankID"] = cerId;
                dataObj["data"] = content;
                objPram["data"] = dataObj;

                // Uses the same framing as the signing request but with the action verify; the
                // message carries no password, so it is logged unmasked.
                string sendMsg = string.Format("cn.tordenia.javaproxy.hzbank.HzBankPayProxy|verify:{0}", objPram.ToString(Formatting.None));
                Logger.GetRoot().Info("正在向JAVA代理服务器发送杭州银行主扫支付验签请求: " + sendMsg);
                string info;
                byte[] arrClientSendMsg = Encoding.GetEncoding("GB2312").GetBytes(sendMsg);//发送的数据
                sendSocket.Send(arrClientSendMsg);

                byte[] arrClientRecvMsgBuffer = new byte[8192];//接收返回话的数据
                info = JavaProxyReply.Receive(sendSocket, arrClientRecvMsgBuffer);
                Logger.GetRoot().Info("从JAVA代理服务器获取杭州银行主扫支付验签应答: " + info);

                sendSocket.Close();
                JObject infoObj = JObject.Parse(info);

                // On success the method returns the text "True"; on a false status or any
                // exception it returns an empty string, so callers compare against that text.
                if (infoObj["status"] + "" == true.ToString())//status值为true，表示运行成功
                {
                    verifyResult = infoObj["status"] + "";
                }
                else
                {
                    Logger.GetRoot().Error("向JAVA代理服务器发送杭州银行主扫支付验签请求时出现错误:" + infoObj["message"]);
                }

            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("向JAVA代理服务器发送杭州银行主扫支付验签请求时出现错误。", ex);
            }
            return verifyResult;
        }
        #endregion

        #region 发送POST请求
        /// <summary>
        /// 发送POST请求
        /// </summary>
        public static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
        {
            // Sends postData as a form-urlencoded body with the given timeout, which defaults to
            // 10000, and passes null for HttpHelper's remaining options.
            return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, null, null, null, "application/x-www-form-urlencoded", null);
        }
        #endregion
    }
}
