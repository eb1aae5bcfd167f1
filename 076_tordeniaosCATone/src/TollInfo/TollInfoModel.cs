using System;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// Only members marked [DataMember] go over the wire, together with whatever ResultData
    /// contributes.
    /// </summary>
    [DataContract]
    public partial class TollInfoModel : tordenia.os.Util.ResultData
    {
    }
}
