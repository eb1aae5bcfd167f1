using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemState
{
    /// <summary>
    /// 子系统状态信息数据库操作接口
    /// </summary>
    public partial interface SubSystemStateDao
    {
        /// <summary>
        /// 获取子系统状态信息
        /// </summary>
        /// <param name="autoId">子系统状态自动编号</param>
        /// <returns></returns>
        SubSystemStateModel GetSubSystemState(long autoId);

        /// <summary>
        /// 获取子系统状态信息
        /// </summary>
        /// <param name="sysId">子系统ID</param>
        /// <returns></returns>
        SubSystemStateModel GetSubSystemStateBySysID(long sysId);

        /// <summary>
        /// 获取子系统状态信息列表
        /// </summary>
        /// <param name="condition">搜索条件</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        /// <returns></returns>
        DBQueryResult<SubSystemStateModel> GetSubSystemStateList(SubSystemStateModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加子系统状态信息
        /// </summary>
        /// <param name="model">子系统状态信息</param>
        /// <returns></returns>
        int AddSubSystemState(SubSystemStateModel model);

        /// <summary>
        /// 修改子系统状态信息
        /// </summary>
        /// <param name="model">子系统状态信息</param>
        /// <returns></returns>
        int UpdateSubSystemState(SubSystemStateModel model);

        /// <summary>
        /// 删除子系统状态信息
        /// </summary>
        /// <param name="autoId">子系统状态自动编号</param>
        /// <returns></returns>
        int DeleteSubSystemState(long autoId);

        /// <summary>
        /// 修改子系统状态信息
        /// </summary>
        /// <param name="sysId">子系统ID</param>
        /// <param name="state">服务运行状态(0表示关闭，1表示启动运行，2表示失效)</param>
        /// <param name="remark">备注信息</param>
        int UpdateStateAndRemark(long sysId, int state, string remark);

        /// <summary>
        /// 添加区域机子系统运行状态信息
        /// </summary>
        /// <param name="model">子系统状态信息</param>
        int AddSubSystemStateHis(SubSystemStateModel model);
    }
}
