using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemState
{
	#region 服务接口

	/// <summary>
	/// SubSystemStateDao
	/// </summary>
    public partial interface SubSystemStateDao
	{

#region 查询
#region 单个子系统状态
#endregion
#region 子系统状态列表
#endregion
#endregion
#region 添加
#endregion
#region 更新
#endregion
#region 删除

        /// <summary>
        /// 删除子系统状态
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <returns>Int</returns>
        int DeleteSubSystemStateBySysID(long sysId);

#endregion
#region 更新状态信息
#endregion
#region 添加系统状态历史数据

        #endregion
	}

	/// <summary>
	/// 摇一摇服务接口类
	/// </summary>
	[ServiceContract]
    [ServiceKnownType(typeof(SubSystemStateModel))]
    public partial interface SubSystemStateService
	{
		#region 子系统状态

		#region 子系统状态信息

		/// <summary>
		/// 获取子系统状态显示信息
		/// </summary>
		/// <param name="autoId">识别ID</param>
        /// <returns>SubSystemState</returns>
		[OperationContract]
        ResResult GetSubSystemState(long autoId);

        /// <summary>
        /// 获取子系统状态显示信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <returns>SubSystemState</returns>
        [OperationContract]
        ResResult GetSubSystemStateBySysID(long sysId);

		#endregion

		#region 子系统状态列表

		/// <summary>
		/// 查询子系统状态列表
		/// </summary>
		/// <param name="condition">SubSystemStateModel</param>
		/// <param name="queryFormat">DBQueryFormat</param>
		/// <returns>子系统状态列表</returns>
		[OperationContract]
        ResResult GetSubSystemStateList(SubSystemStateModel condition, DBQueryFormat queryFormat = null);
       
	    #endregion
       
		#endregion

		#region 添加删除

		/// <summary>
        /// 保存子系统状态
		/// </summary>
        /// <param name="model">SubSystemStateModel</param>
		/// <returns>Int</returns>
		[OperationContract]
        ResResult SaveSubSystemState(SubSystemStateModel model);

        /// <summary>
        /// 上传子系统状态
        /// </summary>
        /// <param name="funcType">系统代码</param>
        /// <param name="state">系统状态</param>
        /// <returns>Int</returns>
        [OperationContract]
        ResResult UploadSubSystemState(string funcType, int state);

        /// <summary>
        /// 删除子系统状态
        /// </summary>
        /// <param name="autoId">识别ID</param>
        /// <param name="operId">操作者ID</param>
        /// <returns>Int</returns>
        [OperationContract]
        ResResult DeleteSubSystemState(long autoId, int operId);

        /// <summary>
        /// 更新状态信息
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="state">系统状态</param>
        /// <param name="remark">备注信息</param>
        /// <returns>操作成功与否</returns>
        [OperationContract]
        ResResult UpdateStateAndRemark(long sysId, int state, string remark);

        #endregion
	}

	#endregion
}
