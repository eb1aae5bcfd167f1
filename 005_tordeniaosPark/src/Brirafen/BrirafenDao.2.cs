using System.Collections.Generic;

namespace tordenia.os.Park.Brirafen
{
    /// <summary>
    /// Data access for Brirafen user info and open dates.
    /// </summary>
    public partial interface BrirafenDao
    {
    }
}
