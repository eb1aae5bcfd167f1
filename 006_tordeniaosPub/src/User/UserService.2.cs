using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.User
{
    /// <summary>
    /// User storage. A user is identified by the int autoId, by the string userNo, or by a long
    /// autoID in the status and person-code updates.
    /// </summary>
    public interface UserDao
    {
        bool IsExistFromUserno(String userNo);
        /// <summary>
        /// GetMaxUserNo and GetNewUserNo both return a userNo as a string.
        /// </summary>
        string GetMaxUserNo();
        string GetNewUserNo();
        int GetVersion();
        UserModel GetUser(int autoId);
        UserModel GetUser(String userNo);
        UserModel GetUserByName(String userName);
        /// <summary>
        /// Looks users up by a list of userNo values. It returns a list rather than a single model.
        /// </summary>
        List<UserModel> GetUsers(List<string> userNo);
        bool IsExistFromIdentityNo(String identityNo);
        bool IsExistFromName(String userName);
        bool InsertUserInfo(UserModel user);
        bool UpdateUserInfo(UserModel user);
        bool UpdateUserName(String userNo, string userName);
        bool UpdateUserRoom(String userNo, int roomId);
        int UpdateUserInfoUploadStatus(long autoID, int uploadStatus);
        int UpdateUserInfoPersonCode(long autoID, string personCode);

        List<UserModel> GetUserList(UserConditionModel condition);
        List<UserModel> GetUserListByCount(int count, UserConditionModel condition);
        /// <summary>
        /// The start and end dates are nullable. A null date means that side of the range is not
        /// given.
        /// </summary>
        List<UserModel> GetUserListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);
        /// <summary>
        /// Fetches only the users whose ids appear in recordIds for the given task.
        /// </summary>
        List<UserModel> GetUserListByIds(MQCommandGetTaskModel task, List<string> recordIds);
        List<UserModel> GetUserListForDORVIREL();
        int UpdateUserUploadStatus(String userNo, int status);

        bool UpdateItemId(Dictionary<string, string> list);
        int GetUserStatus(string userNo);
        int GetUserStatusByCardNo(string cardNo);
        /// <summary>
        /// Looks up a user's status by an id whose kind is set by idType.
        /// </summary>
        int GetUserStatusByID(string id, IDType idType);
        int GetPhotoVersion();
        UserPhotoModel GetPhotoInfo(string userNo);

        List<UserPhotoModel> GetPhotoList(UserConditionModel condition);
        UserPhotoModel GetPhotoInfoByID(string id, IDType idType);

        /// <summary>
        /// Returns photos after syncVersion, at most maxReturnCount of them. GetAllPhotoListAfter
        /// returns all of them with no cap.
        /// </summary>
        List<UserPhotoModel> GetSpecCountPhotoListAfter(int syncVersion, int maxReturnCount);
        List<UserPhotoModel> GetAllPhotoListAfter(int syncVersion);


        string GetBankCardNoByID(string id, IDType idType);

        string GetUserNoByCarNumber(string carNumber);

        bool DeleteFromIdentityNo(string identityNo);

        /// <summary>
        /// Builds a userNo that starts with the given prefix.
        /// </summary>
        String GetAutoUserNo(string prefix);

        UserModel GetUserBy(string personCode);

        /// <summary>
        /// Takes no arguments and returns an int count. It acts on every row that matches.
        /// </summary>
        int UpdateDeptIdByThirdpartyPID();

        int DeleteUserByPersonCode(string personCode);

        UserModel GetUserByIdentityNo(string identityNo);

        /// <summary>
        /// Returns a UserModel here. The service wraps the same call in a ResResult.
        /// </summary>
        UserModel GetExamineCompanyUser(string userNo);

        int UpdateExamineCompanyUser(string userNo, string thirdUserID);
    }

    /// <summary>
    /// WCF contract for users and photos. Some members lack OperationContract and stay in-process.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface UserService
    {
        [System.ServiceModel.OperationContract]
        bool IsExistFromUserno(String userNo);

        [System.ServiceModel.OperationContract]
        int GetVersion();

        /// <summary>
        /// The int autoId lookup is in-process only. Remote callers look users up by userNo.
        /// </summary>
        UserModel GetUser(int autoId);

        [System.ServiceModel.OperationContract]
        UserModel GetUser(String userNo);

        [System.ServiceModel.OperationContract]
        List<UserModel> GetUsers(List<string> userNos);

        [System.ServiceModel.OperationContract]
        bool IsExistFromIdentityNo(String identityNo);

        [System.ServiceModel.OperationContract]
        bool IsExistFromName(String userName);

        [System.ServiceModel.OperationContract]
        bool DeleteFromIdentityNo(String identityNo);

        [System.ServiceModel.OperationContract]
        bool InsertUserInfo(UserModel user);

        [System.ServiceModel.OperationContract]
        bool UpdateUserInfo(UserModel user);

        [System.ServiceModel.OperationContract]
        bool UpdateUserName(String userNo, string userName);

        [System.ServiceModel.OperationContract]
        bool UpdateUserRoom(String userNo, int roomId);

        /// <summary>
        /// UpdateUserInfoUploadStatus and UpdateUserInfoPersonCode carry no OperationContract, so
        /// they are not exposed.
        /// </summary>
        int UpdateUserInfoUploadStatus(long autoID, int uploadStatus);

        int UpdateUserInfoPersonCode(long autoID, string personCode);

        [System.ServiceModel.OperationContract]
        List<UserModel> GetUserList(UserConditionModel condition);

        [System.ServiceModel.OperationContract]
        List<UserModel> GetUserListByCount(int count, UserConditionModel condition);

        [System.ServiceModel.OperationContract]
        List<UserModel> GetUserListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);

        [System.ServiceModel.OperationContract]
        List<UserModel> GetUserListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        [System.ServiceModel.OperationContract]
        List<UserModel> GetUserListForDORVIREL();

        /// <summary>
        /// Carries no OperationContract. It sets upload status by userNo rather than by autoID.
        /// </summary>
        int UpdateUserUploadStatus(String userNo, int status);

        [System.ServiceModel.OperationContract]
        bool UpdateItemId(Dictionary<string, string> list);

        [System.ServiceModel.OperationContract]
        int GetUserStatus(string userNo);

        [System.ServiceModel.OperationContract]
        int GetUserStatusByCardNo(string cardNo);

        [System.ServiceModel.OperationContract]
        int GetUserStatusByID(string id, IDType idType);

        /// <summary>
        /// Photo version used with the syncVersion argument of the two photo-list calls below.
        /// </summary>
        [System.ServiceModel.OperationContract]
        int GetPhotoVersion();

        [System.ServiceModel.OperationContract]
        UserPhotoModel GetPhotoInfo(string userNo);

        [System.ServiceModel.OperationContract]
        List<UserPhotoModel> GetPhotoList(UserConditionModel condition);

        [System.ServiceModel.OperationContract]
        UserPhotoModel GetPhotoInfoByID(string id, IDType idType);

        /// <summary>
        /// Pair syncVersion with GetPhotoVersion. maxReturnCount caps the size of each batch.
        /// </summary>
        [System.ServiceModel.OperationContract]
        List<UserPhotoModel> GetSpecCountPhotoListAfter(int syncVersion, int maxReturnCount);

        [System.ServiceModel.OperationContract]
        List<UserPhotoModel> GetAllPhotoListAfter(int syncVersion);


        [System.ServiceModel.OperationContract]
        string GetBankCardNoByID(string id, IDType idType);

        [System.ServiceModel.OperationContract]
        string GetUserNoByCarNumber(string carNumber);

        [System.ServiceModel.OperationContract]
        String GetAutoUserNo(string prefix);

        [System.ServiceModel.OperationContract]
        UserModel GetUserBy(string personCode);

        [System.ServiceModel.OperationContract]
        int UpdateDeptIdByThirdpartyPID();

        [System.ServiceModel.OperationContract]
        int DeleteUserByPersonCode(string personCode);

        /// <summary>
        /// Returns a ResResult, while the DAO returns a UserModel, so the outcome comes back inside
        /// a wrapper.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ResResult GetExamineCompanyUser(string userNo);

        /// <summary>
        /// Returns a ResResult, while the DAO returns an int.
        /// </summary>
        [System.ServiceModel.OperationContract]
        ResResult UpdateExamineCompanyUser(string userNo, string thirdUserID);

        [System.ServiceModel.OperationContract]
        UserModel GetUserByIdentityNo(string identityNo);

    }
}
