/*
 * Adds two string fields, REM1 and REM2, to the base request body, named the same way for XML and
 * data-contract serialization.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace tordenia.UmsService.Ccb
{
    [Serializable]
    [DataContract]
    public class CcbOutreachConnectRequestBody : CcbOutreachRequestBody
    {
        [XmlElement("REM1")]
        [DataMember(Name = "REM1")]
        public string Rem1 { get; set; }

        [XmlElement("REM2")]
        [DataMember(Name = "REM2")]
        public string Rem2 { get; set; }
    }
}
