using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// WCF contract for guests. GuestOrderModel is a known type so it can travel inside ResResult.
    /// UpdateGuestInfoPersonCode and SaveGuestData carry no [OperationContract], so WCF clients
    /// cannot call them.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(GuestOrderModel))]
    public interface GuestService
    {
        /// <summary>
        /// 获取指定ID的来访客户（来访公司）信息
        /// </summary>
        /// <param name="userID">客户（公司）ID</param>
        /// <returns>成功：客户（公司）信息，不存在或失败：null</returns>
        [OperationContract]
        ResResult GetExamineCompanyUser(long userID);

        /// <summary>
        /// 已知来访客户（来访公司）档案id，更新第三方id
        /// </summary>
        /// <param name="userID">原有id</param>
        /// <param name="thirdUserID">现有的id</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateExamineCompanyUser(long userID, string thirdUserID);

        /// <summary>
        /// 获取指定ID的来访用户信息
        /// </summary>
        /// <param name="userID">来访人ID</param>
        /// <returns>成功：来访用户信息，不存在或失败：null</returns>
        [OperationContract]
        ResResult GetGuestInfo(long userID);

        /// <summary>
        /// 获取指定ID的来访用户信息
        /// </summary>
        /// <param name="personCode"></param>
        /// <param name="identityNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetGuestInfo(string personCode, string identityNo);

        /// <summary>
        /// 查询最近有访客操作信息的访客信息，用于组织架构等等上传
        /// </summary>
        /// <param name="num">记录条数</param>
        /// <returns></returns>
        [OperationContract]
        List<GuestInfoModel> GetGuestInfoByNum(int num);

        /// <summary>
        /// 查询最近有访客操作信息的访客信息，用于组织架构等等上传
        /// </summary>
        /// <param name="num">记录条数</param>
        /// <returns></returns>
        [OperationContract]
        List<GuestInfoModel> GetNewGuestInfoByNum(int num);

        /// <summary>
        /// 已知来访用户档案id，更新第三方id
        /// </summary>
        /// <param name="userID">原有id</param>
        /// <param name="thirdUserID">现有的id</param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateGuestInfo(long userID , string thirdUserID);

        /// <summary>
        /// 修改来访登记档案的上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateGuestInfoUploadStatus(long autoID, int uploadStatus);

        /// <summary>
        /// 更新来访登记档案的人员编号
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="personCode"></param>
        /// <returns></returns>
        ResResult UpdateGuestInfoPersonCode(long autoID, string personCode);

        /// <summary>
        /// 获取指定ID的访客登记信息
        /// </summary>
        /// <param name="autoID">自动编号</param>
        /// <returns>成功：访客登记信息，不存在或失败：null</returns>
        [OperationContract]
        ResResult GetGuestOrder(long autoID);

        /// <summary>
        /// 获取指定ID的访客登记信息
        /// </summary>
        /// <param name="guestID">guestID</param>
        /// <returns>成功：访客登记信息，不存在或失败：null</returns>
        [OperationContract]
        ResResult GetGuestOrderByGuestID(long guestID);

        /// <summary>
        /// 查询未上传的《访客出入登记》数据
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUnuploadInOut();

        /// <summary>
        /// 修改访客登记档案的上传状态
        /// </summary>
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateUploadStatus(long autoID, int uploadStatus);

        /// <summary>
        /// 保存访客信息和登记信息
        /// </summary>
        /// <param name="info"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        bool SaveGuestData(GuestInfoModel info, GuestOrderModel order);

    }
}
