/*
 * Holds an access token returned in a PosB2CResponse. The token and its lifetime in seconds map to
 * the accessToken and expiresIn members. RefreshTime has no DataMember, so it stays out of the
 * data contract and is only ever set by code.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosB2C
{
    [DataContract]
    public class PosB2CAccessToken : PosB2CResponse
    {
        //访问令牌
        private string _token;
        //失效时间，单位：秒
        private int _expiresIn;
        //上次刷新token时间
        private DateTime _refreshTime;

        [DataMember(Name = "accessToken")]
        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }
        [DataMember(Name = "expiresIn")]
        public int ExpiresIn
        {
            get { return _expiresIn; }
            set { _expiresIn = value; }
        }
        public DateTime RefreshTime
        {
            get { return _refreshTime; }
            set { _refreshTime = value; }
        }
    }
}
