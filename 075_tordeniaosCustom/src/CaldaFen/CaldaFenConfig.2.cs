using System;
using tordenia.os.Util;
namespace tordenia.os.Custom.CaldaFen
{
    /// <summary>
    /// The getters return "" when a key is missing and never throw.
    /// </summary>
    public partial class CaldaFenConfig
    {
    }
}
