using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.Util.Result
{
    /// <summary>
    /// Two shapes share this class. DataContract serialization sees only errcode, errmsg and Data,
    /// while ToJObject writes only success, message, code and model.
    /// </summary>
    [DataContract]
    public class ResJsonResult : JsonResult
    {

        /// <summary>
        /// 错误码：0 表示成功，!0 表示失败
        /// </summary>
        [DataMember(Name = "errcode")]
        public int ErrCode { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        [DataMember(Name = "errmsg", EmitDefaultValue = false)]
        public string ErrMsg { get; set; }

        /// <summary>
        /// 结果：true 成功，false 表示失败
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 错误码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 返回的数据
        /// </summary>
        public JValue Data { get; set; }

        /// <summary>
        /// Serialized under the name "Data". The JValue property of that name is not a data member,
        /// so the two do not collide.
        /// </summary>
        [DataMember(Name = "Data")]
        public Object Data2 { get; set; }

        /// <summary>
        /// The payload goes under "model", the same key as the request envelope. ErrCode, ErrMsg
        /// and Data2 are not included.
        /// </summary>
        public override JObject ToJObject()
        {
            JObject result = new JObject();
            result["success"] = this.Success;
            result["message"] = this.Message;
            result["code"] = this.Code;
            // Data is a JValue, so only a scalar payload can be held here.
            result["model"] = Data;
            return result;
        }

        /// <summary>
        /// All four keys must be present, because a missing key yields null before Type is
        /// read.
        /// </summary>
        public static ResJsonResult Create(JObject jObject)
        {
            return new ResJsonResult
            {
                Success = jObject["success"].Type != JTokenType.Null ? jObject["success"].ToObject<bool>() : false,
                Message = jObject["message"].Type != JTokenType.Null ? jObject["message"].ToString() : null,
                Code = jObject["code"].Type != JTokenType.Null ? jObject["code"].ToString() : null,
                Data = jObject["model"].Type != JTokenType.Null ? jObject["model"] as JValue : null,
            };
        }
    }

    /// <summary>
    /// 全局错误代码
    /// </summary>
    public class GlobalErrCode
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const int Success = 0;
        /// <summary>
        /// 失败
        /// </summary>
        public const int Failed = 1;
        /// <summary>
        /// 已存在
        /// </summary>
        public const int Existed = 2;
        /// <summary>
        /// 不存在
        /// </summary>
        public const int NotExist = 3;
        /// <summary>
        /// 小区信息不存在
        /// </summary>
        public const int AreaNotExist = 4;
        /// <summary>
        /// 用户不存在
        /// </summary>
        public const int UserNotExist = 5;
        /// <summary>
        /// 请求用户不存在
        /// </summary>
        public const int RequestUserNotExist = 6;
        /// <summary>
        /// 被请求用户不存在
        /// </summary>
        public const int RequestedUserNotExist = 7;
        /// <summary>
        /// 物业管理人员不存在
        /// </summary>
        public const int PropertyManagerNotExist = 8;

        /// <summary>
        /// 管理员类型无效
        /// </summary>
        public const int InvalidRequestedUserType = 9;
        /// <summary>
        /// 权限不足
        /// </summary>
        public const int NoRight = 10;

        /// <summary>
        /// 待确认邮箱
        /// </summary>
        public const int WaitingForConfirmingEmail = 20;

        /// <summary>
        /// 待完成注册
        /// </summary>
        public const int WaitingForFinishingRegister = 21;

        /// <summary>
        /// 请求头部的签名为空
        /// </summary>
        public const int EmptySign = 30;
        /// <summary>
        /// 请求头部的签名不正确
        /// </summary>
        public const int InvalidSign = 31;
        /// <summary>
        /// 手机号已被其他用户注册
        /// </summary>
        public const int RegisteredMobile = 32;
        /// <summary>
        /// 邮箱已被其他用户注册
        /// </summary>
        public const int RegisteredEmail = 33;
        /// <summary>
        /// 用户被锁定
        /// </summary>
        public const int LockedUser = 34;

        /// <summary>
        /// 密码错误
        /// </summary>
        public const int InvalidPassword = 35;
        /// <summary>
        /// 用户已被暂停
        /// </summary>
        public const int SuspendUser = 36;

        /// <summary>
        /// 该用户已退出登录
        /// </summary>
        public const int Logout = 37;

        /// <summary>
        /// 验证码为空
        /// </summary>
        public const int EmptyAuthCode = 38;
        /// <summary>
        /// 小区为空
        /// </summary>
        public const int EmptyAreaID = 39;

        /// <summary>
        /// 绑定的车牌对应的业主拥有多张月卡，有歧义，不能更新入场车场
        /// </summary>
        public const int MultipleCardOnCardBind = 40;

        /// <summary>
        /// 手机号码为空
        /// </summary>
        public const int EmptyMobile = 41;

        /// <summary>
        /// 业主已经入场
        /// </summary>
        public const int AlreadyInPark = 50;
        
        /// <summary>
        /// 验证码已发送
        /// </summary>
        public const int MsgSended = 60;

        /// <summary>
        /// 锁车消息不存在
        /// </summary>
        public const int LockCarMsgNotExist = 61;

        /// <summary>
        /// 无订单
        /// </summary>
        public const int EmptyOrder = 70;

        /// <summary>
        /// 无订单编号
        /// </summary>
        public const int EmptyOrderNo = 71;

        /// <summary>
        /// 订单号不存在
        /// </summary>
        public const int NotExistOrder = 72;

        /// <summary>
        /// 车牌号为空
        /// </summary>
        public const int EmptyLicensePlate = 73;

        /// <summary>
        /// 无效的小区ID
        /// </summary>
        public const int InvalidArea = 80;

        /// <summary>
        /// 重复交易
        /// </summary>
        public const int RepeatTrade = 511;

        /// <summary>
        /// 无免密支付
        /// </summary>
        public const int NoAuth4PayNoPsw = 512;

        /// <summary>
        /// 打开电子发票超时
        /// </summary>
        public const int EInvoiceOpenTimeout = 513;

        /// <summary>
        /// 支付功能被锁定
        /// </summary>
        public const int PayLocked = 514;

        /// <summary>
        /// 打开电子发票失败
        /// </summary>
        public const int EInvoiceOpenFailure = 515;

        /// <summary>
        /// 正在打开电子发票
        /// </summary>
        public const int EInvoiceOpening = 516;

        /// <summary>
        /// 电子发票已打开
        /// </summary>
        public const int EInvoiceOpened = 517;

        /// <summary>
        /// 不存在 电子发票
        /// </summary>
        public const int NotExistEInvoice = 518;

        /// <summary>
        /// 访客在黑名单中
        /// </summary>
        public const int VisitorInBlacklist = 532;

        /// <summary>
        /// 访客单日预约达到规定次数
        /// </summary>
        public const int VisitorSingleDayBooking = 533;

        //700 入场记录表

        /// <summary>
        /// 车辆未入场
        /// </summary>
        public const int NotInPark = 700;
        /// <summary>
        /// 无效的身份证
        /// </summary>
        public const int InvalidCardInID = 701;

        //710 出场记录表

        public const int InvalidParkOutDetail = 710;

        /// <summary>
        /// 停车预约，等待审批
        /// </summary>
        public const int ParkBookingApproving = 720;

        /// <summary>
        /// 锁定短信IP
        /// </summary>
        public const int LockedSmsIP = 730;

        //740 token返回错误信息
        /// <summary>
        /// 禁用刷新token
        /// </summary>
        public const int DisableRefreshingToken = 740;
        /// <summary>
        /// 获取token失败
        /// </summary>
        public const int FailedToGetToken = 741;
        /// <summary>
        /// 过期的token
        /// </summary>
        public const int ExpiredToken = 742;
        /// <summary>
        /// 不正确的token
        /// </summary>
        public const int InvalidToken = 743;



        /// <summary>
        /// 脸部数据为空
        /// </summary>
        public const int EmptyFaceData = 750;

        /// <summary>
        /// 设备无响应
        /// </summary>
        public const int NoResponse = 800;

        /// <summary>
        /// These are const values compiled into callers, so changing one needs every dependent
        /// assembly rebuilt.
        /// </summary>
        public const int NotSupported = 801;

        public const int TcpFailed = 802;

        /// <summary>
        /// 停车场未开通支付方式
        /// </summary>
        public const int NoPaymentConfig = 820;


    }//end class
}
