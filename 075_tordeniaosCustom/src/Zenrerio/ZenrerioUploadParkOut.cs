/*
 * Wraps an UploadCarOutDataModel under the JSON key "data" in a ZenrerioRequest.
 */
using RestSharp;
using RestSharp.Deserializers;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioUploadParkOut : ZenrerioRequest
    {
        [DataMember(Name = "data")]
        public UploadCarOutDataModel Data;
    }

}
