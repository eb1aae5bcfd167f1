using System.ServiceModel;

namespace tordenia.os.Park.ParkBlackList
{
    /// <summary>
    /// Neither member below has OperationContract, so neither is reachable over WCF.
    /// </summary>
    [ServiceContract]
    public interface ParkBlackListService
    {
        /// <summary>
        /// 新增黑名单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int AddBlackList(ParkBlackListModel model);

        /// <summary>
        /// 取消黑名单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int CancelBlacklist(int autoId);

    }
}
