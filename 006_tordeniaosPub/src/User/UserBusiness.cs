/*
 * Business-layer facade for person records: almost every method forwards its arguments to a
 * UserDao and returns the result unchanged. The DAO is resolved lazily through ObjectFactory using
 * a type key fixed at construction, "1" by default. Only GetExamineCompanyUser and
 * UpdateExamineCompanyUser add logic. They catch exceptions and report them, or a zero update
 * count, as a ResResult with ErrCode 1 instead of letting them propagate.
 */
using tordenia.os.Common;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;

namespace tordenia.os.Pub.User
{
    public class UserBusiness : UserService
    {
        private UserDao _userDao;
        /// <summary>
        /// Key passed to ObjectFactory.GetDao; it defaults to "1" and is replaced only by the
        /// string constructor.
        /// </summary>
        private string _yktType = "1";

        /// <summary>
        /// Resolved on first use and then cached. Because _yktType is set only in the constructor,
        /// the cached DAO was always requested with this instance's key.
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>(_yktType);
                }
                return _userDao;
            }
        }

        /// <summary>
        /// Leaves _yktType at its default "1".
        /// </summary>
        public UserBusiness()
        {
            
        }

        /// <summary>
        /// Stores the key without checking it; the factory is not consulted until the first member
        /// that uses UserDao runs.
        /// </summary>
        public UserBusiness(string yktType)
        {
            _yktType = yktType;
        }

        /// <summary>
        /// 根据用户编号，判断此人是否已存在
        /// </summary>
        /// <param name="userNo">用户Id</param>
        /// <returns>true, 用户已存在; false，用户不存在。</returns>
        public bool IsExistFromUserno(string userNo)
        {
            // Existence is decided entirely by the DAO, and its bool is returned unchanged.
            return UserDao.IsExistFromUserno(userNo);
        }

        /// <summary>
        /// 获取用户的最大版本号
        /// </summary>
        /// <returns></returns>
        public int GetVersion()
        {
            return UserDao.GetVersion();
        }

        /// <summary>
        /// 根据ID查询人员信息
        /// </summary>
        /// <param name="autoId">用户Id</param>
        /// <returns></returns>
        public UserModel GetUser(int autoId)
        {
            // This overload looks up by int autoId, and the string overload below looks up by user
            // number. The compiler chooses by argument type, so GetUser("12") goes to the
            // user-number lookup.
            return UserDao.GetUser(autoId);
        }

        /// <summary>
        /// 根据人员编号查询人员信息
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns></returns>
        public UserModel GetUser(string userNo)
        {
            return UserDao.GetUser(userNo);
        }

        /// <summary>
        /// 获取多个员工的详细信息
        /// </summary>
        /// <param name="userNos">员工编号（工号）列表</param>
        /// <returns>员工详细信息列表</returns>
        public List<UserModel> GetUsers(List<string> userNos)
        {
            // The list is passed through as-is; null or duplicate entries are not filtered here.
            return UserDao.GetUsers(userNos);
        }

        /// <summary>
        /// 判断身份证号是否已经注册
        /// </summary>
        /// <param name="identityNo">身份证号码</param>
        /// <returns></returns>
        public bool IsExistFromIdentityNo(string identityNo)
        {
            return UserDao.IsExistFromIdentityNo(identityNo);
        }

        /// <summary>
        /// 根据名称，判断此人是否已存在
        /// </summary>
        /// <param name="userName">姓名</param>
        /// <returns>true, 用户已存在; false，用户不存在。</returns>
        public bool IsExistFromName(string userName)
        {
            return UserDao.IsExistFromName(userName);
        }

        /// <summary>
        /// 添加人员。
        /// </summary>
        /// <param name="user">添加的人员。</param>
        public bool InsertUserInfo(UserModel user)
        {
            // Returns the DAO's bool unchanged; the user is not validated in this layer.
            return UserDao.InsertUserInfo(user);
        }

        /// <summary>
        /// Counterpart of InsertUserInfo for an existing person, also a direct pass-through.
        /// </summary>
        public bool UpdateUserInfo(UserModel user)
        {
            return UserDao.UpdateUserInfo(user);
        }

        /// <summary>
        /// 根据人员编号更改姓名
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <param name="userName">人员姓名</param>
        /// <returns></returns>
        public bool UpdateUserName(string userNo, string userName)
        {
            return UserDao.UpdateUserName(userNo, userName);
        }

        /// <summary>
        /// 根据人员编号更改房间
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <param name="roomId">房间Id</param>
        /// <returns></returns>
        public bool UpdateUserRoom(string userNo, int roomId)
        {
            return UserDao.UpdateUserRoom(userNo, roomId);
        }

        /// <summary>
        /// Unlike GetUser, these two take a long autoID, and their int results come straight from
        /// the DAO.
        /// </summary>
        public int UpdateUserInfoUploadStatus(long autoID, int uploadStatus)
        {
            return UserDao.UpdateUserInfoUploadStatus(autoID, uploadStatus);
        }
        public int UpdateUserInfoPersonCode(long autoID, string personCode)
        {
            return UserDao.UpdateUserInfoPersonCode(autoID, personCode);
        }

        /// <summary>
        /// 获取人员列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<UserModel> GetUserList(UserConditionModel condition)
        {
            return UserDao.GetUserList(condition);
        }

        /// <summary>
        /// count and condition are handed over together; the DAO decides how count limits the rows.
        /// </summary>
        public List<UserModel> GetUserListByCount(int count, UserConditionModel condition)
        {
            return UserDao.GetUserListByCount(count, condition);
        }

        /// <summary>
        /// Nullable start and end dates are forwarded as given, so null bounds reach the DAO
        /// unchanged.
        /// </summary>
        public List<UserModel> GetUserListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate)
        {
            return UserDao.GetUserListByTask(task, count, startDate, endDate);
        }

        public List<UserModel> GetUserListByIds(MQCommandGetTaskModel task, List<string> recordIds)
        {
            return UserDao.GetUserListByIds(task, recordIds);
        }

        public List<UserModel> GetUserListForDORVIREL()
        {
            return UserDao.GetUserListForDORVIREL();
        }

        /// <summary>
        /// Keyed by userNo, whereas UpdateUserInfoUploadStatus is keyed by autoID.
        /// </summary>
        public int UpdateUserUploadStatus(string userNo, int status)
        {
            return UserDao.UpdateUserUploadStatus(userNo, status);
        }

        /// <summary>
        /// The whole dictionary goes to the DAO in one call; its keys and values are not inspected
        /// here.
        /// </summary>
        public bool UpdateItemId(Dictionary<string, string> list)
        {
            return UserDao.UpdateItemId(list);
        }

        /// <summary>
        /// 根据工号获取人员状态（启用、停用）
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public int GetUserStatus(string userNo)
        {
            return UserDao.GetUserStatus(userNo);
        }

        /// <summary>
        /// 根据卡号获取人员状态（启用、停用）
        /// </summary>
        /// <param name="cardNo"></param>
        /// <returns></returns>
        public int GetUserStatusByCardNo(string cardNo)
        {
            return UserDao.GetUserStatusByCardNo(cardNo);
        }
        /// <summary>
        /// Takes an id together with an IDType and passes both through unchanged.
        /// </summary>
        public int GetUserStatusByID(string id , IDType idType)
        {
            return UserDao.GetUserStatusByID(id, idType);
        }

        /// <summary>
        /// 获取人员图片的最大版本号
        /// </summary>
        /// <returns></returns>
        public int GetPhotoVersion()
        {
            return UserDao.GetPhotoVersion();
        }

        /// <summary>
        /// 获取人员图片
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public UserPhotoModel GetPhotoInfo(string userNo)
        {
            return UserDao.GetPhotoInfo(userNo);
        }

        /// <summary>
        /// 获取需要更新的人员图片列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<UserPhotoModel> GetPhotoList(UserConditionModel condition)
        {
            return UserDao.GetPhotoList(condition);
        }

        /// <summary>
        /// 根据ID信息获取人员图片
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idType"></param>
        /// <returns></returns>
        public UserPhotoModel GetPhotoInfoByID(string id, IDType idType)
        {
            return UserDao.GetPhotoInfoByID(id, idType);
        }

        /// <summary>
        /// 获取人脸图片列表
        /// </summary>
        /// <param name="syncVersion"></param>
        /// <param name="maxReturnCount"></param>
        /// <returns></returns>
        public List<UserPhotoModel> GetSpecCountPhotoListAfter(int syncVersion, int maxReturnCount)
        {
            // Both photo-list methods start from syncVersion. This one also passes maxReturnCount,
            // while the next passes no count.
            return UserDao.GetSpecCountPhotoListAfter(syncVersion, maxReturnCount);
        }

        public List<UserPhotoModel> GetAllPhotoListAfter(int syncVersion)
        {
            return UserDao.GetAllPhotoListAfter(syncVersion);
        }

        /// <summary>
        /// 根据ID信息获取绑定的银行卡号
        /// </summary>
        /// <param name="id"></param>
        /// <param name="idType"></param>
        /// <returns></returns>
        public string GetBankCardNoByID(string id, IDType idType)
        {
            return UserDao.GetBankCardNoByID(id, idType);
        }

        /// <summary>
        /// 根据车牌号查找人员编号
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public string GetUserNoByCarNumber(string carNumber)
        {
            return UserDao.GetUserNoByCarNumber(carNumber);
        }

        /// <summary>
        /// 根据身份证号删除帐户
        /// </summary>
        /// <param name="identityNo"></param>
        /// <returns></returns>
        public bool DeleteFromIdentityNo(string identityNo)
        {
            // Two delete paths, by identity number here and by user number below; both return the
            // DAO's bool.
            return UserDao.DeleteFromIdentityNo(identityNo);
        }

        public bool DeleteByUserNo(string userNo)
        {
            return UserDao.DeleteByUserNo(userNo);
        }

        /// <summary>
        /// 根据人员编码的前缀自动生成人员编码。
        /// </summary>
        /// <param name="prefix">人员编码前缀</param>
        /// <returns></returns>
        public string GetAutoUserNo(string prefix)
        {
            // The generated number comes entirely from the DAO; prefix is forwarded unchanged.
            return UserDao.GetAutoUserNo(prefix);
        }

        /// <summary>
        /// 根据工号返回用户信息
        /// </summary>
        /// <param name="personCode"></param>
        /// <returns></returns>
        public UserModel GetUserBy(string personCode)
        {
            return UserDao.GetUserBy(personCode);
        }

        /// <summary>
        /// 根据第三方ID分配客户端的父ID
        /// </summary>
        /// <returns></returns>
        public int UpdateDeptIdByThirdpartyPID()
        {
            // Returns the DAO's int unchanged; no user models are loaded here.
            return UserDao.UpdateDeptIdByThirdpartyPID();
        }

        /// <summary>
        /// 根据工号删除用户
        /// </summary>
        /// <param name="personCode"></param>
        /// <returns></returns>
        public int DeleteUserByPersonCode(string personCode)
        {
            // Returns an int from the DAO, unlike the bool-returning deletes above.
            return UserDao.DeleteUserByPersonCode(personCode);
        }

        /// <summary>
        /// 根据身份证号返回用户信息
        /// </summary>
        /// <param name="identityNo"></param>
        /// <returns></returns>
        public UserModel GetUserByIdentityNo(string identityNo)
        {
            return UserDao.GetUserByIdentityNo(identityNo);
        }

        /// <summary>
        /// 获取拜访公司的人员
        /// </summary>
        /// <param name="userNo"></param>
        /// <returns></returns>
        public ResResult GetExamineCompanyUser(string userNo)
        {
            // Starts from a default ResResult, so a successful call returns it with only Data2
            // set.
            ResResult resRes = new ResResult();
            try
            {
                // Any exception from the DAO is caught below, so callers check ErrCode instead of
                // catching.
                resRes.Data2 = UserDao.GetExamineCompanyUser(userNo);
            }
            catch (Exception ex)
            {
                // A failure is reported as ErrCode 1 with the exception message. The full
                // exception goes to the root logger along with the user number.
                resRes.ErrCode = 1;
                resRes.ErrMsg = ex.Message;
                
                Logger.GetRoot().Error(string.Format("获取受访公司人员信息【{0}】时出现错误", userNo), ex);
            }
            return resRes;
        }

        /// <summary>
        /// 更新拜访公司人员的第三方人员ID
        /// </summary>
        /// <param name="userNo"></param>
        /// <param name="thirdUserID"></param>
        /// <returns></returns>
        public ResResult UpdateExamineCompanyUser(string userNo, string thirdUserID)
        {
            // Same pattern as GetExamineCompanyUser: a default ResResult is returned unless the
            // update count or an exception replaces it.
            ResResult resRes = new ResResult();
            try
            {
                var i = UserDao.UpdateExamineCompanyUser(userNo, thirdUserID);

                // A zero count from the DAO is treated as no matching person, and the default
                // result is replaced by ResResult(1, message). Any other count, including one
                // above 1, is returned as success.
                if (i == 0)
                {
                    resRes = new ResResult(1, string.Format("更新受访公司人员【{0}】的第三方人员ID【{1}】已不存在", userNo, thirdUserID));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are mapped as in GetExamineCompanyUser, with both ids in the log
                // message.
                resRes.ErrCode = 1;
                resRes.ErrMsg = ex.Message;

                Logger.GetRoot().Error(string.Format("更新受访公司人员【{0}】的第三方人员ID【{1}】时出现错误", userNo, thirdUserID), ex);
            }
            return resRes;
        }
    }
}
