using System;
using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Pub.SyncTask;

namespace tordenia.os.Pub.User
{
    /// <summary>
    /// 用户信息服务接口
    /// </summary>
    [ServiceContract]
    public interface UserService
    {
        /// <summary>
        /// 判断用户编号是否存在
        /// </summary>
        [OperationContract]
        bool IsExistFromUserno(string userNo);

        /// <summary>
        /// 获得版本号
        /// </summary>
        [OperationContract]
        int GetVersion();

        /// <summary>
        /// 获取用户信息
        /// </summary>
        UserModel GetUser(int autoId);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        [OperationContract]
        UserModel GetUser(string userNo);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        [OperationContract]
        List<UserModel> GetUsers(List<string> userNos);

        /// <summary>
        /// 验证身份证是否已存在
        /// </summary>
        [OperationContract]
        bool IsExistFromIdentityNo(string identityNo);

        /// <summary>
        /// 查询用户姓名是否存在
        /// </summary>
        [OperationContract]
        bool IsExistFromName(string userName);

        /// <summary>
        /// 通过用户身份ID删除用户绑定的车辆信息
        /// </summary>
        [OperationContract]
        bool DeleteFromIdentityNo(string identityNo);

        /// <summary>
        /// 通过用户账号删除绑定的车辆信息
        /// </summary>
        [OperationContract]
        bool DeleteByUserNo(string userNo);

        /// <summary>
        /// 插入用户信息
        /// </summary>
        [OperationContract]
        bool InsertUserInfo(UserModel user);

        /// <summary>
        /// 修改用户信息
        /// </summary>
        [OperationContract]
        bool UpdateUserInfo(UserModel user);

        /// <summary>
        /// 修改用户名
        /// </summary>
        [OperationContract]
        bool UpdateUserName(string userNo, string userName);

        /// <summary>
        /// 修改用户房间号
        /// </summary>
        [OperationContract]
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
        [OperationContract]
        List<UserModel> GetUserList(UserConditionModel condition);

        /// <summary>
        /// 获取指定数量用户集合
        /// </summary>
        [OperationContract]
        List<UserModel> GetUserListByCount(int count, UserConditionModel condition);

        /// <summary>
        /// 接收中心发送过来指令，获取同步数据数
        /// </summary>
        /// <param name="task">MQ指令信息</param>
        /// <param name="count">数量</param>
        [OperationContract]
        List<UserModel> GetUserListByTask(MQCommandGetTaskModel task, int count, DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// 指定ID获取用户集合
        /// </summary>
        [OperationContract]
        List<UserModel> GetUserListByIds(MQCommandGetTaskModel task, List<string> recordIds);

        /// <summary>
        /// 获取交账通长连接需要的用户数据
        /// </summary>
        [OperationContract]
        List<UserModel> GetUserListForDORVIREL();


        /// <summary>
        /// 修改用户上传状态
        /// </summary>
        int UpdateUserUploadStatus(string userNo, int status);

        /// <summary>
        /// 同步对应智慧停车系统对应ID
        /// </summary>
        [OperationContract]
        bool UpdateItemId(Dictionary<string, string> list);

        /// <summary>
        /// 获取用户状态
        /// </summary>
        [OperationContract]
        int GetUserStatus(string userNo);

        /// <summary>
        /// 获取用户状态
        /// </summary>
        [OperationContract]
        int GetUserStatusByCardNo(string cardNo);

        /// <summary>
        /// 通过用户账号或卡号获取用户状态
        /// </summary>
        [OperationContract]
        int GetUserStatusByID(string id, Common.IDType idType);

        /// <summary>
        /// 获得用户照片版本号
        /// </summary>
        [OperationContract]
        int GetPhotoVersion();

        /// <summary>
        /// 获取用户照片
        /// </summary>
        [OperationContract]
        UserPhotoModel GetPhotoInfo(string userNo);

        /// <summary>
        /// 获取照片信息
        /// </summary>
        [OperationContract]
        List<UserPhotoModel> GetPhotoList(UserConditionModel condition);

        /// <summary>
        /// 通过ID获取照片
        /// </summary>
        [OperationContract]
        UserPhotoModel GetPhotoInfoByID(string id, Common.IDType idType);

        /// <summary>
        /// 获取同步版本后的照片集合
        /// </summary>
        [OperationContract]
        List<UserPhotoModel> GetSpecCountPhotoListAfter(int syncVersion, int maxReturnCount);

        /// <summary>
        /// 获取同步版本后的同步版本不为空的照片集合
        /// </summary>
        [OperationContract]
        List<UserPhotoModel> GetAllPhotoListAfter(int syncVersion);

        /// <summary>
        /// 获取户用信息的备用卡号
        /// </summary>
        [OperationContract]
        string GetBankCardNoByID(string id, Common.IDType idType);

        /// <summary>
        /// 通过车牌获取绑定的用户账号
        /// </summary>
        [OperationContract]
        string GetUserNoByCarNumber(string carNumber);

        /// <summary>
        /// 自动生成UserNo
        /// </summary>
        /// <param name="prefix">前缀</param>
        [OperationContract]
        string GetAutoUserNo(string prefix);


        /// <summary>
        /// 通过人的id 获取用户信息
        /// </summary>
        [OperationContract]
        UserModel GetUserBy(string personCode);

        /// <summary>
        /// 通过人员第三方单位ID更新人员部门
        /// </summary>
        [OperationContract]
        int UpdateDeptIdByThirdpartyPID();

        /// <summary>
        /// 通过人的id 删除用户信息
        /// </summary>
        [OperationContract]
        int DeleteUserByPersonCode(string personCode);


        /// <summary>
        /// Exposed over WCF and returns ResResult instead of the UserModel the DAO gives back, so
        /// clients receive the outcome as ResResult. ResResult must stay serializable by WCF for
        /// this operation to work.
        /// </summary>
        [OperationContract]
        ResResult GetExamineCompanyUser(string userNo);

        /// <summary>
        /// userNo and thirdUserID become element names in the WCF message, so renaming either one
        /// breaks existing clients. Returns ResResult, where the DAO method of the same name
        /// returns int.
        /// </summary>
        [OperationContract]
        ResResult UpdateExamineCompanyUser(string userNo, string thirdUserID);
        /// <summary>
        /// 通过身份证号获取用户信息
        /// </summary>
        [OperationContract]
        UserModel GetUserByIdentityNo(string identityNo);
    }
}
