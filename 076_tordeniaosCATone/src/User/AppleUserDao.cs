namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 苹果用户操作数据
    /// </summary>
    public interface AppleUserDao
    {
        /// <summary>
        /// 保存苹果用户的设备唯一编号和设备令牌
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="deviceToken"></param>
        /// <returns></returns>
        int SaveAppleDeviceToken(string deviceSN, string deviceToken);
    }
}
