using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using tordenia.os.Pub;


namespace tordenia.os.CATone.User
{
    /// <summary>
    /// Only [DataMember] properties travel over WCF. Members inherited from ResultData are carried
    /// only if that type marks them too.
    /// </summary>
    [DataContract]
    public partial class UserConfigModel : ResultData
    {
    }
}
