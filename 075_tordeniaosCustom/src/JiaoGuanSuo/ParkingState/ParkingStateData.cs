using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.JiaoGuanSuo.ParkingState
{
    /// <summary>
    /// One parking-state upload (the class was missing; written after InOutData, the entry/exit twin): a head
    /// naming the park and the state data, under the root "xml".
    /// </summary>
    [XmlRoot("xml")]
    [DataContract(Name = "ParkingStateData")]
    public class ParkingStateData
    {
        [XmlElement("head")]
        [DataMember(Name = "head")]
        public Head Head { get; set; }

        [XmlElement("data")]
        [DataMember(Name = "data")]
        public Data Data { get; set; }
    }

    /// <summary>
    /// The park's code, name and total spaces, and the interface version.
    /// </summary>
    [XmlRoot("head")]
    [DataContract]
    public class Head
    {
        [XmlElement("bh")]
        [DataMember(Name = "bh")]
        public string Bh { get; set; }

        [XmlElement("mc")]
        [DataMember(Name = "mc")]
        public string Mc { get; set; }

        [XmlElement("cwzs")]
        [DataMember(Name = "cwzs")]
        public int Cwzs { get; set; }

        [XmlElement("version")]
        [DataMember(Name = "version")]
        public string Version { get; set; }
    }
}
