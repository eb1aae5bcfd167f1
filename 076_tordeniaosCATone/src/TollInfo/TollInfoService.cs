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
    public interface TollInfoDao
    {
        /// <summary>
        /// 获取纳费明细
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <returns>TollInfo</returns>
        List<TollInfoModel> GetTollInfoList(int userID);

        /// <summary>
        /// 更新实收纳费金额
        /// </summary>
        /// <param name="nMsgId">TollId</param>
        /// <returns>减免后结果</returns>
        bool DelTollInfo(int nMsgId);

        /// <summary>
        /// 添加纳费明细
        /// </summary>
        /// <param name="tollInfo">TollInfo</param>
        /// <returns>新增后结果</returns>
        long AddTollInfo(TollInfoModel tollInfo);

        /// <summary>
        /// 修改纳费明细
        /// </summary>
        /// <param name="tollInfo">TollInfo</param>
        /// <returns>修改后结果</returns>
        bool ModifyTollInfo(TollInfoModel tollInfo);

        /// <summary>
        /// 更新收费明细表(如果没有新表则创建)
        /// </summary>
        /// <returns>更新后的结果</returns>
        bool CreateTollInfo();

        /// <summary>
        /// 选择单条故障设备设定，通过userId查询
        /// </summary>
        /// <param name="autoId">故障代码ID</param>
        /// <param name="userId">用户ID</param>
        /// <returns>TollInfo</returns>
        TollInfoModel GetTollInfo(int autoId, int userId);
    }

    /// <summary>
    /// 收费接收人Dao
    /// </summary>
    public interface TollInfoRecipientsDao
    {
        /// <summary>
        /// 增加收费接收人
        /// </summary>
        /// <param name="model">收费接收人信息</param>
        /// <returns>添加后的结果</returns>
        bool AddTollInfoRecipients(TollInfoRecipients model);

        /// <summary>
        /// 删除收费接收人
        /// </summary>
        /// <param name="autoId">ID</param>
        /// <returns>删除后的结果</returns>
        bool DelTollInfoRecipients(long autoId);

        /// <summary>
        /// 根据收费ID查询收费接收人
        /// </summary>
        /// <param name="autoId">TollId</param>
        /// <returns>收费接收人列表</returns>
        List<TollInfoRecipients> GetTollInfoRecList(int autoId);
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
