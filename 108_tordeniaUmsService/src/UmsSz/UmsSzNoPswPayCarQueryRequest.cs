using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsSz
{
    /// <summary>
    /// 新科无感支付车辆查询请求包 (40801/40701/40601)
    /// </summary>
    [DataContract]
    public class UmsSzNoPswPayCarQueryRequest : UmsSzNoPswPayRequestBase
    {
        public const string TRANS_ID = "40801";

        [DataMember(Name = "CarNo")]
        [XmlElement("CarNo")]
        public string CarNo { get; set; }

        // the park the queried car is in, as the other requests of this family carry it
        [DataMember(Name = "ParkCode")]
        [XmlElement("ParkCode")]
        public string ParkCode { get; set; }

        public UmsSzNoPswPayCarQueryRequest()
        {
            TransId = TRANS_ID;
        }
    }
}
