// Requests and replies of the hotel platform's open API, written from their callers here (PrivoroThirdBusiness, PrivoroUtil.Sign, PrivoroSessionManager)
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Third.Privoro
{
    /// <summary>
    /// A signed request: appkey, hotelid, loc and ts lead the signature, the leaves of params follow (PrivoroUtil.Sign).
    /// </summary>
    [Serializable]
    [DataContract]
    public class PrivoroRequest
    {
        /// <summary>
        /// Fills the members every request shares; Sign stays null until the caller sets it.
        /// </summary>
        public PrivoroRequest(string appkey, string hotelId)
        {
            AppKey = appkey;
            HotelId = hotelId;
            // The locale is fixed to zh_CN for every new request; the setter can overwrite it.
            Loc = "zh_CN";
            // Milliseconds since the Unix epoch in UTC, as a decimal string: a moment 1.5 seconds
            // after the epoch gives "1500", and the cast to long drops any fractional millisecond.
            Ts = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
            // Starts empty; subclasses add their own entries, which serialize under "params".
            Params = new Dictionary<string, string>();
        }

        [DataMember(Name = "appkey")]
        public string AppKey { get; set; }

        [DataMember(Name = "hotelid")]
        public string HotelId { get; set; }

        [DataMember(Name = "loc")]
        public string Loc { get; set; }

        [DataMember(Name = "ts")]
        public string Ts { get; set; }

        [DataMember(Name = "sign")]
        public string Sign { get; set; }

        [DataMember(Name = "params")]
        public Dictionary<string, string> Params { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PrivoroLoginRequest : PrivoroRequest
    {
        public PrivoroLoginRequest(string appkey, string secret, string hotelId) : base(appkey, hotelId)
        {
            // The secret is a top-level member, not a Params entry.
            Secret = secret;
        }

        [DataMember(Name = "secret")]
        public string Secret { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PrivoroLogoutRequest : PrivoroRequest
    {
        public PrivoroLogoutRequest(string appkey, string session, string hotelId) : base(appkey, hotelId)
        {
            // The session token goes into Params rather than into a top-level member.
            Params["session"] = session;
        }
    }

    [Serializable]
    [DataContract]
    public class PrivoroOrderQueryRequest : PrivoroRequest
    {
        public PrivoroOrderQueryRequest(string appkey, string session, string aHotelId, string bHotelId, string mobile) : base(appkey, aHotelId)
        {
            Params["session"] = session;
            Params["hotelid"] = bHotelId;
            Params["mobile"] = mobile;
        }
    }

    [Serializable]
    [DataContract]
    public class PrivoroResponse
    {
        /// <summary>
        /// Leaves Success false until a deserializer or caller sets it.
        /// </summary>
        public PrivoroResponse()
        {
        }

        public PrivoroResponse(bool success)
        {
            Success = success;
        }

        [DataMember(Name = "success")]
        public bool Success { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PrivoroLoginResponse : PrivoroResponse
    {
        [DataMember(Name = "session")]
        public string Session { get; set; }

        /// <summary>seconds the session stays valid</summary>
        [DataMember(Name = "expires_in")]
        public int ExpiresIn { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PrivoroLogoutResponse : PrivoroResponse
    {
    }
}
