using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Bravovex
{
    /// <summary>
    /// The platform's login reply (the class was missing; written from its callers): its error code and message,
    /// the security token later sent as the securityToken header, and the app it was issued for (set locally).
    /// </summary>
    [DataContract]
    public class BravovexSecurityCredential : ResultData
    {
        [DataMember(Name = "errCode")]
        public int ErrCode { get; set; }

        [DataMember(Name = "errMsg")]
        public string ErrMsg { get; set; }

        [DataMember(Name = "token")]
        public string Token { get; set; }

        [DataMember(Name = "appId")]
        public string AppID { get; set; }
    }
}
