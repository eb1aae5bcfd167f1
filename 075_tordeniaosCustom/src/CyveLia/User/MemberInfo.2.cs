using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.User
{
    /// <summary>
    /// The contract member names are the lowercase JSON keys the platform exchanges, not the
    /// property names.
    /// </summary>
    [DataContract]
    public class MemberInfo
    {
        [DataMember(Name = "memberId")]
        public string MemberId { get; set; }

        [DataMember(Name = "mobile")]
        public string Mobile { get; set; }
    }
}
