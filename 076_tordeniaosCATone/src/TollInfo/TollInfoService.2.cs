using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;


using tordenia.os.Util;
using tordenia.os.Common;

using tordenia.os.CATone.Commons;
using tordenia.os.CATone.Common;
using tordenia.os.CommunicatorV2;
using tordenia.os.CommunicatorV2.ATSIM;
using tordenia.os.CommunicatorV2.ATSIM.Cmd;
using tordenia.os.CommunicatorV2.ATSIM.Msg;
using tordenia.os.CommunicatorV2.ATSIM.Acknowlege;
using tordenia.os.WSProxy;
using tordenia.os.WSModel;

namespace tordenia.os.CATone.TollInfo
{
    /// <summary>
    /// WCF facade over TollInfoDao. Each DAO return value comes back wrapped in ResResult.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(TollInfoModel))]
    public interface TollInfoService
    {
        /// <summary>
        /// The userId scopes the list, mirroring TollInfoDao.GetTollInfoList.
        /// </summary>
        [OperationContract]
        ResResult GetTollInfoList(int userId);

        /// <summary>
        /// The new key, a long in the DAO, is returned inside ResResult.
        /// </summary>
        [OperationContract]
        ResResult AddTollInfo(TollInfoModel tollInfo);

        /// <summary>
        /// Deletes by message id alone, with no user check in the signature.
        /// </summary>
        [OperationContract]
        ResResult DelTollInfo(int nMsgId);

        /// <summary>
        /// The model must carry the identifying key of the row to change.
        /// </summary>
        [OperationContract]
        ResResult ModifyTollInfo(TollInfoModel tollInfo);

        /// <summary>
        /// A remote operation with no parameters.
        /// </summary>
        [OperationContract]
        ResResult CreateTollInfo();
        /// <summary>
        /// Both ids must match, the same as in the DAO.
        /// </summary>
        [OperationContract]
        ResResult GetTollInfo(int autoId, int userId);
    }
}
