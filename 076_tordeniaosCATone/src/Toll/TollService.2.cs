using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;

using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.Toll
{
    /// <summary>
    /// Toll query contract. The two ServiceKnownType entries are the result shapes that ResResult
    /// may carry back.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(GetTollInfoResult))]
    [ServiceKnownType(typeof(GetTollListResult))]
    public interface TollService
    {
        /// <summary>
        /// Narrows a single toll record by park, user, order number and barcode together.
        /// </summary>
        [OperationContract]
        ResResult GetTollInfo(int parkId, string userID, string orderNo, string barcode);

        /// <summary>
        /// Same keys as GetTollInfo without the barcode, so it can match several records and
        /// returns a list.
        /// </summary>
        [OperationContract]
        ResResult GetTollList(int parkId, string userID, string orderNo);
    }
}
