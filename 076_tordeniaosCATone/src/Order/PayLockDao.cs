namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 支付锁数据库操作接口
    /// </summary>
    public interface PayLockDao
    {
        /// <summary>
        /// 支付锁定
        /// </summary>
        /// <param name="lockInfo">支付锁信息</param>
        long Lock(PayLockModel lockInfo);
    }
}
