/*
 * Connects the Baidu Maps parking integration to a local Java proxy over raw TCP. Config-backed
 * properties supply the two push addresses and their timeouts in milliseconds, each with a
 * built-in fallback. Encrypt and Decrypt build a {data, key} object and pass it to
 * RequestJavaProxy with the method name "encrypt" or "decrypt". They then read the result from
 * data.sign of the reply. Each proxy call opens its own connection to Config.JavaProxyIP and
 * JavaProxyPort, so calls share no state. Both wrappers throw on empty input or on a null proxy
 * reply, which any socket or parse error produces.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using tordenia.os.Common;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.Custom.Baidu
{
    public class BaiduMapUtil
    {
        /// <summary>
        /// 推送停车场基础信息的接收地址
        /// </summary>
        public static string PushParkingLotInfoAddress
        {
            // Config is consulted on each get, and a null or empty value falls back to the
            // built-in address.
            get
            {
                string value = Config.Get("BaiduMap.PushParkingLotInfo.address");
                if (string.IsNullOrEmpty(value))
                {
                    value = "https://parking.baidu.com/dev/offline/parking/api/park/syncparkstatic";
                }
                return value;
            }
        }

        /// <summary>
        /// 推送停车场车位状态信息的接收地址
        /// </summary>
        public static string PushParkLotStatusAddress
        {
            // Same lookup pattern as PushParkingLotInfoAddress, under its own config key and
            // default.
            get
            {
                string value = Config.Get("BaiduMap.PushParkLotStatus.address");
                if (string.IsNullOrEmpty(value))
                {
                    value = "https://parking.baidu.com/dev/offline/parking/api/park/synccarplotstatuslist";
                }
                return value;
            }
        }

        /// <summary>
        /// 推送停车场基础信息的请求超时时间
        /// </summary>
        public static int PushParkingLotInfoTimeout
        {
            // The config value is in seconds and the result is in milliseconds: "5" yields 5000,
            // while a missing, empty or non-integer value keeps 10 and yields 10000.
            get
            {
                int value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("BaiduMap.PushParkingLotInfo.timeout")))
                    {
                        value = int.Parse(Config.Get("BaiduMap.PushParkingLotInfo.timeout"));
                    }
                }
                catch
                {
                }
                return value * 1000;
            }
        }

        /// <summary>
        /// 推送停车场车位状态信息的请求超时时间
        /// </summary>
        public static int PushParkLotStatusTimeout
        {
            // Same as PushParkingLotInfoTimeout under its own key; the parse error is swallowed,
            // so a bad setting means 10 seconds.
            get
            {
                int value = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("BaiduMap.PushParkLotStatus.timeout")))
                    {
                        value = int.Parse(Config.Get("BaiduMap.PushParkLotStatus.timeout"));
                    }
                }
                catch
                {
                }
                return value * 1000;
            }
        }

        /// <summary>
        /// 对数据进行加密
        /// </summary>
        /// <returns></returns>
        public static string Encrypt(string data, string key)
        {
            // Both arguments must be non-empty, and these checks throw before any connection is
            // opened.
            if (string.IsNullOrEmpty(data))
                throw new Exception("待加密数据为空");
            
            if (string.IsNullOrEmpty(key))
                throw new Exception("密钥为空");

            // Stays empty unless the proxy reports success, so a refused request gives the caller
            // "" rather than an exception.
            string decodeData = "";
            
            var request = new JObject();
            request["data"] = data;
            request["key"] = key;
            
            var response = RequestJavaProxy(request, "encrypt", "请求数据加密");

            if (response == null)
                throw new Exception("请求数据无法加密，请检查JAVA代理服务器是否已启动");

            // Compares the status token's text with true.ToString(), which is "True", so a JSON
            // true passes; the ciphertext is then taken from data.sign.
            if (response["status"].ToString() == true.ToString())
                decodeData = response["data"]["sign"].ToString();

            return decodeData;
        }

        /// <summary>
        /// 对数据进行解密
        /// </summary>
        /// <returns></returns>
        public static string Decrypt(string decodeData, string key)
        {
            // Mirrors Encrypt: same checks and request shape, the "decrypt" method name, and the
            // plaintext also read from data.sign.
            if (string.IsNullOrEmpty(decodeData))
                throw new Exception("加密数据为空");

            if (string.IsNullOrEmpty(key))
                throw new Exception("密钥为空");

            string data = "";     
            
            var request = new JObject();
            request["data"] = decodeData;
            request["key"] = key;

            var response = RequestJavaProxy(request, "decrypt", "请求数据解密");

            if (response == null)
                throw new Exception("请求数据无法解密，请检查JAVA代理服务器是否已启动");
            
            if (response["status"].ToString() == true.ToString())
                data = response["data"]["sign"].ToString();

            return data;
        }

        /// <summary>
        /// Sends one UTF-8 message of the form "class|method:json", with the payload nested under
        /// "data". For example, Encrypt sends
        /// "...BaiduProxy|encrypt:{"data":{"data":...,"key":...}}". The reply is read in 4 KB chunks
        /// until it forms one complete JSON object or the connection closes. Any error is logged and
        /// yields null.
        /// </summary>
        private static JObject RequestJavaProxy(JObject data, string requestName, string requestDesc)
        {
            JObject response = null;
            try
            {
                // JavaProxyIP must be an address literal, not a host name, and the socket below is
                // IPv4 (InterNetwork).
                IPAddress ip = IPAddress.Parse(Config.JavaProxyIP);

                IPEndPoint ipe = new IPEndPoint(ip, Config.JavaProxyPort);

                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                socket.Connect(ipe);

                JObject jObject = new JObject();
                jObject["data"] = data; 
                string request = string.Format("cn.tordenia.javaproxy.baidu.BaiduProxy|{0}:{1}", requestName, jObject.ToString(Formatting.None));
                
                Logger.GetRoot().Info(string.Format("正在向JAVA代理服务器发送百度平台{0}的请求: {1}", requestDesc, requestName));

                byte[] requestBytes = Encoding.UTF8.GetBytes(request);
                socket.Send(requestBytes);

                // The whole accumulated buffer is re-decoded after every chunk, so a multi-byte
                // UTF-8 character split across two reads is never decoded in halves.
                byte[] buffer = new byte[4 * 1024];
                MemoryStream received = new MemoryStream();
                string result = "";
                int bytesRead;
                while ((bytesRead = socket.Receive(buffer, buffer.Length, SocketFlags.None)) > 0)
                {
                    received.Write(buffer, 0, bytesRead);
                    result = Encoding.UTF8.GetString(received.ToArray());
                    // Stopping at the first text that parses means the loop does not depend on the
                    // peer closing the connection.
                    if (IsCompleteJson(result))
                        break;
                }

                Logger.GetRoot().Info(string.Format("从JAVA代理服务器获取百度平台{0}的应答，长度: {1}", requestDesc, result.Length));
                
                socket.Close();

                // If the peer closed before a complete object arrived, or sent nothing, this Parse
                // throws and the catch leaves response null.
                response = JObject.Parse(result);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("向JAVA代理服务器发送百度平台{0}的请求时出现错误。", requestDesc), ex);
            }
            return response;
        }

        /// <summary>
        /// Uses a full parse as the completeness test; only JsonReaderException counts as
        /// incomplete, and other exceptions go to RequestJavaProxy's catch.
        /// </summary>
        private static bool IsCompleteJson(string text)
        {
            try
            {
                JObject.Parse(text);
                return true;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }
    }
}
