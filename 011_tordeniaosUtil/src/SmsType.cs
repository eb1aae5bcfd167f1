namespace tordenia.os.Util
{
    /// <summary>
    /// No explicit numbers, so each value is its position from 0: UserRegister 0 through
    /// ParkDodgingTollPay 23. Add new types at the end to keep the existing numbers.
    /// </summary>
    public enum  SmsType
    {
        UserRegister,   //用户注册
        ShakeRegister,  //摇车卡注册
        ShakeRetrieve,  //摇车卡找回密码
        ResetPassword,  //平台重置密码
        NoticeInPark,   //一键停车通知
        GuestRegisterSuccess,   //访客车注册成功
        RefundAuthNo,   //证明退款提示助理短信
        LockSmsIP,      //锁定短信IP
        StopSmsService, //停止短信服务
        RestartingBaseCenter, //正在重启基础中心
        RestartedBaseCenter,  //已重启基础中心
        BindCard,       //绑定车牌
        Login,          //上座登录
        ApplyVisitorOrder,  //提交访客车订单通知
        AgreeVisitorOrder,  //同意访客单申请
        RejectVisitorOrder, //拒绝访客单申请
        GuestRegisterApply, //访客车向车位申请
        GuestRegisterFailed, //访客车申请失败
        OpenEinvoiceRemindNumber,//助理上座开通电子发票获取验证码提示短信
        ApplyVisitorOrderAuthNo,//助理授权成功提示提交访客车订单通知
        ApplyBookingOrder,  //提交预约单通知
        AgreeBookingOrder,  //同意预约单申请
        RejectBookingOrder,  //拒绝预约单申请
        ParkDodgingTollPay, //停车点逃车费缴费
        // The kinds below are the ones the platform's visitor, booking, invoice and dodging-toll notices send.
        Visitor_Apply_NeedApprove,
        Visitor_Apply_NotApproveOK,
        Visitor_Apply_Approve,
        VisitorMessage,
        VisitorMessageConfirm_1,
        VisitorMessageConfirm_2,
        BookingResult,
        BookingSuccess,
        BookingFail,
        EInvoiceRemind,
        电子发票余量提醒,
        CarFugeDodgeTollInfo
    }
}
