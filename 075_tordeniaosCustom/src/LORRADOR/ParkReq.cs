/*
 * Request that sends park data as an XML document rooted at OSCP, with a TOKEN attribute and an
 * OTDATA element. Pack copies the version, serial number, token and data into a
 * ParkReqWithoutPackage, serializes that to XML, encodes it as UTF-8 and frames it with
 * FormatDataPackage. ToXml instead serializes this object itself. The package reports itself as a
 * request from the client and is keyed by the name Park.
 */
using tordenia.os.Util;
using System.Text;
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    /// <summary>
    /// 与中心同步车辆信息
    /// </summary>
    [XmlRoot("OSCP")]
    public class ParkReq : LORRADORBase
    {
        private string token;
        /// <summary>
        /// 校验口令
        /// </summary>
        [XmlAttribute("TOKEN")]
        public string Token { get => token; set => token = value; }

        private ParkDataReq parkDataReq;
        /// <summary>
        /// 数据格式
        /// </summary>
        [XmlElement("OTDATA")]
        public ParkDataReq ParkDataReq { get => parkDataReq; set => parkDataReq = value; }

        public ParkReq()
        {
        }

        public ParkReq(string ver, string osn) : base(ver, osn)
        {
        }

        public override bool IsRequest
        {
            get { return true; }
        }

        public override bool FromClient
        {
            get { return true; }
        }

        public override byte[] Pack()
        {
            // Only the four values copied here are taken from this object. Any other state on it
            // is not handed to ParkReqWithoutPackage, so it does not reach the packed bytes.
            var parkApply = new ParkReqWithoutPackage();
            parkApply.Ver = Ver;
            parkApply.Osn = Osn;
            parkApply.ParkDataReq = this.ParkDataReq;
            parkApply.Token = Token;

            var stringXml = ObjectFactory.XmlSerialize(parkApply);
            byte[] bodyBytes = Encoding.UTF8.GetBytes(stringXml);
            // Example: an XML text that encodes to 100 UTF-8 bytes leaves as 102 bytes, with 0x02
            // in front and 0x03 at the end.
            return FormatDataPackage(bodyBytes);
        }

        /// <summary>
        /// 转换为XML
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            var val = ObjectFactory.XmlSerialize(this);
            return val;
        }
        public override string GetPackageName()
        {
            return "Park";
        }

        public override string PackageKeyValue
        {
            get
            {
                // PackageKeyValue and GetPackageName both yield Park, so every ParkReq instance
                // has the same key.
                return this.GetPackageName();
            }
        }
    }
}
