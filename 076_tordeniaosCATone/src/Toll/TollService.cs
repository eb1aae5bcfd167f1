/*
 * Declares a WCF contract with two ResResult operations, registering GetTollInfoResult and
 * GetTollListResult as known types so serialization can handle them.
 */
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.WSModel;
namespace tordenia.os.CATone.Toll
{
    [ServiceContract]
    [ServiceKnownType(typeof(GetTollInfoResult))]
    [ServiceKnownType(typeof(GetTollListResult))]
    public partial interface TollService
    {
        /// <summary>
        /// Takes the same park, user and order arguments as GetTollList, plus a barcode.
        /// </summary>
        [OperationContract]
        ResResult GetTollInfo(int parkId, string userID, string orderNo, string barcode);
        [OperationContract]
        ResResult GetTollList(int parkId, string userID, string orderNo);
    }
}
