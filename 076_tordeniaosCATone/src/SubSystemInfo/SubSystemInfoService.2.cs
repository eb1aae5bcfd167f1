using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 子系统信息服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(SubSystemInfoModel))]
    public interface SubSystemInfoService
    {
        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="autoId">模块信息自动编号</param>
        [OperationContract]
        ResResult GetSubSystemInfo(long autoId);

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="code">模块信息编码</param>
        [OperationContract]
        ResResult GetSubSystemInfoByCode(string code);

        /// <summary>
        /// 获取模块信息列表
        /// </summary>
        /// <param name="condition">搜索条件</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        [OperationContract]
        ResResult GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加模块信息
        /// </summary>
        /// <param name="model">模块信息</param>
        [OperationContract]
        ResResult AddSubSystemInfo(SubSystemInfoModel model);

        /// <summary>
        /// 修改模块信息
        /// </summary>
        /// <param name="model">模块信息</param>
        [OperationContract]
        ResResult UpdateSubSystemInfo(SubSystemInfoModel model);

        /// <summary>
        /// 删除模块信息
        /// </summary>
        /// <param name="autoId">模块信息自动编号</param>
        /// <param name="operId">操作员ID</param>
        [OperationContract]
        ResResult DeleteSubSystemInfo(long autoId, int operId);

        /// <summary>
        /// 重启子系统（清除共享变量）
        /// </summary>
        /// <param name="autoId">重启子系统自动编号（0则重启所有）</param>
        /// <param name="operId">操作员ID</param>
        [OperationContract]
        ResResult RestartSubSystem(long autoId, int operId);
    }
}
