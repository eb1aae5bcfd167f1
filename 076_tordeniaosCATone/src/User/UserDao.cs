using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// User data access. Most writers return an int result count, and the password methods expect
    /// values already encrypted by the caller.
    /// </summary>
    public interface UserDao
    {
        #region 修改方法

        /// <summary>
        /// 增加用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        int AddUser(UserModel user);

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        int DeleteUser(int userId);

        /// <summary>
        /// 删除用户并记录删除用户的ID
        /// </summary>
        /// <param name="userId">当前用户</param>
        /// <param name="deletedUserId">被删除的用户</param>        
        /// <returns></returns>
        int DeleteUser(int userId, int deletedUserId);

        /// <summary>
        /// 更新用户信息
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        int UpdateUser(UserModel user);

        /// <summary>
        /// 更新用户的状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        int UpdateUserStatus(int userId, int status);

        /// <summary>
        /// 更新微信UserId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wxUserId"></param>
        /// <param name="wxOpenId"></param>
        /// <returns></returns>
        int UpdateWxUserId(int userId, string wxUserId, string wxOpenId);

        /// <summary>
        /// 更新微信小程序UserId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wxUserId"></param>
        /// <param name="wxOpenId"></param>
        /// <returns></returns>
        int UpdateWxMiniUserId(int userId, string wxUserId, string wxOpenId);

        /// <summary>
        /// 更新阿里的UserId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="aliUserId"></param>
        /// <returns></returns>
        int UpdateAliUserId(int userId, string aliUserId);
        /// <summary>
        /// 更新百度的UserId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="baiduOpenId"></param>
        /// <returns></returns>
        int UpdateBaiduOpenId(int userId, string baiduOpenId);

        /// <summary>
        /// 重置【*加密后的*】密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        int ResetPassword(int userId, string newPassword);

        /// <summary>
        /// 重置【*加密后的*】密码
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        int ResetPassword(string mobile, string newPassword);

        /// <summary>
        /// 变更【*加密后的*】密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        int ChangePassword(int userId, string password);

        /// <summary>
        /// 修改手机号码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="Mobile"></param>
        /// <returns></returns>
        int UpdateMobile(int userId, string mobile);
        #endregion

        #region 查询方法


        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        UserModel GetUser(int userId);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="complexId"></param>
        /// <returns></returns>
        UserModel GetUser(string complexId);
        
        /// <summary>
        /// Looks up a user by mobile number, the same key that ResetPassword(string mobile, ...)
        /// uses.
        /// </summary>
        UserModel GetUserByMobile(string mobile);
        /// <summary>
        /// 根据区域,获取物业管理员
        /// </summary>
        /// <param name="AreaId">区域Id</param>
        /// <returns>用户数据实体</returns>
        UserModel GetPropertyManager(int areaId);

        /// <summary>
        /// 获取指定微信用户ID的用户
        /// </summary>
        /// <param name="wxuserid"></param>
        /// <returns></returns>
        UserModel GetUserByWxUserId(string wxUserId);

        /// <summary>
        /// 获取指定预约识别快捷支付的用户详细信息
        /// </summary>
        /// <param name="wxuserid"></param>
        /// <returns></returns>
        UserModel GetUserByWxOpenId(string wxOpenId);

        /// <summary>
        /// 获取指定支付宝用户ID的用户
        /// </summary>
        /// <param name="alipayuserid"></param>
        /// <returns></returns>
        UserModel GetUserByAliUserId(string aliUserId);


        /// <summary>
        /// 根据调用者(区域管理员/普通用户)取用户列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        List<UserModel> GetUserList(UserConditionModel condition);

        /// <summary>
        /// The overload with no parameters has no condition or paging, so it returns every app
        /// user.
        /// </summary>
        List<UserModel> GetAppUserList();

        /// <summary>
        /// 取用户列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        List<UserModel> GetAppUserList(UserConditionModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// 取可对讲物业管理员
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        List<UserModel> GetIntercomAdminList(UserConditionModel condition, DBQueryFormat queryFormat);
        /// <summary>
        /// 取可对讲物业管理员个数
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        int GetIntercomAdminCount(UserConditionModel condition);
        /// <summary>
        /// 获取用户最大ID（取数注意最大ID包含足够冗余）
        /// </summary>
        /// <returns></returns>
        int GetMaxId();

        /// <summary>
        /// 根据查询条件获取APP用户数量
        /// </summary>
        /// <param name="condition">筛选条件</param>
        /// <returns></returns>
        int GetAppUserCount(UserConditionModel condition);
        /// <summary>
        /// 区域、部门是否存在部门管理员
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="deptNo"></param>
        /// <returns></returns>
        List<UserModel> GetDeptCommissioners(int areaId, string deptNo);
        /// <summary>
        /// 取得责任人有的报警联防人
        /// </summary>
        /// <param name="areaId">区域ID</param>
        /// <returns></returns>
        List<UserModel> GetSecurityCommissioners(int areaId);

        /// <summary>
        /// 查询系统用户数
        /// </summary>
        /// <returns></returns>
        int GetSysUserCount();
        #endregion

        #region 区域收费管理人

        /// <summary>
        /// 获取有收费管理权限的人员
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        List<UserModel> GetAppChargeManageUsers(int areaId);

        /// <summary>
        /// 取消某人的收费管理权限
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        int DeleteAppChargeManageUser(int areaId, int userId);

        /// <summary>
        /// 取消小区内所有人的收费管理权限
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        int DeleteAppChargeManageUsers(int areaId);

        /// <summary>
        /// 判断指定用户是否收费管理人员
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool IsExistsChargeManageUser(int areaId, int userId);

        /// <summary>
        /// 添加管理人员
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        int AddChargeManageUser(ManageUserModel user);
        #endregion

        #region 设置微信支付宝订阅
        /// <summary>
        /// 变更用户微信订阅设置
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool UpdateWXIsSubscribed(int userId,bool wxIsSubscribed);
        /// <summary>
        /// 变更当前用户支付宝订阅设置
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool UpdateAlipayIsSubscribed(int userId, bool alipayIsSubscribed);
        #endregion
    }
}
