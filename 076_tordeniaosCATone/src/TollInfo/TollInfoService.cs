using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TollInfo
{
    #region 接口

    /// <summary>
    /// TollInfoDao
    /// </summary>
    public partial interface TollInfoDao
    {
    }

    /// <summary>
    /// TollInfoService
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(TollInfoModel))]
    public partial interface TollInfoService
    {
        #region 接口

        /// <summary>
        /// 取得纳费明细数据列表，通过userId查询
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>TollInfoModel</returns>
        [OperationContract]
        ResResult GetTollInfoList(int userId);

        /// <summary>
        /// 添加纳费明细表
        /// </summary>
        /// <param name="tollInfo">新增页面</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult AddTollInfo(TollInfoModel tollInfo);

        /// <summary>
        /// 停用纳费明细表
        /// </summary>
        /// <param name="nMsgId">TollID</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult DelTollInfo(int nMsgId);

        /// <summary>
        /// 修改纳费明细表
        /// </summary>
        /// <param name="tollInfo">故障设备设定信息</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult ModifyTollInfo(TollInfoModel tollInfo);

        /// <summary>
        /// 更新收费明细表(如果没有新表则创建)
        /// </summary>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult CreateTollInfo();

        /// <summary>
        /// 选择单条故障设备设定，通过autoId查询
        /// </summary>
        /// <param name="autoId">故障代码ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns>ResResult</returns>
        [OperationContract]
        ResResult GetTollInfo(int autoId, int userId);

        #endregion
    }

    #endregion
}
