using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// 子系统信息数据库操作接口
    /// </summary>
    public interface SubSystemInfoDao
    {
        /// <summary>
        /// 是否存在模块信息编码
        /// </summary>
        /// <param name="code">模块信息编码</param>
        /// <returns></returns>
        bool ExistsSubSystemInfo(string code);

        /// <summary>
        /// 是否存在模块信息编码
        /// </summary>
        /// <param name="autoId">模块信息自动编号</param>
        /// <param name="code">模块信息编码</param>
        /// <returns></returns>
        bool ExistsSubSystemInfo(long autoId, string code);

        /// <summary>
        /// 是否存在模块名称
        /// </summary>
        /// <param name="autoId">模块信息自动编号</param>
        /// <param name="name">模块名称</param>
        /// <returns></returns>
        bool ExistsSubSystemInfoName(long autoId, string name);

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="autoId">模块信息自动编号</param>
        /// <returns></returns>
        SubSystemInfoModel GetSubSystemInfo(long autoId);

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <param name="code">模块信息编码</param>
        /// <returns></returns>
        SubSystemInfoModel GetSubSystemInfo(string code);

        /// <summary>
        /// 获取模块信息列表
        /// </summary>
        /// <param name="condition">搜索条件</param>
        /// <param name="queryFormat">查询格式，传null则获取所有</param>
        /// <returns></returns>
        DBQueryResult<SubSystemInfoModel> GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null);

        /// <summary>
        /// 添加模块信息
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <returns></returns>
        int AddSubSystemInfo(SubSystemInfoModel model);

        /// <summary>
        /// 修改模块信息
        /// </summary>
        /// <param name="model">模块信息</param>
        /// <returns></returns>
        int UpdateSubSystemInfo(SubSystemInfoModel model);

        /// <summary>
        /// 删除模块信息
        /// </summary>
        /// <param name="autoId"></param>
        /// <returns></returns>
        int DeleteSubSystemInfo(long autoId);

        /// <summary>
        /// 获取需要重启的服务
        /// </summary>
        /// <returns></returns>
        List<SubSystemInfoModel> GetNeedRestartSystem();
    }
}
