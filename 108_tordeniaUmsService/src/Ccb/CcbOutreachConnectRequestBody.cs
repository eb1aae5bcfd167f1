/*
 * Extends the Ccb outreach request body with two extra string fields. Both XmlSerializer and
 * DataContract serialization write them under the upper-case names REM1 and REM2.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb {
    [Serializable]
    [DataContract]
    public class CcbOutreachConnectRequestBody : CcbOutreachRequestBody {

        private string rem1;
        [XmlElement("REM1")]
        [DataMember(Name = "REM1")]
        public string Rem1 { get { return this.rem1; } set { this.rem1 = value; } }
        private string rem2;
        [XmlElement("REM2")]
        [DataMember(Name = "REM2")]
        public string Rem2 { get { return this.rem2; } set { this.rem2 = value; } }
    }

}
