// Written for the build: the platform record WxPlatformService/WxPlatformDao name, standing nowhere on the server side;
// its members are the ones the WeChat event handler (102) sets, as the client's copy (074) holds them.
using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 第三方平台参数信息: the platform's appId with its last component verify ticket
    /// </summary>
    [DataContract]
    public class WxPlatformInfoModel : ResultData
    {
        [DataMember]
        public string AppId { get; set; }

        [DataMember]
        public string VerifyTicket { get; set; }

        [DataMember]
        public DateTime VerifyTickeTime { get; set; }

        [DataMember]
        public long VerifyTicketTimestamp { get; set; }
    }
}
