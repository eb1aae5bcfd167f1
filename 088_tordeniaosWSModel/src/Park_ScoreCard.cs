using System;

namespace tordenia.os.WSModel
{
    using System.Runtime.Serialization;
    using tordenia.os.Util;
    /// <summary>
    /// 积分卡 (server side of the contract the client copy in tordenia.CATone.WSModel reads)
    /// </summary>
    [DataContract]
    [Serializable]
    public class Park_ScoreCard : ResultData
    {
        [DataMember] public string Alipay { get; set; }
        [DataMember] public int AutoId { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public string ScoreCardID { get; set; }
        [DataMember] public int ScorecardType { get; set; }
        [DataMember] public string ScorecardTypeDesc { get; set; }
        [DataMember] public string ScorecardTypeInfo { get; set; }
    }
}
