using System;
using tordenia.os.Park;
using tordenia.os.Util;
using Config = tordenia.os.Util.Config;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// Each property calls Config.Get on every read, so no values are held in this class.
    /// </summary>
    public partial class ObsadexConfig
    {
    }
}
