namespace tordenia.CATone.WSProxy {
    using System;
    using tordenia.CATone.WSModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CAToneUserWebService.UserService")]
    public interface CAToneUserWebService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/AddUser", ReplyAction="http://tempuri.org/UserService/AddUserResponse")]
        tordenia.CATone.WSModel.ResResult AddUser(tordenia.CATone.WSModel.UserModel user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/DeleteUser", ReplyAction="http://tempuri.org/UserService/DeleteUserResponse")]
        tordenia.CATone.WSModel.ResResult DeleteUser(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateUser", ReplyAction="http://tempuri.org/UserService/UpdateUserResponse")]
        tordenia.CATone.WSModel.ResResult UpdateUser(tordenia.CATone.WSModel.UserModel user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateUserStatus", ReplyAction="http://tempuri.org/UserService/UpdateUserStatusResponse")]
        tordenia.CATone.WSModel.ResResult UpdateUserStatus(int userId, int status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateUserHeadPic", ReplyAction="http://tempuri.org/UserService/UpdateUserHeadPicResponse")]
        tordenia.CATone.WSModel.ResResult UpdateUserHeadPic(int userId, string headPic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateWxUserId", ReplyAction="http://tempuri.org/UserService/UpdateWxUserIdResponse")]
        tordenia.CATone.WSModel.ResResult UpdateWxUserId(int userId, string wxUserId, string wxOpenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateWxMiniUserId", ReplyAction="http://tempuri.org/UserService/UpdateWxMiniUserIdResponse")]
        tordenia.CATone.WSModel.ResResult UpdateWxMiniUserId(int userId, string wxUserId, string wxOpenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateAliUserId", ReplyAction="http://tempuri.org/UserService/UpdateAliUserIdResponse")]
        tordenia.CATone.WSModel.ResResult UpdateAliUserId(int userId, string aliUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateBaiduOpenId", ReplyAction="http://tempuri.org/UserService/UpdateBaiduOpenIdResponse")]
        tordenia.CATone.WSModel.ResResult UpdateBaiduOpenId(int userId, string baiduOpenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ResetPassword", ReplyAction="http://tempuri.org/UserService/ResetPasswordResponse")]
        tordenia.CATone.WSModel.ResResult ResetPassword(int userId, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ResetPasswordByMobile", ReplyAction="http://tempuri.org/UserService/ResetPasswordByMobileResponse")]
        tordenia.CATone.WSModel.ResResult ResetPasswordByMobile(string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetUser", ReplyAction="http://tempuri.org/UserService/GetUserResponse")]
        tordenia.CATone.WSModel.ResResult GetUser(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetUserByComplexId", ReplyAction="http://tempuri.org/UserService/GetUserByComplexIdResponse")]
        tordenia.CATone.WSModel.ResResult GetUserByComplexId(string complexId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetUserByWxUserId", ReplyAction="http://tempuri.org/UserService/GetUserByWxUserIdResponse")]
        tordenia.CATone.WSModel.ResResult GetUserByWxUserId(string wxUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetUserByWxOpenId", ReplyAction="http://tempuri.org/UserService/GetUserByWxOpenIdResponse")]
        tordenia.CATone.WSModel.ResResult GetUserByWxOpenId(string wxOpenId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetUserByAliUserId", ReplyAction="http://tempuri.org/UserService/GetUserByAliUserIdResponse")]
        tordenia.CATone.WSModel.ResResult GetUserByAliUserId(string aliUserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetUserList", ReplyAction="http://tempuri.org/UserService/GetUserListResponse")]
        tordenia.CATone.WSModel.ResResult GetUserList(tordenia.CATone.WSModel.UserConditionModel condition);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetAppUserList", ReplyAction="http://tempuri.org/UserService/GetAppUserListResponse")]
        tordenia.CATone.WSModel.ResResult GetAppUserList(tordenia.CATone.WSModel.UserConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetIntercomAdminList", ReplyAction="http://tempuri.org/UserService/GetIntercomAdminListResponse")]
        tordenia.CATone.WSModel.ResResult GetIntercomAdminList(tordenia.CATone.WSModel.UserConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ValidateEmail", ReplyAction="http://tempuri.org/UserService/ValidateEmailResponse")]
        tordenia.CATone.WSModel.ResResult ValidateEmail(int userId, string sign);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ValidateEmailUnique", ReplyAction="http://tempuri.org/UserService/ValidateEmailUniqueResponse")]
        tordenia.CATone.WSModel.ResResult ValidateEmailUnique(int userId, string email);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/Login", ReplyAction="http://tempuri.org/UserService/LoginResponse")]
        tordenia.CATone.WSModel.ResResult Login(int userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/LoginByComplex", ReplyAction="http://tempuri.org/UserService/LoginByComplexResponse")]
        tordenia.CATone.WSModel.ResResult LoginByComplex(string complexId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/LoginAdmin", ReplyAction="http://tempuri.org/UserService/LoginAdminResponse")]
        tordenia.CATone.WSModel.ResResult LoginAdmin(int userId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/LoginAdminByComplex", ReplyAction="http://tempuri.org/UserService/LoginAdminByComplexResponse")]
        tordenia.CATone.WSModel.ResResult LoginAdminByComplex(string complexId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/RequestUser", ReplyAction="http://tempuri.org/UserService/RequestUserResponse")]
        tordenia.CATone.WSModel.ResResult RequestUser(int userId, int requestedUserId, tordenia.CATone.WSModel.UserType requestType, int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/RequestManager", ReplyAction="http://tempuri.org/UserService/RequestManagerResponse")]
        tordenia.CATone.WSModel.ResResult RequestManager(int userId, int requestedUserId, tordenia.CATone.WSModel.UserType requestType, int areaId, string deptNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/RequestManagerByModel", ReplyAction="http://tempuri.org/UserService/RequestManagerByModelResponse")]
        tordenia.CATone.WSModel.ResResult RequestManagerByModel(tordenia.CATone.WSModel.UserRelationModel userRelation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ConfirmRequest", ReplyAction="http://tempuri.org/UserService/ConfirmRequestResponse")]
        tordenia.CATone.WSModel.ResResult ConfirmRequest(long requestId, long msgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/RejectRequestByArea", ReplyAction="http://tempuri.org/UserService/RejectRequestByAreaResponse")]
        tordenia.CATone.WSModel.ResResult RejectRequestByArea(long requestId, long msgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/AcceptRequest", ReplyAction="http://tempuri.org/UserService/AcceptRequestResponse")]
        tordenia.CATone.WSModel.ResResult AcceptRequest(long requestId, long msgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/RejectRequestByUser", ReplyAction="http://tempuri.org/UserService/RejectRequestByUserResponse")]
        tordenia.CATone.WSModel.ResResult RejectRequestByUser(long requestId, long msgId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetUserRequest", ReplyAction="http://tempuri.org/UserService/GetUserRequestResponse")]
        tordenia.CATone.WSModel.ResResult GetUserRequest(long requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetAppUserList4NormalUser", ReplyAction="http://tempuri.org/UserService/GetAppUserList4NormalUserResponse")]
        tordenia.CATone.WSModel.ResResult GetAppUserList4NormalUser(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetAppUserList4NormalUser2", ReplyAction="http://tempuri.org/UserService/GetAppUserList4NormalUser2Response")]
        tordenia.CATone.WSModel.ResResult GetAppUserList4NormalUser2(tordenia.CATone.WSModel.UserConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UseAppUser", ReplyAction="http://tempuri.org/UserService/UseAppUserResponse")]
        tordenia.CATone.WSModel.ResResult UseAppUser(int userId, long requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/SuspendAppUser", ReplyAction="http://tempuri.org/UserService/SuspendAppUserResponse")]
        tordenia.CATone.WSModel.ResResult SuspendAppUser(int userId, long requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/DeleteAppUser", ReplyAction="http://tempuri.org/UserService/DeleteAppUserResponse")]
        tordenia.CATone.WSModel.ResResult DeleteAppUser(int userId, long requestId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetAppUserCount", ReplyAction="http://tempuri.org/UserService/GetAppUserCountResponse")]
        tordenia.CATone.WSModel.ResResult GetAppUserCount();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetSysUserCount", ReplyAction="http://tempuri.org/UserService/GetSysUserCountResponse")]
        tordenia.CATone.WSModel.ResResult GetSysUserCount();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetAppUserCount4NormalUser", ReplyAction="http://tempuri.org/UserService/GetAppUserCount4NormalUserResponse")]
        tordenia.CATone.WSModel.ResResult GetAppUserCount4NormalUser(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetMyAppUserList", ReplyAction="http://tempuri.org/UserService/GetMyAppUserListResponse")]
        tordenia.CATone.WSModel.ResResult GetMyAppUserList(int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ChangePassword", ReplyAction="http://tempuri.org/UserService/ChangePasswordResponse")]
        tordenia.CATone.WSModel.ResResult ChangePassword(int userId, string oldPassword, string newPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateUserConfig", ReplyAction="http://tempuri.org/UserService/UpdateUserConfigResponse")]
        tordenia.CATone.WSModel.ResResult UpdateUserConfig(tordenia.CATone.WSModel.UserConfigModel userConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/SendMobileAuthNo", ReplyAction="http://tempuri.org/UserService/SendMobileAuthNoResponse")]
        tordenia.CATone.WSModel.ResResult SendMobileAuthNo(string mobile, tordenia.CATone.WSModel.SmsType smsType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ValidateMobileAuthNo", ReplyAction="http://tempuri.org/UserService/ValidateMobileAuthNoResponse")]
        tordenia.CATone.WSModel.ResResult ValidateMobileAuthNo(string mobile, string authNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/ValidateMobileUnique", ReplyAction="http://tempuri.org/UserService/ValidateMobileUniqueResponse")]
        tordenia.CATone.WSModel.ResResult ValidateMobileUnique(int userId, string mobile);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/SaveAppleDeviceToken", ReplyAction="http://tempuri.org/UserService/SaveAppleDeviceTokenResponse")]
        tordenia.CATone.WSModel.ResResult SaveAppleDeviceToken(string deviceSN, string deviceToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateWXIsSubscribed", ReplyAction="http://tempuri.org/UserService/UpdateWXIsSubscribedResponse")]
        tordenia.CATone.WSModel.ResResult UpdateWXIsSubscribed(int userId, bool wxIsSubscribed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/UpdateAlipayIsSubscribed", ReplyAction="http://tempuri.org/UserService/UpdateAlipayIsSubscribedResponse")]
        tordenia.CATone.WSModel.ResResult UpdateAlipayIsSubscribed(int userId, bool alipayIsSubscribed);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/GetAppChargeManageUsers", ReplyAction="http://tempuri.org/UserService/GetAppChargeManageUsers")]
        tordenia.CATone.WSModel.ResResult GetAppChargeManageUsers(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/DeleteAppChargeManageUser", ReplyAction="http://tempuri.org/UserService/DeleteAppChargeManageUser")]
        tordenia.CATone.WSModel.ResResult DeleteAppChargeManageUser(int areaId, int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/DeleteAppChargeManageUsers", ReplyAction="http://tempuri.org/UserService/DeleteAppChargeManageUsers")]
        tordenia.CATone.WSModel.ResResult DeleteAppChargeManageUsers(int areaId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/IsExistsChargeManageUser", ReplyAction="http://tempuri.org/UserService/IsExistsChargeManageUser")]
        tordenia.CATone.WSModel.ResResult IsExistsChargeManageUser(int areaId, int userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/UserService/AddChargeManageUser", ReplyAction="http://tempuri.org/UserService/AddChargeManageUser")]
        tordenia.CATone.WSModel.ResResult AddChargeManageUser(tordenia.CATone.WSModel.ManageUserModel user);
    }
}
