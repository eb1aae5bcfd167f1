/*
 * Holds the guest-visit contracts: DAOs for examine-company users, guest info and guest orders,
 * and a WCF service contract that exposes their members as operations. Records are keyed by long
 * IDs or by order-number strings. IGuestService lists GuestOrderModel as a known type so WCF can
 * serialize it.
 */
using System.Collections.Generic;
using log4net;
using TordeNia.Common;

using System.ServiceModel;



using TordeNia;

namespace ALROREN.Pub.Guest
{
    public interface ExamineCompanyUserDao
    {
        ExamineCompanyUserModel GetExamineCompanyUser(long userID);

        /// <summary>
        /// Pairs a long userID with a thirdUserID string; UpdateGuestInfo takes the same pair.
        /// </summary>
        int UpdateExamineCompanyUser(long userID, string thirdUserID);
    }
    public interface GuestInfoDao
    {
        GuestInfoModel GetGuestInfo(long userID);

        List<GuestInfoModel> GetGuestInfoByNum(int num);

        int UpdateGuestInfo(long userID, string thirdUserID);

        int EnableGuestInfo(long userID);
        //验证IdentityNo、IdentityType、Mobile是否存在于卡务或诉讼人员
        bool ValidateGuestInfo(int identityType, string identityNo, string mobile);
    }

    public interface GuestOrderDao
    {
        bool ExistsOrder(string orderNo);

        GuestOrderModel GetGuestOrder(long autoID);

        List<GuestOrderModel> GetUnuploadInOut();

        List<GuestOrderModel> GetRetentionTimeOut(int timeout);

        List<GuestOrderModel> GetExpireGuestOrder();

        int UpdateUploadStatus(long autoID, int uploadStatus);

        /// <summary>
        /// Takes the row autoID and an operator ID, while IGuestService.Logout adds a long guestId
        /// between them.
        /// </summary>
        int Logout(long autoID, int operId);

        /// <summary>
        /// The order-keyed members take the order number as a string; GetCallBackStatus and
        /// GetExamineUserId return it as an int.
        /// </summary>
        int GetCallBackStatus(string order);

        int CancelVistor(string order);

        int GetExamineUserId(string order);


        int ExamineLogOut(string orderNo);

    }

    [ServiceContract]
    [ServiceKnownType(typeof(GuestOrderModel))]
    public interface IGuestService
    {
        [OperationContract]
        ExamineCompanyUserModel GetExamineCompanyUser(long userID);

        [OperationContract]
        int UpdateExamineCompanyUser(long userID, string thirdUserID);

        [OperationContract]
        GuestInfoModel GetGuestInfo(long userID);
        [OperationContract]
        List<GuestInfoModel> GetGuestInfoByNum(int num);

        [OperationContract]
        int UpdateGuestInfo(long userID, string thirdUserID);

        /// <summary>
        /// The service names this parameter autoID, while the DAO names it userID; both are long.
        /// </summary>
        [OperationContract]
        int EnableGuestInfo(long autoID);
        // 验证IdentityNo、IdentityType、Mobile是否存在于卡务或诉讼人员
        [OperationContract]
        bool ValidateGuestInfo(int identityType, string identityNo, string mobile);
        

        [OperationContract]
        bool ExistsOrder(string orderNo);

        [OperationContract]
        GuestOrderModel GetGuestOrder(long autoID);
        [OperationContract]
        List<GuestOrderModel> GetUnuploadInOut();

        [OperationContract]
        List<GuestOrderModel> GetRetentionTimeOut(int timeout);

        [OperationContract]
        List<GuestOrderModel> GetExpireGuestOrder();

        [OperationContract]
        int UpdateUploadStatus(long autoID, int uploadStatus);

        [OperationContract]
        int Logout(long autoId, long guestId, int operId);
        [OperationContract]
        int GetCallBackStatus(string order);
        [OperationContract]
        int CancelVistor(string order);

        [OperationContract]
        int GetExamineUserId(string order);

        [OperationContract]
        int ExamineLogOut(string orderNo);

    }
}
