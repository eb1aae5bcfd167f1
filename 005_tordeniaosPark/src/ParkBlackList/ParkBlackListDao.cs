using tordenia.os.Pub;

namespace tordenia.os.Park.ParkBlackList
{
    /// <summary>
    /// 自主系统违规黑名单接口
    ///  车场黑名单信息接口。
    /// </summary>
    public interface ParkBlackListDao
    {
        /// <summary>
        /// 添加自主系统黑名单
        /// </summary>
        /// <param name="model"></param>
        int AddBlackList(ParkBlackListModel model);

        /// <summary>
        /// 取消自主系统黑名单
        /// </summary>
        /// <param name="autoId"></param>
        int CancelBlacklist(int autoId);
    }
}
