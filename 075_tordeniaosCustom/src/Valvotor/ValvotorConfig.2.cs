using System;
using tordenia.os.Util;
using Config = tordenia.os.Util.Config;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// SUCCESS and FAIL are strings, so they match only string status values, unlike the integer
    /// codes in ObsadexConfig.
    /// </summary>
    public partial class ValvotorConfig
    {
    }
}
