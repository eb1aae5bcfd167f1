using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.BlackList;

namespace tordenia.os.Pub.Security
{
    /// <summary>
    /// WCF contract for sign-in and blacklist reads. SignIn returns a token string that SignOut
    /// later takes back.
    /// </summary>
    [ServiceContract]
    public interface SecurityService
    {
        /// <summary>
        /// Returns a token for the operator number and password pair.
        /// </summary>
        [OperationContract]
        string SignIn(string operNo, string password);

        /// <summary>
        /// Ends the session for a token issued by SignIn.
        /// </summary>
        [OperationContract]
        void SignOut(string token);

        /// <summary>
        /// 获取黑名单最新版本号(系统设置表中读取)
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int GetBlackListVersion();

        /// <summary>
        /// 获取基础黑名单列表(卡号，生效日期，失效日期)
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<BlackListBase> GetBaseBlackList();

        /// <summary>
        /// 获取完整黑名单列表
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<BlackListModel> GetCompleteBlackList();

        /// <summary>
        /// 获取基础历史违规名单列表
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        List<BlackListBase> GetBaseHistoryBlackList(string cardNo);

        /// <summary>
        /// 获取所有基础历史名单
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<BlackListBase> GetBaseHistoryBlackListAfter(int syncVersion);

        /// <summary>
        /// 获取完整历史违规名单列表
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        List<BlackListModel> GetCompleteHistoryBlackList(string cardNo);

        /// <summary>
        /// 获取完整历史违规名单列表
        /// </summary>
        /// <param name="syncVersion"></param>
        /// <returns></returns>
        [OperationContract]
        List<BlackListModel> GetCompleteHistoryBlackListAfter(int syncVersion);
    }
}
