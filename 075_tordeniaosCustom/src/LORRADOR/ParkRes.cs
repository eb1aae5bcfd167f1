/*
 * Describes the server-side parking-information reply as an OSCP XML root with Ver, Osn and TOKEN
 * attributes and an RT element holding the park id, GUID and result. Outgoing text comes from
 * ToXml, which passes the whole object to the XmlSerialize helper. The XmlRoot, XmlAttribute and
 * XmlElement names therefore decide the tag and attribute names in the output.
 */
using tordenia.os.Communicator.Packages;
using System;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 停车信息应答
    /// </summary>
    [XmlRoot("OSCP")]
    public class ParkRes : ServerResPackage
    {
        [XmlAttribute("Ver")]
        public string Ver { get; set; }

        [XmlAttribute("Osn")]
        public string Osn { get; set; }

        [XmlAttribute("TOKEN")]
        public string Token { get; set; }

        [XmlElement("RT")]
        public ParkDataRes ParkDataDto { get; set; }

        /// <summary>
        /// Together with FromClient, marks the package as a response rather than a request, and as
        /// one that does not come from the client.
        /// </summary>
        public override bool IsRequest => false;


        public override bool FromClient => false;

        public override string GetPackageName()
        {
            return "Park";
        }

       public override string ToXml()
        {
            string xmlStr = ObjectFactory.XmlSerialize<ParkRes>(this);
            return xmlStr;
        } 


        public override void SetBody(byte[] body)
        {
            throw new NotImplementedException();
        }

        protected override byte[] PackBody()
        {
             return null;
        }

        /// <summary>
        /// The key reuses the package name, so lookups by key and by name both resolve to "Park".
        /// </summary>
        public override string PackageKeyValue => GetPackageName();
    }

    /// <summary>
    /// Content of the RT element; each property becomes a child element named by its XmlElement
    /// attribute.
    /// </summary>
    public class ParkDataRes
    {
        [XmlElement("PARKID")]
        public string ParkId { get; set; }

        [XmlElement("GUID")]
        public string Guid { get; set; }

        [XmlElement("RESULT")]
        public string Result { get; set; }

    }
}
