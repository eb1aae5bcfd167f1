/*
 * Partial classes holding Telaidian response data: an access token with a task id, a general
 * response carrying status, update time and token, and a car-record push result carrying status
 * and update time.
 */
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
    public partial class TelaidianAccessToken
    {
        [DataMember]
        public string accessToken { get; set; }

        [DataMember]
        public string tokenTaskId { get; set; }
    }
    public partial class TelaidianResponse
    {
        /// <summary>
        /// status and updateTime are nullable, so a field absent from the response stays null
        /// rather than 0.
        /// </summary>
        [DataMember]
        public int? status { get; set; }
        [DataMember]
        public int? updateTime { get; set; }
        [DataMember]
        public string accessToken { get; set; }

    }
    public partial class TelaidianCarRecordPushResult
    {
        /// <summary>
        /// Same nullable status and updateTime pair as TelaidianResponse, without a token.
        /// </summary>
        [DataMember]
        public int? status { get; set; }
        [DataMember]
        public int? updateTime { get; set; }
    }
}
