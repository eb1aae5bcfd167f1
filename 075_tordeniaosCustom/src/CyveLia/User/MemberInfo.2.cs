using System.Runtime.Serialization;

namespace tordenia.os.Custom.CyveLia.User
{
    /// <summary>
    /// The contract member names are the lowercase JSON keys the platform exchanges, not the
    /// property names.
    /// </summary>
    public partial class MemberInfo
    {
    }
}
