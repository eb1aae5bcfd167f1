using System.Data.Common;

namespace tordenia.os.Pub.Room
{
    /// <summary>
    /// Data-access contract for building structure nodes, including floors found by building ID and
    /// floor number.
    /// </summary>
    public partial interface UptownStructDao
    {
    }
}
