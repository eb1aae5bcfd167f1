using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Park.BlackList
{
    /// <summary>
    /// Marked as a service contract even though it is a DAO, so the same interface can be hosted
    /// over WCF.
    /// </summary>
    [ServiceContract]
    public interface BlackListDao
    {
        /// <summary>
        /// 判断车牌号是否在黑名单中
        /// </summary>
        /// <param name="plateNo">车牌号</param>
        /// <returns>True: 在黑名单中;  False: 不在黑名单中</returns>
        [OperationContract]
        bool IsBlackList(string plateNo);

        /// <summary>
        /// 将车牌号加入黑名单
        /// </summary>
        /// <param name="model">黑名单信息</param>
        /// <returns>大于0代表添加成功</returns>
        [OperationContract]
        Int32 AddBlackList(BlackListModel model);

        /// <summary>
        /// 将车牌号移出出黑名单
        /// </summary>
        /// <param name="carNo">车牌号</param>
        /// <returns>大于0代表减成功</returns>
        [OperationContract]
        Int32 DeleteBlackList(string carNo);

        /// <summary>
        /// One plate can match several blacklist entries, so a list is returned.
        /// </summary>
        [OperationContract]
        List<BlackListModel> GetBlackModelByLicensePlate(string licensePlate);
    }
}
