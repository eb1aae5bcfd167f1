using tordenia.os.Util;


namespace tordenia.os.CATone.WxPlatform
{
    /// <summary>
    /// WXComponentAccessTokenDao 数据库访问类
    /// </summary>
    public class WXComponentAccessTokenDaoMySql : WXComponentAccessTokenDaoSqlServer
    {
        
    }
}
