/*
 * Query condition model that reuses every SysTypeBase field and adds none of its own.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Pub.SysType
{
    [DataContract]
    public class SysTypeConditionModel : SysTypeBase
    {

    }
}
