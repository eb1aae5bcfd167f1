using System.ServiceModel;
using tordenia.os.Common;

namespace tordenia.os.Park.ParkBlackList
{
    /// <summary>
    /// 自主系统违规黑名单接口
    /// </summary>
    [ServiceContract]
    public interface ParkBlackListService
    {
        /// <summary>
        /// 添加自主系统黑名单
        /// </summary>
        /// <param name="model"></param>
        [OperationContract]
        int AddBlackList(ParkBlackListModel model);

        /// <summary>
        /// 取消自主系统黑名单
        /// </summary>
        /// <param name="autoId"></param>
        [OperationContract]
        int CancelBlacklist(int autoId);
    }
}
