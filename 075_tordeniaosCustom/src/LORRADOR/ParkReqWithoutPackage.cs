/*
 * XML shape of a park request under an OSCP root: a TOKEN attribute plus an OTDATA child holding
 * the park data, with version and serial handed to the base constructor.
 */
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    [XmlRoot("OSCP")]
    public class ParkReqWithoutPackage : LORRADORBaseWithoutPackage
    {
        private string _token;
        /// <summary> Xml中表示Token的属性的值 </summary>
        [XmlAttribute("TOKEN")]
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        private ParkDataReq _parkDataReq;
        /// <summary> Xml中表示业务数据的属性的值 </summary>
        [XmlElement("OTDATA")]
        public ParkDataReq ParkDataReq
        {
            get { return _parkDataReq; }
            set { _parkDataReq = value; }
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances while deserializing.
        /// </summary>
        public ParkReqWithoutPackage()
        {
        }

        public ParkReqWithoutPackage(string ver, string osn, string token)
            : base(ver, osn)
        {
            this.Token = token;
        }
    }
}
