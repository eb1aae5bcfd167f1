/*
 * Root res element of a C2B payment reply, made of a header and a body.
 */
namespace tordenia.UmsService.Boc
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [XmlRoot("res"), DataContract]
    public class BocC2BPayResponse
    {
        public BocC2BPayResponse()
        {
        }

        /// <summary>
        /// Gives a reply with only the header status set and Body left null.
        /// </summary>
        public BocC2BPayResponse(string hdlSts)
        {
            this.Head = new BocC2BResponseHead();
            this.Head.HdlSts = hdlSts;
        }

        [XmlElement("header"), DataMember(Name="header")]
        public BocC2BResponseHead Head { get; set; }

        [XmlElement("body"), DataMember(Name="body")]
        public BocC2BPayResponBody Body { get; set; }
    }
}
