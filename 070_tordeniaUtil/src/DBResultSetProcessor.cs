/*
 * Contract for turning one DataRow of a result set into an object.
 */
using System.Data;

namespace tordenia.Util
{
    public interface DBResultSetProcessor
    {
        object ProcessResultSet(DataRow row);
    }
}
