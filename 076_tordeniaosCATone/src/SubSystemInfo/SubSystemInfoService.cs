using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{

#region 服务接口
#region 查询
#region 是否存在
#endregion
#region 单个子系统信息
#endregion
#region 子系统信息列表
#endregion
#endregion
#region 添加
#endregion
#region 更新
#endregion
#region 删除
#endregion
#region 子系统需求重启列表
#endregion

    /// <summary>
    /// 摇一摇服务接口类
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(SubSystemInfoModel))]
    public partial interface SubSystemInfoService
    {
        #region 子系统信息

        #region 子系统信息列表

        /// <summary>
        /// 查询子系统信息列表
        /// </summary>
        /// <param name="autoId">识别ID</param>
        /// <returns>SubSystemInfo</returns>
        [OperationContract]
        ResResult GetSubSystemInfo(long autoId);

        /// <summary>
        /// 查询获取子系统信息明细
        /// </summary>
        /// <param name="code">车场代码</param>
        /// <returns>子系统信息明细</returns>
        [OperationContract]
        ResResult GetSubSystemInfoByCode(string code);

        /// <summary>
		/// 查询子系统信息列表
		/// </summary>
		/// <param name="condition">SubSystemInfoModel</param>
		/// <param name="queryFormat">DBQueryFormat</param>
		/// <returns>子系统信息列表</returns>
		[OperationContract]
        ResResult GetSubSystemInfoList(SubSystemInfoModel condition, DBQueryFormat queryFormat = null);

        #endregion

        #endregion

        #region 添加删除

        /// <summary>
        /// 添加子系统信息
        /// </summary>
        /// <param name="model">SubSystemInfoModel</param>
        /// <returns>Int</returns>
        [OperationContract]
        ResResult AddSubSystemInfo(SubSystemInfoModel model);
       
		/// <summary>
		/// 更新子系统信息记录
		/// </summary>
		/// <param name="model">SubSystemInfoModel</param>
		/// <returns>Int</returns>
        [OperationContract]
        ResResult UpdateSubSystemInfo(SubSystemInfoModel model);
        /// <summary>
        /// 删除子系统信息
        /// </summary>
        /// <param name="autoId">识别ID</param>
        /// <param name="operId">操作者ID</param>
        /// <returns>Int</returns>
        [OperationContract]
        ResResult DeleteSubSystemInfo(long autoId, int operId);

        /// <summary>
        /// 重启子系统
        /// </summary>
        /// <param name="autoId">识别ID</param>
        /// <param name="operId">操作者ID</param>
        /// <returns></returns>
        [OperationContract]
        ResResult RestartSubSystem(long autoId, int operId);

        #endregion
	}

	#endregion
}
