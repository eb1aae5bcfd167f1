using System;
using System.Collections.Generic;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Pub.User
{
    /// <summary>
    /// 用户信息管理器接口
    /// User storage. A user is identified by the int autoId, by the string userNo, or by a long
    /// autoID in the status and person-code updates.
    /// </summary>
    public interface UserDao
    {
        /// <summary>
        /// 判断用户编号是否存在
        /// </summary>
        bool IsExistFromUserno(string userNo);

        /// <summary>
        /// 获取用户编号的最大值
        /// </summary>
        string GetMaxUserNo();

        /// <summary>
        /// 获取新的用户编号
        /// </summary>
        string GetNewUserNo();

        /// <summary>
        /// 获得用户版本号
        /// </summary>
        int GetVersion();

        /// <summary>
        /// 获取用户信息
        /// </summary>
        UserModel GetUser(int autoId);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        UserModel GetUser(string userNo);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        UserModel GetUserByName(string userName);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        List<UserModel> GetUsers(List<string> userNo);

        /// <summary>
        /// 验证身份是否唯一
        /// </summary>
        bool IsExistFromIdentityNo(string identityNo);

        /// <summary>
        /// 查询用户姓名是否存在
        /// </summary>
        bool IsExistFromName(string userName);

        /// <summary>
        /// 插入用户信息
        /// </summary>
        bool InsertUserInfo(UserModel user);

        /// <summary>
        /// 修改用户信息
        /// </summary>
        bool UpdateUserInfo(UserModel user);

        /// <summary>
        /// 修改用户名
        /// </summary>
        bool UpdateUserName(string userNo, string userName);

        /// <summary>
        /// 修改用户房间号
        /// </summary>
        bool UpdateUserRoom(string userNo, int roomId);

        /// <summary>
        /// 修改用户同步状态
        /// </summary>
        int UpdateUserInfoUploadStatus(long autoID, int uploadStatus);

        /// <summary>
        /// 修改用户人Id
        /// </summary>
        int UpdateUserInfoPersonCode(long autoID, string personCode);

        /// <summary>
        /// 获取用户集合
        /// </summary>
        List<UserModel> GetUserList(UserConditionModel condition);

        /// <summary>
        /// 获取指定数量用户集合
        /// </summary>
        List<UserModel> GetUserListByCount(int count, UserConditionModel condition);

        /// <summary>
        /// 接收中心发送过来指令，获取同步数据数
        /// </summary>
        /// <param name="task">MQ指令信息</param>
        /// <param name="count">数量</param>
        List<UserModel> GetUserListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 指定ID获取用户集合
        /// </summary>
        List<UserModel> GetUserListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        /// <summary>
        /// 获取交账通长连接需要的用户数据
        /// </summary>
        List<UserModel> GetUserListForDORVIREL();


        /// <summary>
        /// 修改用户上传状态
        /// </summary>
        int UpdateUserUploadStatus(string userNo, int status);

        /// <summary>
        /// 同步对应智慧停车系统对应ID
        /// </summary>
        bool UpdateItemId(Dictionary<string, string> list);

        /// <summary>
        /// 获取用户状态
        /// </summary>
        int GetUserStatus(string userNo);

        /// <summary>
        /// 获取用户状态
        /// </summary>
        int GetUserStatusByCardNo(string cardNo);

        /// <summary>
        /// 通过用户账号或卡号获取用户状态
        /// </summary>
        int GetUserStatusByID(string id, Common.IDType idType);

        /// <summary>
        /// 获得用户照片版本号
        /// </summary>
        int GetPhotoVersion();

        /// <summary>
        /// 获取用户照片
        /// </summary>
        UserPhotoModel GetPhotoInfo(string userNo);

        /// <summary>
        /// 获取照片信息
        /// </summary>
        List<UserPhotoModel> GetPhotoList(UserConditionModel condition);

        /// <summary>
        /// 通过车牌号或卡号获取照片
        /// </summary>
        UserPhotoModel GetPhotoInfoByID(string id, Common.IDType idType);

        /// <summary>
        /// 获取同步版本后的照片集合
        /// </summary>
        List<UserPhotoModel> GetSpecCountPhotoListAfter(int syncVersion, int maxReturnCount);

        /// <summary>
        /// 获取同步版本后的同步版本不为空的照片集合
        /// </summary>
        List<UserPhotoModel> GetAllPhotoListAfter(int syncVersion);

        /// <summary>
        /// 获取户用信息的备用卡号
        /// </summary>
        string GetBankCardNoByID(string id, Common.IDType idType);

        /// <summary>
        /// 通过车牌获取绑定的用户账号
        /// </summary>
        string GetUserNoByCarNumber(string carNumber);

        /// <summary>
        /// 通过用户身份ID删除用户绑定的车辆信息
        /// </summary>
        bool DeleteFromIdentityNo(string identityNo);

        /// <summary>
        /// 通过用户账号删除绑定的车辆信息
        /// </summary>
        bool DeleteByUserNo(string userNo);

        /// <summary>
        /// 自动生成UserNo
        /// </summary>
        /// <param name="prefix">前缀</param>
        string GetAutoUserNo(string prefix);

        /// <summary>
        /// 通过人的id 获取用户信息
        /// </summary>
        UserModel GetUserBy(string personCode);

        /// <summary>
        /// 通过人员第三方单位ID更新人员部门
        /// </summary>
        int UpdateDeptIdByThirdpartyPID();

        /// <summary>
        /// 通过人的id 删除用户信息
        /// </summary>
        int DeleteUserByPersonCode(string personCode);

        /// <summary>
        /// 通过身份证号获取用户信息
        /// </summary>
        UserModel GetUserByIdentityNo(string identityNo);

        /// <summary>
        /// Returns UserModel, while UserService.GetExamineCompanyUser returns ResResult. A service
        /// implementation that delegates here has to wrap the result rather than hand it back as it
        /// is.
        /// </summary>
        UserModel GetExamineCompanyUser(string userNo);

        /// <summary>
        /// Returns int here but ResResult in UserService. The int has to be turned into a result
        /// object before it reaches service callers.
        /// </summary>
        int UpdateExamineCompanyUser(string userNo, string thirdUserID);
    }
}
