/*
 * Data-contract request bodies for QR verification: the base holds the command and app ID, and the
 * verify request adds Sbbh and SsmUrl.
 */
using System.Runtime.Serialization;

namespace ALROREN.Monitor.TalraViaQRCode
{
    [DataContract]
    public class RequestBase
    {
        [DataMember(Name = "Cmd")]
        public string Cmd { get; set; }
       
        [DataMember(Name = "AppID")]
        public string AppID { get; set; }
    }

    [DataContract]
    public class RequestVerifyQRCode : RequestBase
    {
        [DataMember(Name = "Sbbh")]
        public string Sbbh { get; set; }

        [DataMember(Name = "SsmUrl")]
        public string SsmUrl { get; set; }

        /// <summary>
        /// Presets Cmd and AppID, so callers fill only Sbbh and SsmUrl.
        /// </summary>
        public RequestVerifyQRCode()
        {
            this.Cmd = "2001";
            this.AppID = "YOUR_APP_ID";
        }
    }
}
