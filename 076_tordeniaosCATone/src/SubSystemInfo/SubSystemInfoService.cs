using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
	#region 服务接口

	/// <summary>
	/// SubSystemInfoDao
	/// </summary>
    public interface SubSystemInfoDao
	{
		#region 查询

		#region 是否存在

		/// <summary>
		/// 判断子系统是否存在
		/// </summary>
		/// <param name="code">子系统代码</param>
		/// <returns>true:存在 false:不存在</returns>
		bool ExistsSubSystemInfo(string code);

		/// <summary>
		/// 判断子系统是否存在
		/// </summary>
		/// <param name="autoId">识别ID</param>
		/// <param name="code">子系统代码</param>
		/// <returns>true:存在 false:不存在</returns>
		bool ExistsSubSystemInfo(long autoId, string code);

        /// <summary>
        /// 判断子系统是否存在名称相同
        /// </summary>
        /// <param name="autoId">识别ID</param>
        /// <param name="name">子系统名称</param>
        /// <returns>true:存在 false:不存在</returns>
        bool ExistsSubSystemInfoName(long autoId, string name);

		#endregion

		#region 单个子系统信息

		/// <summary>
		/// 获取子系统信息
		/// </summary>
		/// <param name="autoId">识别ID</param>
		/// <returns>SubSystemInfoModel</returns>
		SubSystemInfoModel GetSubSystemInfo(long autoId);

		/// <summary>
		/// 获取子系统信息
		/// </summary>
		/// <param name="code">设备代码</param>
		/// <returns>SubSystemInfoModel</returns>
		SubSystemInfoModel GetSubSystemInfo(string code);

		#endregion

		#region 子系统信息列表

		/// <summary>
		/// 查询子系统信息列表
		/// </summary>
		/// <param name="condition">SubSystemInfoModel</param>
		/// <param name="queryFormat">DBQueryFormat</param>
		/// <returns>DBQueryResult SubSystemInfoModel</returns>
		DBQueryResult<SubSystemInfoModel> GetSubSystemInfoList(SubSystemInfoModel condition,
		                                                     DBQueryFormat queryFormat = null);

		#endregion

		#endregion

		#region 添加

		/// <summary>
		/// 添加子系统信息
		/// </summary>
		/// <param name="model">SubSystemInfoModel</param>
		/// <returns>Int</returns>
		int AddSubSystemInfo(SubSystemInfoModel model);

		#endregion

		#region 更新

		/// <summary>
		/// 更新子系统信息记录
		/// </summary>
		/// <param name="model">SubSystemInfoModel</param>
		/// <returns>Int</returns>
		int UpdateSubSystemInfo(SubSystemInfoModel model);

		#endregion

		#region 删除

		/// <summary>
		/// 删除子系统信息
		/// </summary>
		/// <param name="autoId">识别ID</param>
		/// <returns>Int</returns>
		int DeleteSubSystemInfo(long autoId);

		#endregion

		#region 子系统需求重启列表

        /// <summary>
        /// 查询子系统需求重启列表
        /// </summary>
        /// <returns>子系统需求重启列表</returns>
        List<SubSystemInfoModel> GetNeedRestartSystem(); 
	    
	    #endregion
	}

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
