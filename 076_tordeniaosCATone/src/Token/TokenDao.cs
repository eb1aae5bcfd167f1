using System.Web;

namespace tordenia.os.CATone.Token
{
    /// <summary>
    /// token信息的数据访问接口
    /// </summary>
    public interface TokenDao
    {
        /// <summary>
        /// 根据所属者获取token。
        /// </summary>
        /// <param name="owner">token的所属者id。不可空</param>
        /// <returns></returns>
        TokenModel GetToken(string owner);

        /// <summary>
        /// 获取指定类型的token
        /// </summary>
        /// <param name="owner">token的所属者id。不可空</param>
        /// <param name="tokenType">token的类型</param>
        /// <returns></returns>
        TokenModel GetToken(string owner, int tokenType);

        /// <summary>
        /// 增加token信息
        /// </summary>
        /// <param name="tokenInfo"></param>
        /// <returns></returns>
        long AddToken(TokenModel tokenInfo);

        /// <summary>
        /// 更新token信息
        /// </summary>
        /// <param name="tokenInfo"></param>
        /// <returns></returns>
        bool UpdateToken(TokenModel tokenInfo);

        /// <summary>
        /// 删除token
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        bool DeleteToken(string owner);

        /// <summary>
        /// 删除无效的token
        /// </summary>
        /// <returns></returns>
        int DeleteExpireToken();
    }
}
