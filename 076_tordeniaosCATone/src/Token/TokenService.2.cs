using System.ServiceModel;
using System.Transactions;
using Newtonsoft.Json;

using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.CATone.Commons;

namespace tordenia.os.CATone.Token
{
    /// <summary>
    /// token信息，如用于登录过程中的token。
    /// Catone只接收由Park组提供的token，自行不生成token。其他组件不允许向CATone申请生成token。
    /// </summary>
    [ServiceKnownType(typeof(TokenModel))]
    [ServiceContract]
    public interface TokenService
    {
        /// <summary>
        /// Reads the token by owner alone; GetTokenByType narrows it by token type. Owner must not
        /// be empty, per TokenDao.
        /// </summary>
        [OperationContract]
        ResResult GetToken(string owner);

        /// <summary>
        /// Exposed under a different name from the DAO overload GetToken(owner, tokenType), because
        /// WCF operation names within a contract must be unique.
        /// </summary>
        [OperationContract]
        ResResult GetTokenByType(string owner, int tokenType);

        /// <summary>
        /// Stores a token supplied by the caller. Per the contract note, CATone does not mint
        /// tokens for this path.
        /// </summary>
        [OperationContract]
        ResResult AddToken(TokenModel tokenInfo);

        /// <summary>
        /// 更新token的信息（与token值，无关）值包括具体信息、与owner的关系等。如有变化的，皆传入tokenInfo中。
        /// </summary>
        /// <param name="tokenInfo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateToken(TokenModel tokenInfo);

        /// <summary>
        /// 重置指定类型的token，含任何值都有的情况。会自动生成一个新的token。并更新新的有效期
        /// </summary>
        /// <param name="owner"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ResetToken(string owner,int tokenType,int validTime);

        /// <summary>
        /// 刷新指定的token，先校验旧token是否为指定类型的有效token，若为有效的，则更新，并更新新的有效期
        /// </summary>
        /// <param name="oldToken"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult RefreshToken(string owner,string oldToken,int validTime);

        /// <summary>
        /// Deletes by owner only, with no token type, so it is not limited to one type.
        /// </summary>
        [OperationContract]
        ResResult DeleteToken(string owner);

        /// <summary>
        /// Takes no input; the DAO counterpart returns how many rows it removed as an int.
        /// </summary>
        [OperationContract]
        ResResult DeleteExpireToken();
    }
}
