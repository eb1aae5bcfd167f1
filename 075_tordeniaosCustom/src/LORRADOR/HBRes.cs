/*
 * Builds the server's heartbeat reply as XML: an OSCP root with Ver, Osn and TOKEN attributes, and
 * an HB element carrying the reply time. The overrides mark it as a server-side response rather
 * than a request, and give it the fixed name HB, which also serves as its package key. The package
 * is only ever produced through ToXml. It has no byte body of its own: SetBody rejects input and
 * PackBody yields null.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 心跳回执
    /// </summary>
    [XmlRoot("OSCP")]
    [Serializable]
    public class HBRes : ServerResPackage
    {
        /// <summary>
        /// 协议版本
        /// </summary>
        [XmlAttribute("Ver")]
        public string Ver { get; set; }

        /// <summary>
        /// 长连接的标志
        /// </summary>
        [XmlAttribute("Osn")]
        public string Osn { get; set; }

        [XmlAttribute("TOKEN")]
        public string Token { get; set; }

        //回复时间
        [XmlElement("HB")]
        public DateTime ResponseTime { get; set; }



        /// <summary>
        /// 返回当前数据包是否属于请求包
        /// </summary>
        /// <returns></returns>
        public override bool IsRequest { get { return false; } }

        /// <summary>
        /// 返回当前数据包是否是来自车场端的包
        /// </summary>
        /// <returns></returns>
        public override bool FromClient { get { return false; } }

        /// <summary>
        /// PackageKeyValue returns this same name, so any lookup by key for heartbeat replies
        /// depends on this exact string.
        /// </summary>
        public override string GetPackageName() { return "HB"; }

        public override string ToXml()
        {
            string xml = ObjectFactory.XmlSerialize(this);
            return xml;
        }

        /// <summary>
        /// 设置包体
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            // Setting a body from incoming bytes is not supported; any call throws
            // NotSupportedException.
            throw new NotSupportedException();
        }

        protected override byte[] PackBody()
        {
            // No byte body is built here; the serialized form comes from ToXml instead.
            return null;
        }

        /// <summary>
        /// 获取当前数据包的键值
        /// </summary>
        public override string PackageKeyValue { get { return GetPackageName(); } }
    }
}
