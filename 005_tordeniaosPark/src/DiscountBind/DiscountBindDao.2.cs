using tordenia.os.Util;
using System.Data.SqlClient;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// DAO that saves a discount binding.
    /// </summary>
    public interface DiscountBindDao
    {
        /// <summary>
        /// Returns whether the save succeeded.
        /// </summary>
        bool Save(DiscountBindModel model);
    }
}
