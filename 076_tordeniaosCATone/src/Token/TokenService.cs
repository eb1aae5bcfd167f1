using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Token
{

#region 接口

    /// <summary>
    /// Token服务的客户端
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(TokenModel))]
    public partial interface TokenService
    {
        /// <summary>
        /// 获取Token
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetToken(string owner);

        /// <summary>
        /// 获取Token
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <param name="tokenType">token类型</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetTokenByType(string owner, int tokenType);

        /// <summary>
        /// 添加Token
        /// </summary>
        /// <param name="tokenInfo">TokenModel</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult AddToken(TokenModel tokenInfo);

        /// <summary>
        /// 更新Token
        /// </summary>
        /// <param name="tokenInfo">TokenModel</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult UpdateToken(TokenModel tokenInfo);

        /// <summary>
        /// 重置Token
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <param name="tokenType">Token类型</param>
        /// <param name="validTime">有效时间(单位小时)</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult ResetToken(string owner, int tokenType, int validTime);

        /// <summary>
        /// 刷新Token
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <param name="oldToken">旧的token值</param>
        /// <param name="validTime">有效时间(单位小时)</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult RefreshToken(string owner, string oldToken, int validTime);

        /// <summary>
        /// 删除Token
        /// </summary>
        /// <param name="owner">所有者</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult DeleteToken(string owner);

        /// <summary>
        /// 删除过期Token
        /// </summary>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult DeleteExpireToken();
    }

    #endregion
}
