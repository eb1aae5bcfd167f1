namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// Data access for upgrade logs. Per the doc comment, status runs from 0 to 7, starting at 0
    /// (unprocessed) and ending at 7 (upgrade exception).
    /// </summary>
    public interface UpgradeLogDao
    {
        /// <summary>
        /// 获取升级日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <returns>升级日志</returns>
        UpgradeLogModel GetUpgradeLog(long autoId);

        /// <summary>
        /// 添加升级日志
        /// </summary>
        /// <param name="model">升级日志</param>
        /// <returns>自动编号</returns>
        long AddUpgradeLog(UpgradeLogModel model);

        /// <summary>
        /// Replaces the whole record.
        /// </summary>
        int UpdateUpgradeLog(UpgradeLogModel model);

        /// <summary>
        /// 更新升级日志状态
        /// </summary>
        /// <param name="autoId">自动编号</param>
        /// <param name="upgradeStatus">升级状态(0:未处理;1:已推送;2:升级成功,3:升级失败;4:重启中;5:成功重启;6:重启失败;7:升级异常)</param>
        /// <param name="remark"></param>
        int UpdateUpgradeStatus(long autoId, int upgradeStatus, string remark);

        /// <summary>
        /// 删除升级日志
        /// </summary>
        /// <param name="autoId">自动编号</param>
        int DeleteUpgradeLog(long autoId);
    }
}
