using System.ServiceModel;
using System.Net.Mail;
using System.Web;
using System.Transactions;
using Newtonsoft.Json;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.CATone.Msg;
using tordenia.os.WSModel;
using tordenia.os.WSProxy;
using tordenia.os.CATone.Log;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using tordenia.os.CATone.SysInfoSet;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// User account contract. The listed known types let ResResult carry user, relation and message
    /// payloads.
    /// </summary>
    [ServiceContract]
    [ServiceKnownType(typeof(UserModel))]
    [ServiceKnownType(typeof(UserRelationModel))]
    [ServiceKnownType(typeof(MsgModel))]
    public interface UserService
    {
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult Login(int userId, string password);
        /// <summary>
        /// 小区登录
        /// </summary>
        /// <param name="complexId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult LoginByComplex(string complexId, string password);

        /// <summary>
        /// 专用服务端服务
        /// 后台管理平台用户登录，成功后返回用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult LoginAdmin(int userId, string password);

        /// <summary>
        /// 专用服务端服务
        /// 后台管理平台用户登录，成功后返回用户信息
        /// </summary>
        /// <param name="complexId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult LoginAdminByComplex(string complexId, string password);

        #region 修改方法
        /// <summary>
        /// 增加用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddUser(UserModel user);

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteUser(int userId);

        /// <summary>
        /// 更新用户
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>        
        [OperationContract]
        ResResult UpdateUser(UserModel user);

        /// <summary>
        /// 更新用户状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateUserStatus(int userId, int status);

        /// <summary>
        /// 专用服务端服务，更新头像
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="headPic"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateUserHeadPic(int userId, string headPic);

        /// <summary>
        /// 更新微信UserId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wxUserId"></param>
        /// <param name="wxOpenId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateWxUserId(int userId, string wxUserId, string wxOpenId);

        /// <summary>
        /// 更新微信小程序UserId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="wxUserId"></param>
        /// <param name="wxOpenId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateWxMiniUserId(int userId, string wxUserId, string wxOpenId);

        /// <summary>
        /// 更新阿里用户支付宝Id
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="aliUserId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAliUserId(int userId, string aliUserId);

        /// <summary>
        /// 更新百度支付用户百度OpenId
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="baiduOpenId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateBaiduOpenId(int userId, string baiduOpenId);

        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ResetPassword(int userId, string email);

        /// <summary>
        /// Resets the password keyed by mobile number; it pairs with UserDao.ResetPassword(string
        /// mobile, ...).
        /// </summary>
        [OperationContract]
        ResResult ResetPasswordByMobile(string mobile);
        /// <summary>
        /// 验证邮箱地址
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="sign"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateEmail(int userId, string sign);

        /// <summary>
        /// 验证Email的唯一性
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="email"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateEmailUnique(int userId, string email);
        /// <summary>
        /// 更改密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="oldPassword"></param>
        /// <param name="newPassword"></param>
        [OperationContract]
        ResResult ChangePassword(int userId, string oldPassword, string newPassword);

        /// <summary>
        /// 取消并合用户
        /// </summary>
        /// <param name="replacedUser"></param>
        /// <param name="replaceUser"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult CombineUser(UserModel replacedUser, UserModel replaceUser);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUser(int userId);

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="complexId"></param>
        /// <returns></returns>
        [OperationContract]        
        ResResult GetUserByComplexId(string complexId);
        /// <summary>
        /// 获取指定微信UserId的用户
        /// </summary>
        /// <param name="wxUserId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUserByWxUserId(string wxUserId);
        /// <summary>
        /// 获取指定预约识别快捷支付的用户详细信息
        /// </summary>
        /// <param name="wxOpenid"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUserByWxOpenId(string wxOpenId);

        /// <summary>
        /// 获取指定支付宝ID的用户
        /// </summary>
        /// <param name="aliUserId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUserByAliUserId(string aliUserId);

        /// <summary>
        /// 由服务器重分发调用，用于如区域的物业管理员、区域所有用户获取特殊情景下的用户列表
        /// 该函数对先前的函数GetUserList(UserConditionModel condition)功能重作分配，以供网络告医院等特殊项目使用
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUserList(UserConditionModel condition);

        /// <summary>
        /// 获取有权限查看的用户列表，用于APP对列表的查询（用管理员ID添加用户信息前的列表查询）
        /// </summary>
        /// <param name="condition">筛选条件</param>
        /// <param name="queryFormat">数据格式说明</param>        
        /// <returns></returns>
        [OperationContract]
        ResResult GetAppUserList(UserConditionModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 取可对讲管理员（协助APP添加物业管理员之前的筛选）
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="queryFormat"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetIntercomAdminList(UserConditionModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 根据查询条件获取APP用户数量，用于APP对列表的查询（用管理员ID添加用户信息前的列表查询）
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAppUserCount();

        /// <summary>
        /// 查询系统用户数
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetSysUserCount();
        /// <summary>
        /// 变更微信订阅设置
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateWXIsSubscribed(int userId, bool wxIsSubscribed);
        /// <summary>
        /// 变更支付宝订阅设置
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="alipayIsSubscribed"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UpdateAlipayIsSubscribed(int userId, bool alipayIsSubscribed);
        #endregion

        #region 收费管理人
        /// <summary>
        /// 取得收费管理人
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAppChargeManageUsers(int areaId);

        /// <summary>
        /// 取消某人的收费管理权限
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteAppChargeManageUser(int areaId, int userId);

        /// <summary>
        /// 取消小区内所有人的收费管理权限
        /// </summary>
        /// <param name="areaId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteAppChargeManageUsers(int areaId);

        /// <summary>
        /// 判断指定用户是否收费管理人员
        /// </summary>
        /// <param name="areaId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult IsExistsChargeManageUser(int areaId, int userId);

        /// <summary>
        /// 添加管理人员
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AddChargeManageUser(ManageUserModel user);
        #endregion

        #region 用户关系
        /// <summary>
        /// 对已有用户关系的APP用户进行请求
        /// </summary>
        /// <param name="userId">请求者ID</param>
        /// <param name="requestedUserId">被请求者ID</param>
        /// <param name="requestType">请求者类型</param>
        /// <param name="areaId">区域ID</param>
        /// <returns></returns>
        [OperationContract]
        ResResult RequestUser(int userId, int requestedUserId, UserType requestType, int areaId);

        /// <summary>
        /// 添加物业管理员
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestedUserId"></param>
        /// <param name="requestType"></param>
        /// <param name="areaId"></param>
        /// <param name="deptNo"></param>        
        /// <returns></returns>
        [OperationContract]
        ResResult RequestManager(int userId, int requestedUserId, UserType requestType, int areaId, string deptNo, string deptName = null);

        /// <summary>
        /// 添加管理员关系
        /// </summary>
        /// <param name="userRelation"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult RequestManagerByModel(UserRelationModel userRelation);

        /// <summary>
        /// 区域管理员确认刚刚创建的请求
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ConfirmRequest(long requestId, long msgId);

        /// <summary>
        /// 区域管理员拒绝刚刚创建的请求
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult RejectRequestByArea(long requestId, long msgId);

        /// <summary>
        /// 用户确认请求
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult AcceptRequest(long requestId, long msgId);

        /// <summary>
        /// 用户拒绝请求
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="msgId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult RejectRequestByUser(long requestId, long msgId);

        /// <summary>
        /// 当前用户将一关连用户设为使用状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult UseAppUser(int userId, long requestId);

        /// <summary>
        /// 当前用户将一关连用户设为暂停状态
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SuspendAppUser(int userId, long requestId);

        /// <summary>
        /// 当前用户删除一关连用户，兼具解约的功能
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="requestId"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult DeleteAppUser(int userId, long requestId);

        /// <summary>
        /// 获取指定请求的详细信息
        /// </summary>
        /// <param name="requestId">请求标识</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetUserRequest(long requestId);

        #endregion

        #region 查询管辖内用户

        /// <summary>
        /// 指定用户查询管辖内用户列表
        /// </summary>
        /// <param name="userId">指定用户</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAppUserList4NormalUser(int userId);

        /// <summary>
        /// 指定用户获取管辖内用户个数
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        ResResult GetAppUserCount4NormalUser(int userId);

        /// <summary>
        /// 指定用户查询管辖内用户列表（分页）
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryFormat">分页</param>        
        /// <returns></returns>
        [OperationContract]
        ResResult GetAppUserList4NormalUser2(UserConditionModel condition, DBQueryFormat queryFormat);

        /// <summary>
        /// 查询本人管辖的用户
        /// </summary>
        /// <param name="userId">专人</param>
        /// <returns></returns>
        [OperationContract]
        ResResult GetMyAppUserList(int userId);
        #endregion

        #region 用户配置
        /// <summary>
        /// Replaces the user's configuration from the model; the user it applies to is taken from
        /// inside the model.
        /// </summary>
        [OperationContract]
        ResResult UpdateUserConfig(UserConfigModel userConfig);
        #endregion

        #region 发送验证码
        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="mobile">手机号</param>
        /// <param name="smsType">短信类型</param>
        /// <returns></returns>
        [OperationContract]
        ResResult SendMobileAuthNo(string mobile, SmsType smsType);

        /// <summary>
        /// 验证验证码是否有效
        /// </summary>
        /// <param name="mobile"></param>
        /// <param name="authNo"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateMobileAuthNo(string mobile, string authNo);
        /// <summary>
        /// 验证手机号的唯一性
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="mobile"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult ValidateMobileUnique(int userId, string mobile);
        #endregion

        #region 苹果用户Ios Token
        /// <summary>
        /// 更新APP的IosToken
        /// </summary>
        /// <param name="deviceSN"></param>
        /// <param name="deviceToken"></param>
        /// <returns></returns>
        [OperationContract]
        ResResult SaveAppleDeviceToken(string deviceSN, string deviceToken);
        #endregion
    }
}
