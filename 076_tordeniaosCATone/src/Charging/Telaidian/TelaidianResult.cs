using tordenia.os.Common;
using tordenia.os.WSProxy;
using log4net;
using log4net.Core;
using log4net.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Timers;
using System.Web;

namespace tordenia.os.CATone.Charging.Telaidian
{
    /// <summary>
    /// Token returned by GetToken; tokenTaskId travels with the access token.
    /// </summary>
    [DataContract]
    public class TelaidianAccessToken
    {
        [DataMember]
        public string accessToken { get; set; }

        [DataMember]
        public string tokenTaskId { get; set; }
    }

    /// <summary>
    /// Reply to a pushed charging order; status and updateTime are nullable and may be absent from
    /// the reply.
    /// </summary>
    [DataContract]
    public class TelaidianResponse
    {
        [DataMember]
        public int? status { get; set; }
        [DataMember]
        public int? updateTime { get; set; }
        [DataMember]
        public string accessToken { get; set; }

    }

    /// <summary>
    /// Reply to a pushed exit record; both fields are nullable and may be absent.
    /// </summary>
    [DataContract]
    public class TelaidianCarRecordPushResult
    {
        [DataMember]
        public int? status { get; set; }
        [DataMember]
        public int? updateTime { get; set; }
    }
}
