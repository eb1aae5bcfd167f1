using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Post
{
    /// <summary>
    /// Data-access contract for posts. Lookups return null when nothing matches.
    /// </summary>
    public partial interface PostDao
    {
    }
}
