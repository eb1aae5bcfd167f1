using System.Collections.Generic;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// Data access for Brirafen user info and open dates.
    /// </summary>
    public interface BrirafenDao
    {
        /// <summary>
        /// day is passed as a string, so its format is set by the implementation.
        /// </summary>
        List<BrirafenUserinfo> GetBrirafenUserinfos(string day);
        /// <summary>
        /// Takes no filter and returns every open-date row.
        /// </summary>
        List<BrirafenOpendate> GetBrirafenOpendate();
    }
}
