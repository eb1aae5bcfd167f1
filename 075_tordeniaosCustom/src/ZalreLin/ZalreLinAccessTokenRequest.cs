/*
 * Builds the JSON request body for fetching an access token, with the member names set by its
 * DataMember attributes. Creating an instance fills in everything except Token, which stays null
 * until the caller sets it.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Timers;

namespace tordenia.os.Custom.ZalreLin
{
    [DataContract]
    public class ZalreLinAccessTokenRequest
    {
        private string uniqueKey;

        private string clientTime;

        private string userNo;

        private string token;

        [DataMember(Name = "UniqueKey")]
        public string UniqueKey
        {
            get => uniqueKey;
            set => uniqueKey = value;
        }

        [DataMember(Name = "ClientTime")]
        public string ClientTime
        {
            get => clientTime;
            set => clientTime = value;
        }

        [DataMember(Name = "UserNo")]
        public string UserNo
        {
            get => userNo;
            set => userNo = value;
        }

        [DataMember(Name = "Token")]
        public string Token
        {
            get => token;
            set => token = value;
        }

        public ZalreLinAccessTokenRequest()
        {
            // A fixed text literal that is sent unchanged with every token request.
            UniqueKey = "获取令牌";
            // Uses the local clock with millisecond precision, producing 23 characters. The value
            // is captured once in the constructor, so a reused instance keeps its first timestamp.
            ClientTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            // Read from ZalreLinConfig when the instance is created, so a later configuration
            // change reaches only new instances.
            UserNo = ZalreLinConfig.UserNo;
        }
    }
}
