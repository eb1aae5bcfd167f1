using tordenia.os.Util;
using System.Data.SqlClient;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// DAO that saves a discount binding.
    /// </summary>
    public partial interface DiscountBindDao
    {
    }
}
