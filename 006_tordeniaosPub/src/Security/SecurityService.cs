/*
 * WCF contract for operator sign-in and black-list sync. SignIn returns a string that SignOut
 * later takes back as its token. Black lists come in a base form and a complete form. Each form
 * covers the current set and the history, and history can be fetched by card number or after a
 * sync version.
 */
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Pub.BlackList;

namespace tordenia.os.Pub.Security
{
    [ServiceContract]
    public interface SecurityService
    {
        [OperationContract]
        string SignIn(string operNo, string password);
        [OperationContract]
        void SignOut(string token);
        [OperationContract]
        int GetBlackListVersion();
        [OperationContract]
        List<BlackListBase> GetBaseBlackList();
        [OperationContract]
        List<BlackListModel> GetCompleteBlackList();
        /// <summary>
        /// 获取指定卡号的历史黑名单
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        [OperationContract]
        List<BlackListBase> GetBaseHistoryBlackList(string cardNo);
        /// <summary>
        /// 获取指定时间之后上传的历史黑名单
        /// </summary>
        /// <param name="syncVersion">上一次同步完成之后的下一个版本号</param>
        /// <returns></returns>
        [OperationContract]
        List<BlackListBase> GetBaseHistoryBlackListAfter(int syncVersion);
        /// <summary>
        /// Complete counterpart of GetBaseHistoryBlackList, returning BlackListModel items rather
        /// than BlackListBase.
        /// </summary>
        [OperationContract]
        List<BlackListModel> GetCompleteHistoryBlackList(string cardNo);
        /// <summary>
        /// As with GetBaseHistoryBlackListAfter, pass the version that follows the last completed
        /// sync.
        /// </summary>
        [OperationContract]
        List<BlackListModel> GetCompleteHistoryBlackListAfter(int syncVersion);
    }
}
