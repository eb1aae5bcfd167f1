// Written for the build: the data-access interface WXComponentAccessTokenDaoSqlServer/MySql implement, with the members they hold.
namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// 第三方平台组件AccessToken数据访问 (one row per AppID)
    /// </summary>
    public interface WXComponentAccessTokenDao
    {
        WXComponentAccessTokenModel GetModel(string appId);

        void Add(WXComponentAccessTokenModel msg);

        void Update(WXComponentAccessTokenModel msg);
    }
}
