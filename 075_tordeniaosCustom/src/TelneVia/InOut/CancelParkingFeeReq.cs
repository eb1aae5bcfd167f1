/*
 * Defines the JSON request for cancelling a parking fee. DataContractJsonSerializer uses each
 * DataMember name as the JSON key, so renaming a C# member leaves the wire format unchanged; PayNo
 * is serialized even though it is a property.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
namespace tordenia.os.Custom.TelneVia.InOut
{
    [DataContract]
    public class CancelParkingFeeReq
    {

        [DataMember(Name = "commType")]
        public string CommType;

        [DataMember(Name = "carNo")]
        public string CarNo;

        [DataMember(Name = "companyNo")]
        public string CompanyNo;


        [DataMember(Name = "inputStr")]
        public string InputStr;

        [DataMember(Name = "payNo")]
        public string PayNo { get; set; }

        [DataMember(Name = "glideNo")]
        public string GlideNo;

        [DataMember(Name = "siteNo")]
        public string SiteNo;

    }
}
