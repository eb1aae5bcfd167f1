/*
 * Wraps one real-time berth data object so that XML serialization writes it as an RTPARK element.
 */
using System.Xml.Serialization;

namespace tordenia.os.Custom.LORRADOR
{
    public class ParkDataReq
    {
        /// <summary>
        /// 实时泊位数据
        /// </summary>
        private ParkData parkData;

        /// <summary>
        /// 实时泊位数据
        /// </summary>
        [XmlElement("RTPARK")]
        public ParkData ParkData { get => parkData; set => parkData = value; }
    }
}
