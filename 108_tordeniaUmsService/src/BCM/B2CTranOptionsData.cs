/*
 * Carries the IP address for a pay request, written as an IP element inside TranOptions when
 * nested in BcmRequestPayBody.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.BCM
{
    [XmlRoot("TranOptions")]
    [DataContract(Name = "B2CTranOptionsData")]
    public class B2CTranOptionsData
    {
        /// <summary>
        /// IP地址
        /// </summary>
        [XmlElement("IP")]
        [DataMember(Name = "IP")]
        public String Ip { get; set; }
    }
}
