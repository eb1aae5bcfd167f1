/*
 * Defines data-contract types for JSON replies. The base carries Ret, and the derived type adds
 * Image.
 */
using System.Runtime.Serialization.Json;//DataContractJsonSerializer
using System.Runtime.Serialization;
using System.ServiceModel; //EndpointNotFoundException


namespace ALROREN.Monitor.TalraViaQRCode
{
    [DataContract()]
    public class ResponseBase
    {
        private string _Ret;

        /// <summary>
        /// DataMember names fix the JSON keys to "Ret" and "Image", independent of property naming.
        /// </summary>
        [DataMember(Name = "Ret")]
        public string Ret
        {
            get { return _Ret; }
            set { _Ret = value; }
        }
    }

    [DataContract()]
    public class ResponseQRCode : ResponseBase
    {
        private string _Image;

        [DataMember(Name = "Image")]
        public string Image
        {
            get { return _Image; }
            set { _Image = value; }
        }
    }
}
