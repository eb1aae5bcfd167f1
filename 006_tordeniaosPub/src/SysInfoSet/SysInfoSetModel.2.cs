#region using...
using System.Web;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Pub.Operator;
#endregion

namespace tordenia.os.Pub.SysInfoSet
{
    /// <summary>
    /// Setting item keyed by SysType and ItemName. The class has no DataContract attribute, so
    /// DataMember markings here apply only if the base type is a data contract.
    /// </summary>
    public partial class SysInfoSetModel : ResultData
    {

        
    }
}
