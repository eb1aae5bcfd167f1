using tordenia.os.Util;
using System.Data;
using System.ServiceModel;

namespace tordenia.os.Park.InOutData
{
    /// <summary>
    /// Marked as a WCF contract, but it returns an untyped DataTable of abnormal in-out records.
    /// </summary>
    [ServiceContract]
    public interface InOutAbnormalDao
    {
        /// <summary>
        /// Callers depend on the column layout of the returned table.
        /// </summary>
        [OperationContract]
        DataTable GetAbnormalRecord();
    }
}
