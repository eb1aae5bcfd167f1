/*
 * Serializable data contract extending ResultData with an app id, a numeric creation time, an info
 * type and the verify ticket text.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.WxPlatform
{
    [DataContract]
    public class WXComponentVerifyTicketModel : ResultData
    {
        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public long CreateTime { get; set; }

        [DataMember]
        public string InfoType { get; set; }

        [DataMember]
        public string ComponentVerifyTicket { get; set; }
    }
}
