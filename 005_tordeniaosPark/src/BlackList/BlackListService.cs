namespace tordenia.os.Park.BlackList
{
    /// <summary>
    /// A read-only check for local callers; adding and removing go through BlackListDao.
    /// </summary>
    public interface BlackListService
    {
        /// <summary>
        /// 判断车牌号是否在黑名单中
        /// </summary>
        /// <param name="plateNo">车牌号</param>
        /// <returns>True: 在黑名单中;  False: 不在黑名单中</returns>
        bool IsBlackList(string plateNo);
    }
}
