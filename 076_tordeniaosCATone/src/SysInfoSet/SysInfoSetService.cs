using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;

namespace tordenia.os.CATone.SysInfoSet
{
    #region 接口

    /// <summary>
    /// 系统环境信息客户端服务
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(CatSysInfoSetModel))]
    public partial interface SysInfoSetService
    {
        /// <summary>
        /// 取得系统环境配置信息
        /// </summary>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetSysInfoSet();

        /// <summary>
        /// 获取监控系统环境信息
        /// </summary>
        /// <returns>系统环境信息</returns>
        [OperationContract]
        ResResult GetMonInfoSet();

        /// <summary>
        /// 获取监控系统类型
        /// </summary>
        /// <returns>系统类型</returns>
        [OperationContract]
        ResResult GetMonSystemType();

        /// <summary>
        /// 需要监控TCP服务
        /// </summary>
        /// <returns>是否需要监控TCP服务</returns>
        [OperationContract]
        ResResult NeedMonTcpService();

        /// <summary>
        /// 更新系统环境信息
        /// </summary>
        /// <param name="catSysInfoSet">The cat sys info set.</param>
        /// <returns>结果</returns>
        [OperationContract]
        ResResult UpdateSysInfoSet(CatSysInfoSetModel catSysInfoSet);

        /// <summary>
        /// 更新监控系统环境信息
        /// </summary>
        /// <param name="catSysInfoSet">The cat sys info set.</param>
        /// <returns>结果</returns>
        [OperationContract]
        ResResult UpdateMonInfoSet(CatSysInfoSetModel catSysInfoSet);

        /// <summary>
        /// This member has no [OperationContract], so WCF leaves it out of the service contract and
        /// remote clients cannot call it. It can only be reached on an implementing object in the
        /// same process. Unlike UpdateMonInfoSet it returns void, so callers get no ResResult to
        /// check. Adding [OperationContract] would publish it to clients.
        /// </summary>
        void UpdateMonInfoSetCacheOnly(CatSysInfoSetModel catSysInfoSet);

        /// <summary>
        /// 创建对讲房间ID
        /// </summary>
        /// <returns>结果</returns>
        [OperationContract]
        ResResult CreateIntercomRoomID();

        /// <summary>
        /// 查询监控重启间隔
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMonRebootIntervalForSubSite();

        /// <summary>
        /// 查询监控重启时间
        /// </summary>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetMonRebootTimeForSubSite();
    }

    #endregion
}
