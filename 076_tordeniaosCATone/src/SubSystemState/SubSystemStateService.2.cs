using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemState
{
    /// <summary>
    /// 子系统状态信息服务接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(SubSystemStateModel))]
    public interface SubSystemStateService
    {
        /// <summary>
        /// 获取子系统状态信息
        /// </summary>
        /// <param name="autoId">子系统状态自动编号</param>
        [OperationContract]
        ResResult GetSubSystemState(long autoId);

        /// <summary>
        /// 获取子系统状态信息
        /// </summary>
        /// <param name="sysId">子系统ID</param>
        [OperationContract]
        ResResult GetSubSystemStateBySysID(long sysId);

        /// <summary>
        /// 获取子系统状态信息列表
        /// </summary>
        /// <param name="condition">搜索条件</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        [OperationContract]
        ResResult GetSubSystemStateList(SubSystemStateModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加/更新子系统状态信息
        /// </summary>
        /// <param name="model">子系统状态信息</param>
        [OperationContract]
        ResResult SaveSubSystemState(SubSystemStateModel model);

        /// <summary>
        /// 更新区域子系统上传状态信息
        /// </summary>
        /// <param name="funcType">子系统模块信息编码</param>
        /// <param name="state">服务运行状态(0表示关闭，1表示启动运行，2表示失效)</param>
        [OperationContract]
        ResResult UploadSubSystemState(string funcType, int state);

        /// <summary>
        /// 删除子系统状态信息
        /// </summary>
        /// <param name="autoId">子系统状态自动编号</param>
        /// <param name="operId">操作员ID</param>
        [OperationContract]
        ResResult DeleteSubSystemState(long autoId, int operId);

        /// <summary>
        /// 修改子系统状态信息
        /// </summary>
        /// <param name="sysId">子系统ID</param>
        /// <param name="state">服务运行状态(0表示关闭，1表示启动运行，2表示失效)</param>
        /// <param name="remark">备注信息</param>
        [OperationContract]
        ResResult UpdateStateAndRemark(long sysId, int state, string remark);
    }
}
