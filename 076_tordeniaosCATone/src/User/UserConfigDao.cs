namespace tordenia.os.CATone.User
{
    /// <summary>
    /// App用户配置数据库服务
    /// </summary>
    public interface UserConfigDao
    {
        /// <summary>
        /// 获取用户的配置
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        UserConfigModel GetUserConfig(int userId);

        /// <summary>
        /// 新增用户配置
        /// </summary>
        /// <param name="userConfig"></param>
        /// <returns></returns>
        int AddUserConfig(UserConfigModel userConfig);

        /// <summary>
        /// 删除用户配置
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        int DeleteUserConfig(int userId);

        /// <summary>
        /// 修改用户的配置
        /// </summary>
        /// <param name="userConfig"></param>
        /// <returns></returns>
        int UpdateUserConfig(UserConfigModel userConfig);
    }

}
