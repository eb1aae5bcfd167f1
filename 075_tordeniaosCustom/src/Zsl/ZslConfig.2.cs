using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.Zsl
{
    /// <summary>
    /// Each getter reads configuration on every access and substitutes a default for null or empty.
    /// </summary>
    public partial class ZslConfig
    {
    }
}
