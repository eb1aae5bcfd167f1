/*
 * A data contract that maps the serialized names bid_no and accessToken onto the string properties
 * BidNo and Token.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Norvolia
{
    [DataContract]
    public class NorvoliaAccessToken
    {
        [DataMember(Name = "bid_no")]
        public string BidNo
        {
            get;
            set;
        }

        [DataMember(Name = "accessToken")]
        public string Token
        {
            get;
            set;
        }
    }

}
