/*
 * Defines the request package that asks the server to forward a string payload to an HTTP address
 * and return the answer. Create fills the header and sets CommandID to PACKAGE_TYPE. PackBody and
 * SetBody turn the two strings into a length-prefixed body and back, so they must stay mirror
 * images of each other. On the receiving side, Response posts ProxyData to ProxyUrl and wraps the
 * JSON answer, or an error object, in a CatServerProxyResPackage with the same Version. It then
 * sends that reply through the given communicator.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Communicator.Communicate;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using Newtonsoft.Json.Linq;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 服务器代理请求
    /// </summary>
    /// 
    /// <remarks>
    /// 服务器代理请求格式如下:
    /// <pre>
    ///                             包体（Body）
    ///    ----------------------------------------------------------------------
    ///    ｜代理地址长度｜代理地址内容｜代理数据长度 ｜代理数据 ｜
    ///    ----------------------------------------------------------------------
    ///        4字节          变长        4字节            变长
    /// </pre>
    /// </remarks>
    public class CatServerProxyReqPackage : ServerReqPackage
    {
        #region 参数

        /// <summary>
        /// Create writes this value into CommandID, where it marks the package as a server proxy
        /// request.
        /// </summary>
        public const int PACKAGE_TYPE = 4099;

        /// <summary>
        /// 代理地址
        /// </summary>
        public string ProxyUrl { get; set; }

        /// <summary>
        /// 代理数据
        /// </summary>
        public string ProxyData { get; set; }

        #endregion

        #region 方法

        public override string GetPackageName()
        {
            return "服务器代理请求";
        }

        #region Package 实现

        /// <summary>
        /// 包体序列化为数组
        /// </summary>
        /// <returns>对象序列化后的数组</returns>
        protected override byte[] PackBody()
        {
            // Each string is written as a 4-byte length followed by its bytes. The length is the
            // byte count of the converted string, not its character count, and SetBody reads the
            // fields back in this same order.
            List<byte> bytes = new List<byte>();
            byte[] bytTemp = null;

            bytTemp = ExternalBitConverter.GetBytes(ProxyUrl);
            bytes.AddRange(ExternalBitConverter.GetBytes(bytTemp.Length));
            bytes.AddRange(bytTemp);

            bytTemp = ExternalBitConverter.GetBytes(ProxyData);
            bytes.AddRange(ExternalBitConverter.GetBytes(bytTemp.Length));
            bytes.AddRange(bytTemp);

            return bytes.ToArray();
        }

        /// <summary>
        /// 从字节数组中获取包体信息
        /// </summary>
        /// <param name="body">字节数据</param>
        public override void SetBody(byte[] body)
        {
            // Offsets come from the length prefixes. For example, if ProxyUrl takes 10 bytes, its
            // length sits at offset 0, its text at 4 to 13, the data length at 14 and the data
            // from 18.
            int temp = 0; //存储包体中各部分的长度信息

            int proxyUrlLength = ExternalBitConverter.ToInt32(body, 0);
            ProxyUrl = ExternalBitConverter.ToString(body, 4, proxyUrlLength);

            temp = proxyUrlLength + 4;
            int proxyDataLength = ExternalBitConverter.ToInt32(body, temp);
            ProxyData = ExternalBitConverter.ToString(body, temp + 4, proxyDataLength);
        }

        #endregion

        /// <summary>
        /// 创建一个服务器代理请求
        /// </summary>
        /// <returns></returns>
        public new static Package Create()
        {
            // Hides the base Create and returns a package with an empty URL and empty data, with a
            // fresh sequence number as its Version.
            return Create(string.Empty, string.Empty);
        }

        /// <summary>
        /// 创建一个服务器代理请求
        /// </summary>
        /// <returns></returns>
        public static Package Create(string proxyUrl, string proxyData)
        {
            // A new sequence number from PackageUtil becomes the Version, which Response later
            // copies into the reply.
            return Create(PackageUtil.NewSeqNo(), proxyUrl, proxyData);
        }

        /// <summary>
        /// 创建一个服务器代理请求
        /// </summary>
        /// <returns></returns>
        public static Package Create(int version, string proxyUrl, string proxyData)
        {
            return new CatServerProxyReqPackage
            {
                Version = version,
                Status = PackageConfig.SuccessFlag,
                CommandID = PACKAGE_TYPE,
                ProxyUrl = proxyUrl,
                ProxyData = proxyData
            };
        }

        /// <summary>
        /// Builds readable "key = value" lines for the header and body fields, joined by CRLF; the
        /// last line has no trailing line break.
        /// </summary>
        public override string ToXml()
        {
            string result = string.Empty;
            result += string.Format("{0}: \r\n", "Head");
            result += string.Format("{0} = {1}\r\n", "Version", Version);
            result += string.Format("{0} = {1}\r\n", "Length", Length);
            result += string.Format("{0} = {1}\r\n", "Status", Status);
            result += string.Format("{0} = {1}\r\n", "CommandID", CommandID);
            result += string.Format("{0}: \r\n", "Body");
            result += string.Format("{0} = {1}\r\n", "ProxyUrl", ProxyUrl);
            result += string.Format("{0} = {1}", "ProxyData", ProxyData);
            return result;
        }

        /// <summary>
        /// 执行请求任务
        /// </summary>
        /// <param name="clientCommunicator"></param>
        public override void Response(ClientCommunicator clientCommunicator)
        {
            Logger.GetRoot().Info(string.Format("正在向[{0}]发送代理请求: {1}", ProxyUrl, ProxyData));

            DefaultHttpCommunicate receiver = new DefaultHttpCommunicate(ProxyUrl);
            JObject response = null;
            // Any failure of the HTTP call is caught and turned into a JSON error with Code 500
            // and the exception message, so the client still receives a reply.
            try
            {
                response = receiver.Send(ProxyData, 3600000);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("向[{0}]发送代理请求时出现错误。", ProxyUrl), ex);
                response = new ResJsonPacket { Status = false, Code = 500, Message = ex.Message }.ToJObject();
            }
            string resData = response.ToString(Newtonsoft.Json.Formatting.None);
            // Reusing this request's Version lets the caller match the reply to its request.
            Package resPackage = CatServerProxyResPackage.Create(Version, resData);
            clientCommunicator.Send(resPackage);
            Logger.GetRoot().Info(string.Format("报文[{0}, {1}]的应答结束。",
                Version, GetPackageName()));
        }

        #endregion
    }
}
