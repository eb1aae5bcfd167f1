using tordenia.os.Util;
using System.Data.SqlClient;
using System.ServiceModel;

namespace tordenia.os.Park.DiscountBind
{
    /// <summary>
    /// WCF contract that exposes saving discount bindings.
    /// </summary>
    [ServiceContract]
    public interface DiscountBindService
    {
        /// <summary>
        /// Returns whether the save succeeded.
        /// </summary>
        [OperationContract]
        bool Save(DiscountBindModel model);
    }
}
