namespace tordenia.os.Park.ParkBlackList
{
    /// <summary>
    ///  车场黑名单信息接口。
    /// </summary>
    public interface ParkBlackListDao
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
