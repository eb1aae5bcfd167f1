/*
 * Heartbeat request packet for the LORRADOR protocol, serialized under an OSCP XML root, with the
 * token as an attribute and the request time in an HB element. Pack copies the version, Osn, time
 * and token into a HBReqWithoutPackage, serializes that to XML, encodes it as UTF-8 and passes the
 * bytes to the base class's FormatDataPackage. ToXml serializes this whole object instead.
 */
using tordenia.os.Util;
using System;
using System.Text;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    [Serializable]
    [XmlRoot("OSCP")]
    public class HBReq : LORRADORBase
    {
        /// <summary>
        /// Parameterless constructor for XmlSerializer; RequestTime keeps its default value here.
        /// </summary>
        public HBReq() { }

        public HBReq(String ver, String osn) : base(ver, osn)
        {
            // The time is the local time when the packet object is created, not when Pack runs.
            this.RequestTime = System.DateTime.Now;
        }

        /// <summary>
        /// 识别码/身份验证串
        /// </summary>
        [XmlAttribute(AttributeName = "TOKEN")]
        public String Token { get; set; }

        /// <summary>
        /// 心跳请求时间
        /// </summary>
        [XmlElement(ElementName = "HB")]
        public System.DateTime RequestTime { get; set; }


        /// <summary>
        /// 是否是请求包
        /// </summary>
        public override bool IsRequest { get => true; }

        /// <summary>
        /// 请求来源是否是客户端
        /// </summary>
        public override bool FromClient { get => true; }

        /// <summary>
        /// 打包
        /// </summary>
        /// <returns></returns>
        public override byte[] Pack()
        {
            // The packet body is built from this copy, which receives these four values from this
            // object.
            HBReqWithoutPackage bodyData = new HBReqWithoutPackage();
            bodyData.Osn = this.Osn;
            bodyData.RequestTime = this.RequestTime;
            bodyData.Token = this.Token;
            bodyData.Ver = this.Ver;
            
            // The text is XML from ObjectFactory.XmlSerialize, despite the variable name.
            string requestJson = ObjectFactory.XmlSerialize(bodyData);
            var bytes = Encoding.UTF8.GetBytes(requestJson);
            return this.FormatDataPackage(bytes);
        }

        public override String ToXml()
        {
            String ret = ObjectFactory.XmlSerialize(this);
            return ret;
        }


        public override string GetPackageName()
        {
            // The name HB matches the XML element name of RequestTime and is also what
            // PackageKeyValue returns.
            return "HB";
        }
        public override string PackageKeyValue { get { return GetPackageName(); } }
    }
}
