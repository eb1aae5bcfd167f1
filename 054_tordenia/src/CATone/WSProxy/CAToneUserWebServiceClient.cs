namespace tordenia.CATone.WSProxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CAToneUserWebServiceClient : System.ServiceModel.ClientBase<CAToneUserWebService>, CAToneUserWebService
    {
        public CAToneUserWebServiceClient()
        {
        }

        public CAToneUserWebServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public CAToneUserWebServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CAToneUserWebServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public CAToneUserWebServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public tordenia.CATone.WSModel.ResResult AddUser(tordenia.CATone.WSModel.UserModel user)
        {
            return base.Channel.AddUser(user);
        }

        public tordenia.CATone.WSModel.ResResult DeleteUser(int userId)
        {
            return base.Channel.DeleteUser(userId);
        }

        public tordenia.CATone.WSModel.ResResult UpdateUser(tordenia.CATone.WSModel.UserModel user)
        {
            return base.Channel.UpdateUser(user);
        }

        public tordenia.CATone.WSModel.ResResult UpdateUserStatus(int userId, int status)
        {
            return base.Channel.UpdateUserStatus(userId, status);
        }
        public tordenia.CATone.WSModel.ResResult UpdateUserHeadPic(int userId, string headPic)
        {
            return base.Channel.UpdateUserHeadPic(userId, headPic);
        }
        public tordenia.CATone.WSModel.ResResult UpdateWxUserId(int userId, string wxUserId, string wxOpenId)
        {
            return base.Channel.UpdateWxUserId(userId, wxUserId, wxOpenId);
        }

        public tordenia.CATone.WSModel.ResResult UpdateWxMiniUserId(int userId, string wxUserId, string wxOpenId)
        {
            return base.Channel.UpdateWxMiniUserId(userId, wxUserId, wxOpenId);
        }

        public tordenia.CATone.WSModel.ResResult UpdateAliUserId(int userId, string aliUserId)
        {
            return base.Channel.UpdateAliUserId(userId, aliUserId);
        }

        public tordenia.CATone.WSModel.ResResult UpdateBaiduOpenId(int userId, string baiduOpenId)
        {
            return base.Channel.UpdateBaiduOpenId(userId, baiduOpenId);
        }

        public tordenia.CATone.WSModel.ResResult ResetPassword(int userId, string email)
        {
            return base.Channel.ResetPassword(userId, email);
        }

        public tordenia.CATone.WSModel.ResResult ResetPasswordByMobile(string mobile)
        {
            return base.Channel.ResetPasswordByMobile(mobile);
        }

        public tordenia.CATone.WSModel.ResResult GetUser(int userId)
        {
            return base.Channel.GetUser(userId);
        }

        public tordenia.CATone.WSModel.ResResult GetUserByComplexId(string complexId)
        {
            return base.Channel.GetUserByComplexId(complexId);
        }

        public tordenia.CATone.WSModel.ResResult GetUserByWxUserId(string wxUserId)
        {
            return base.Channel.GetUserByWxUserId(wxUserId);
        }

        public tordenia.CATone.WSModel.ResResult GetUserByWxOpenId(string wxOpenId)
        {
            return base.Channel.GetUserByWxOpenId(wxOpenId);
        }

        public tordenia.CATone.WSModel.ResResult GetUserByAliUserId(string aliUserId)
        {
            return base.Channel.GetUserByAliUserId(aliUserId);
        }

        public tordenia.CATone.WSModel.ResResult GetUserList(tordenia.CATone.WSModel.UserConditionModel condition)
        {
            return base.Channel.GetUserList(condition);
        }

        public tordenia.CATone.WSModel.ResResult GetAppUserList(tordenia.CATone.WSModel.UserConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetAppUserList(condition, queryFormat);
        }

        public tordenia.CATone.WSModel.ResResult GetIntercomAdminList(tordenia.CATone.WSModel.UserConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetIntercomAdminList(condition, queryFormat);
        }

        public tordenia.CATone.WSModel.ResResult ValidateEmail(int userId, string sign)
        {
            return base.Channel.ValidateEmail(userId, sign);
        }

        public tordenia.CATone.WSModel.ResResult ValidateEmailUnique(int userId, string email)
        {
            return base.Channel.ValidateEmailUnique(userId, email);
        }

        public tordenia.CATone.WSModel.ResResult Login(int userId, string password)
        {
            return base.Channel.Login(userId, password);
        }

        public tordenia.CATone.WSModel.ResResult LoginByComplex(string complexId, string password)
        {
            return base.Channel.LoginByComplex(complexId, password);
        }

        public tordenia.CATone.WSModel.ResResult LoginAdmin(int userId, string password)
        {
            return base.Channel.LoginAdmin(userId, password);
        }

        public tordenia.CATone.WSModel.ResResult LoginAdminByComplex(string complexId, string password)
        {
            return base.Channel.LoginAdminByComplex(complexId, password);
        }

        public tordenia.CATone.WSModel.ResResult RequestUser(int userId, int requestedUserId, tordenia.CATone.WSModel.UserType requestType, int areaId)
        {
            return base.Channel.RequestUser(userId, requestedUserId, requestType, areaId);
        }

        public tordenia.CATone.WSModel.ResResult RequestManager(int userId, int requestedUserId, tordenia.CATone.WSModel.UserType requestType, int areaId, string deptNo)
        {
            return base.Channel.RequestManager(userId, requestedUserId, requestType, areaId, deptNo);
        }

        public tordenia.CATone.WSModel.ResResult RequestManagerByModel(tordenia.CATone.WSModel.UserRelationModel userRelation)
        {
            return base.Channel.RequestManagerByModel(userRelation);
        }

        public tordenia.CATone.WSModel.ResResult ConfirmRequest(long requestId, long msgId)
        {
            return base.Channel.ConfirmRequest(requestId, msgId);
        }

        public tordenia.CATone.WSModel.ResResult RejectRequestByArea(long requestId, long msgId)
        {
            return base.Channel.RejectRequestByArea(requestId, msgId);
        }

        public tordenia.CATone.WSModel.ResResult AcceptRequest(long requestId, long msgId)
        {
            return base.Channel.AcceptRequest(requestId, msgId);
        }

        public tordenia.CATone.WSModel.ResResult RejectRequestByUser(long requestId, long msgId)
        {
            return base.Channel.RejectRequestByUser(requestId, msgId);
        }

        public tordenia.CATone.WSModel.ResResult GetUserRequest(long requestId)
        {
            return base.Channel.GetUserRequest(requestId);
        }

        public tordenia.CATone.WSModel.ResResult GetAppUserList4NormalUser(int userId)
        {
            return base.Channel.GetAppUserList4NormalUser(userId);
        }

        public tordenia.CATone.WSModel.ResResult GetAppUserList4NormalUser2(tordenia.CATone.WSModel.UserConditionModel condition, tordenia.CATone.WSModel.DBQueryFormat queryFormat)
        {
            return base.Channel.GetAppUserList4NormalUser2(condition, queryFormat);
        }

        public tordenia.CATone.WSModel.ResResult UseAppUser(int userId, long requestId)
        {
            return base.Channel.UseAppUser(userId, requestId);
        }

        public tordenia.CATone.WSModel.ResResult SuspendAppUser(int userId, long requestId)
        {
            return base.Channel.SuspendAppUser(userId, requestId);
        }

        public tordenia.CATone.WSModel.ResResult DeleteAppUser(int userId, long requestId)
        {
            return base.Channel.DeleteAppUser(userId, requestId);
        }

        public tordenia.CATone.WSModel.ResResult GetAppUserCount()
        {
            return base.Channel.GetAppUserCount();
        }

        public tordenia.CATone.WSModel.ResResult GetSysUserCount()
        {
            return base.Channel.GetSysUserCount();
        }

        public tordenia.CATone.WSModel.ResResult GetAppUserCount4NormalUser(int userId)
        {
            return base.Channel.GetAppUserCount4NormalUser(userId);
        }

        public tordenia.CATone.WSModel.ResResult GetMyAppUserList(int userId)
        {
            return base.Channel.GetMyAppUserList(userId);
        }

        public tordenia.CATone.WSModel.ResResult ChangePassword(int userId, string oldPassword, string newPassword)
        {
            return base.Channel.ChangePassword(userId, oldPassword, newPassword);
        }

        public tordenia.CATone.WSModel.ResResult UpdateUserConfig(tordenia.CATone.WSModel.UserConfigModel userConfig)
        {
            return base.Channel.UpdateUserConfig(userConfig);
        }

        public tordenia.CATone.WSModel.ResResult SendMobileAuthNo(string mobile, tordenia.CATone.WSModel.SmsType smsType)
        {
            return base.Channel.SendMobileAuthNo(mobile, smsType);
        }
        public tordenia.CATone.WSModel.ResResult ValidateMobileAuthNo(string mobile, string authNo)
        {
            return base.Channel.ValidateMobileAuthNo(mobile, authNo);
        }
        public tordenia.CATone.WSModel.ResResult ValidateMobileUnique(int userId, string mobile)
        {
            return base.Channel.ValidateMobileUnique(userId, mobile);
        }
        public tordenia.CATone.WSModel.ResResult SaveAppleDeviceToken(string deviceSN, string deviceToken)
        {
            return base.Channel.SaveAppleDeviceToken(deviceSN, deviceToken);
        }
        public tordenia.CATone.WSModel.ResResult UpdateWXIsSubscribed(int userId, bool wxIsSubscribed)
        {
            return base.Channel.UpdateWXIsSubscribed(userId, wxIsSubscribed);
        }
        public tordenia.CATone.WSModel.ResResult UpdateAlipayIsSubscribed(int userId, bool alipayIsSubscribed)
        {
            return base.Channel.UpdateAlipayIsSubscribed(userId, alipayIsSubscribed);
        }
        public tordenia.CATone.WSModel.ResResult GetAppChargeManageUsers(int areaId)
        {
            return base.Channel.GetAppChargeManageUsers(areaId);
        }
        public tordenia.CATone.WSModel.ResResult DeleteAppChargeManageUser(int areaId, int userId)
        {
            return base.Channel.DeleteAppChargeManageUser(areaId, userId);
        }
        public tordenia.CATone.WSModel.ResResult DeleteAppChargeManageUsers(int areaId)
        {
            return base.Channel.DeleteAppChargeManageUsers(areaId);
        }
        public tordenia.CATone.WSModel.ResResult IsExistsChargeManageUser(int areaId, int userId)
        {
            return base.Channel.IsExistsChargeManageUser(areaId, userId);
        }
        public tordenia.CATone.WSModel.ResResult AddChargeManageUser(tordenia.CATone.WSModel.ManageUserModel user)
        {
            return base.Channel.AddChargeManageUser(user);
        }
    }
}
