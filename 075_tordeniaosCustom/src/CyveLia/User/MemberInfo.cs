using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.User
{
    /// <summary>
    /// 会员信息
    /// The contract member names are the lowercase JSON keys the platform exchanges, not the
    /// property names.
    /// </summary>
    [DataContract]
    public class MemberInfo
    {
        /// <summary>
        /// These are sent as "memberId" and "mobile". Both stay null until set and are serialized
        /// as null.
        /// </summary>
        private string memberId;
        private string mobile;

        /// <summary>
        /// 会员ID
        /// </summary>
        [DataMember(Name = "memberId")]
        public string MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        [DataMember(Name = "mobile")]
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
    }
}
