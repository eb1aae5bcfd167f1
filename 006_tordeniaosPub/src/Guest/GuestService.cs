using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Pub.Guest
{
    /// <summary>
    /// 人员接口
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(GuestOrderModel))]
    public interface GuestService
    {
        #region examineCompanyUser的crud
        /// <summary>
        /// 获取单条对象信息
        /// <param name="userID"></param>
        /// </summary>
        [OperationContract]
        ResResult GetExamineCompanyUser(long userID);

        /// <summary>
        /// 修改数据
        /// <param name="userID"></param>
        /// <param name="thirdUserID"></param>
        /// </summary>
        [OperationContract]
        ResResult UpdateExamineCompanyUser(long userID, string thirdUserID);
        #endregion

        #region GuestInfo的crud
        /// <summary>
        /// 获取单条对象信息
        /// <param name="userID"></param>
        /// </summary>
        [OperationContract]
        ResResult GetGuestInfo(long userID);

        /// <summary>
        /// 获取符合条件的来访人员信息实体对象
        /// <param name="personCode"></param>
        /// <param name="identityNo"></param>
        /// </summary>
        [OperationContract(Name = "GetGuestInfoByPersonCode")]
        ResResult GetGuestInfo(string personCode, string identityNo);

        /// <summary>
        /// 根据条数获取列表
        /// <param name="num"></param>
        /// </summary>
        [OperationContract]
        List<GuestInfoModel> GetGuestInfoByNum(int num);
        /// <summary>
        /// Returns a bare list rather than a ResResult, the same as GetGuestInfoByNum, so callers
        /// get no status wrapper.
        /// </summary>
        [OperationContract]
        List<GuestInfoModel> GetNewGuestInfoByNum(int num);

        /// <summary>
        /// 修改数据
        /// <param name="userID"></param>
        /// <param name="thirdUserID"></param>
        /// </summary>
        [OperationContract]
        ResResult UpdateGuestInfo(long userID, string thirdUserID);

        /// <summary>
        /// 更改单条对象的上传状态
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// </summary>
        [OperationContract]
        ResResult UpdateGuestInfoUploadStatus(long autoID, int uploadStatus);
        /// <summary>
        /// This member has no [OperationContract], so WCF does not expose it. Only code that holds
        /// the implementation directly can call it.
        /// </summary>
        ResResult UpdateGuestInfoPersonCode(long autoID, string personCode);
        #endregion

        #region GuestOrder的crud
        /// <summary>
        /// 获取单条对象信息
        /// <param name="autoID"></param>
        /// </summary>
        [OperationContract]
        ResResult GetGuestOrder(long autoID);

        /// <summary>
        /// 根据GuestID查询最后一条访客出入记录
        /// <param name="guestID"></param>
        /// </summary>
        [OperationContract]
        ResResult GetGuestOrderByGuestID(long guestID);

        /// <summary>
        /// UploadEquCount9003获取待上传车辆列表
        /// </summary>
        [OperationContract]
        ResResult GetUnuploadInOut();

        /// <summary>
        /// 更改单条对象的上传状态
        /// <param name="autoID"></param>
        /// <param name="uploadStatus"></param>
        /// </summary>
        [OperationContract]
        ResResult UpdateUploadStatus(long autoID, int uploadStatus);
        /// <summary>
        /// This member also has no [OperationContract], and it returns a bool instead of the
        /// ResResult that the other operations here use.
        /// </summary>
        bool SaveGuestData(GuestInfoModel info, GuestOrderModel order);
        #endregion
    }
}
