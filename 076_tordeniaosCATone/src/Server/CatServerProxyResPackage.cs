/*
 * Defines the proxy response package with type code 32771, whose whole body is the single
 * ProxyData string. PackBody encodes ProxyData through ExternalBitConverter, and SetBody decodes
 * the entire received body back into ProxyData, so the two must stay symmetric. The Create
 * overloads take a new sequence number and the configured park ID and pass them on to a further
 * Create overload. ToXml renders the header and body fields as text for logging or inspection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 服务器代理应答协议包
    /// </summary>
    public partial class CatServerProxyResPackage : ClientResPackage
    {
        #region 属性
        /// <summary>
        /// 指令ID 
        /// </summary>
        public new const int PACKAGE_TYPE = 32771;
         #endregion

        #region 重写方法
        /// <summary>
        /// 获取协议包名称
        /// </summary>
        /// <returns>协议包名称</returns>
        public override string GetPackageName()
        {
            return "服务器代理应答";
        }

        /// <summary>
        /// 打包体方法
        /// </summary>
        /// <returns>实体数据</returns>
        protected override byte[] PackBody()
        {
            List<byte> body = new List<byte>();

            // ProxyData is the only body field and no length prefix is written, so the body length
            // is just the length of its encoded bytes.
            body.AddRange(ExternalBitConverter.GetBytes(this.ProxyData));

            return body.ToArray();
        }

        /// <summary>
        /// 设置协议体方法
        /// </summary>
        /// <param name="body">实体数据</param>
        public override void SetBody(byte[] body)
        {
            // The whole body, from offset 0 to its end, is read as ProxyData, which matches
            // PackBody writing nothing else.
            this.ProxyData = ExternalBitConverter.ToString(body, 0, body.Length);
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <returns>该类实例</returns>
        public static Package Create()
        {
            // Uses a new sequence number from PackageUtil as the version for the package being
            // created.
            return Create(PackageUtil.NewSeqNo());
        }

        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="version">协议包序列号</param>
        /// <returns>该类实例</returns>
        public static Package Create(int version)
        {
            return Create(version, Config.ParkID);
        }

        /// <summary>
        /// 协议包转XML格式文本
        /// </summary>
        /// <returns>XML格式文本</returns>
        public override string ToXml()
        {
            // The output is "name = value" lines grouped under Head: and Body: labels, not XML
            // markup, and the last line has no trailing CRLF.
            string xml = string.Empty;

            xml += string.Format("{0}: \r\n", "Head");
            xml += string.Format("{0} = {1}\r\n", "Version", this.Version);
            xml += string.Format("{0} = {1}\r\n", "Length", this.Length);
            xml += string.Format("{0} = {1}\r\n", "Status", this.Status);
            xml += string.Format("{0} = {1}\r\n", "CommandID", this.CommandID);

            xml += string.Format("{0}: \r\n", "Body");
            xml += string.Format("{0} = {1}", "ProxyData", this.ProxyData);
            
            return xml;
        }
        #endregion
    }
}
