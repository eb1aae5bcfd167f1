using System;
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Common
{
    #region InOutFlag
    /// <summary>
    /// Bit-style values: InOut (3) equals In (1) | Out (2), so a flag test with &amp; matches both
    /// single directions.
    /// </summary>
    public class InOutFlag
    {
        public const int In = 1;
        public const int Out = 2;
        public const int InOut = 3;
    }
    #endregion

    #region DataUploadFlag

    /// <summary>
    /// Upload state stored as an int: 0 not yet sent, 1 sent, 2 invalid. DataSendStatus uses
    /// different numbers for similar states.
    /// </summary>
    public class DataUploadFlag
    {
        public const int UnSend = 0;
        public const int Sended = 1;
        public const int Invalid = 2;

    }
    #endregion DataUploadFlag

    public class Constants
    {
        /// <summary>
        /// Compared as a string, not an int, so it only matches the text "1".
        /// </summary>
        public const string SEND_TYPE_RETRY = "1";
        /// <summary>
        /// ResResult.ErrCode of a failed call (0 is success)
        /// </summary>
        public const int FAILURE = 1;
        public const int RESPONSE_RESULT_OK = 1;
        public const int RESPONSE_RESULT_NG = 0;
        /// <summary>
        /// The second result pair reverses the first, so 0 means OK here and 1 means NG. Check
        /// which convention a response uses before comparing, because RESPONSE_RESULT_OK2 equals
        /// RESPONSE_RESULT_NG.
        /// </summary>
        public const int RESPONSE_RESULT_OK2 = 0;
        public const int RESPONSE_RESULT_NG2 = 1;
        /// <summary>
        /// The "empty" markers are negative so they cannot be mistaken for a real status or id of 0
        /// or more. Berth and system item use -2 instead of -1, so compare against the matching
        /// constant, not a literal.
        /// </summary>
        public const int STATUS_EMPTY = -1;
        public const int BERTH_STATUS_EMPTY = -2;
        public const int SYSTYPE_ITEM_ID_EMPTY = -2;
        public const int OPER_RESULT_EMPTY = -1;
        public const int OPEN_MODE_EMPTY = -1;
        public const int DEVICE_ID_EMPTY = -1;
        /// <summary>
        /// 0 marks the root of the department and device trees, so a real node must never take id 0
        /// as its parent.
        /// </summary>
        public const int TOP_DEPT_PARENT_ID = 0;
        public const int TOP_DEVICE_PARENT_ID = 0;
        /// <summary>
        /// Fixed eight-character text used as a member effective-times value. It is kept as a
        /// string, so compare it as text.
        /// </summary>
        public const string MEMBER_EFFECTIVE_TIMES = "00000000";

        /// <summary>
        /// Maps a payment code to its display name. Codes 1 to 14 match PayType OfflinePay through
        /// PosAliPay one for one, e.g. 7 gives the WeChat name and PayType.WXPay is 7.
        /// </summary>
        public static string GetPayTypeName(int paytype)
        {
            // Default name returned whenever no case matches.
            string cPayTypeName = "未知";
            switch (paytype)
            {
                case 1:
                    cPayTypeName = "脱机时收费";
                    break;
                case 2:
                    cPayTypeName = "现金支付";
                    break;
                case 3:
                    cPayTypeName = "储值卡支付";
                    break;
                case 4:
                    cPayTypeName = "银行卡支付";
                    break;
                case 5:
                    cPayTypeName = "支付宝支付";
                    break;
                case 6:
                    cPayTypeName = "羊城通支付";
                    break;
                case 7:
                    cPayTypeName = "微信支付";
                    break;
                case 8:
                    cPayTypeName = "预约支付";
                    break;
                case 9:
                    cPayTypeName = "沪市通支付";
                    break;
                case 10:
                    cPayTypeName = "第三方支付";
                    break;
                case 11:
                    cPayTypeName = "支付宝免密支付";
                    break;
                case 12:
                    cPayTypeName = "先行后付";
                    break;
                case 13:
                    cPayTypeName = "POS通微信支付";
                    break;
                case 14:
                    cPayTypeName = "POS通支付宝支付";
                    break;

            }
            return cPayTypeName;
        }

    }

    /// <summary>
    /// Value 5 is not defined, so stored payment states jump from 4 to 6.
    /// </summary>
    public class PayStatus
    {
        public const int UnPaid = 0;
        public const int Free = 1;
        public const int TempPay = 2;
        public const int MonthlyToTempPay = 3;
        public const int RedListToTempPay = 4;
        public const int MonthlyPay = 6;
    }
    /// <summary>
    /// Tells how a card group member is identified. 2 and 3 share their numbers with IDType.CardNo
    /// and IDType.CardCode.
    /// </summary>
    public class CardGroupType
    {
        public const int Undefined = 0;  //未知
        public const int Group = 1;      //车主群
        public const int CardNo = 2;     //卡号
        public const int CardCode = 3;   //车辆ID
        public const int Monthly = 4;    //月卡免费
        public const int TimeLtd = 5;    //时间免费
        public const int StoredValue = 6; //储值卡 (number set here: the code names none)
    }

    public class ParkLotStatus
    {
        public const int Undefined = -1;      //未知
        public const int Empty = 0;      //空
        public const int HasCar = 1;     //有车
    }
    #region CatUserStatus
    /// <summary>
    /// Values match CatMsgSourceStatus members 1 to 33 one for one, so a cast between them keeps
    /// the meaning.
    /// </summary>
    public class CatUserStatus
    {
        public const int Use = 1;
        public const int Suspend = 2;
        public const int Delete = 3;
        public const int Lock = 4;
        public const int WaitingForConfirmingEmail = 20;
        public const int WaitingForFinishingRegister = 21;
        public const int ConfirmingByArea = 30;
        public const int ConfirmingByUser = 31;
        public const int RejectedByArea = 32;
        public const int RejectedByUser = 33;
        // names the CATone server (076) uses for the states above (as 074's client copy pairs them); NotExist has no number anywhere, so it follows on
        public const int Normal = Use;
        public const int Deactivated = Suspend;
        public const int Locked = Lock;
        public const int EmailNotValidated = WaitingForConfirmingEmail;
        public const int InfoNotEnough = WaitingForFinishingRegister;
        public const int NotExist = 34;
    }
    #endregion
    /// <summary>
    /// Same numbering as InOutFlag, where 3 means both directions.
    /// </summary>
    public class WSWorkMode
    {
        public const int In = 1;
        public const int Out = 2;
        public const int InOut = 3;
    }
    /// <summary>
    /// Unlike InOutFlag and WSWorkMode, InOut here is 5, not 3, and 3 means Management. Do not
    /// convert between these by value.
    /// </summary>
    public class TerminalType
    {
        public const int In = 1;
        public const int Out = 2;
        public const int Management = 3;
        public const int CenterCharge = 4;
        public const int InOut = 5;
    }

    public static class Comm
    {
        /// <summary>
        /// 判断是否空白字符串
        /// </summary>
        /// <returns>
        ///   <c>true</c> is white space, <c>false</c> otherwise.
        /// </returns>
        public static bool IsEmptyP(this string str)
        {
            return String.IsNullOrWhiteSpace(str);
        }
    }
    public class PayTerm
    {
        public const int ExitCharge = 1;
        public const int CenterCharge = 2;
    }
    public class WorkStationType
    {
        public const int Charge = 1;
        public const int Management = 2;
        public const int VideoMonitor = 3;
        public const int FlatPanel = 4;
    }
    public class StatusType
    {
        public const int Device = 1; //设备
        public const int Berth = 6; //车位
    }

    #region DealType

    /// <summary>
    /// Transaction kinds. The same actions are numbered differently in BuildType (Recharge 2 here,
    /// 1 there), so values must not be swapped between the two.
    /// </summary>
    public class DealType
    {
        /// <summary>
        /// 补贴发放
        /// </summary>
        public const int SubsidyPutOut = 1;
        /// <summary>
        /// 充值
        /// </summary>
        public const int Recharge = 2;
        /// <summary>
        /// 消费
        /// </summary>
        public const int Pay = 3;
        /// <summary>
        /// 冲正
        /// </summary>
        public const int Reversal = 4;
    }
    #endregion

    #region CardBindCheckItem
    /// <summary>
    /// Sent over data contracts. Only the members marked DataMember are serialized, and renaming
    /// one changes the wire contract.
    /// </summary>
    [Serializable, DataContract]
    public class CardBindCheckItem : ResultData
    {
        /// <summary>
        /// Static and reads configuration on every call, so a changed setting is seen by the next
        /// call.
        /// </summary>
        public static CardAuthType GetAuthType()
        {
            try
            {
                // Any failure while reading or parsing "card.auth.type" (missing key, non-numeric
                // text, overflow) is swallowed and falls back to CardAuthType.None, so a bad
                // setting silently disables card authentication instead of stopping startup.
                return (CardAuthType)(Int32.Parse(Config.Get("card.auth.type")));
            }
            catch (Exception)
            {
                return CardAuthType.None;
            }

        }

        #region field
        private string _licensePlate;
        [DataMember]
        public string LicensePlate
        {
            get { return _licensePlate; }
            set { _licensePlate = value; }
        }

        /// <summary>
        /// Second plate number kept next to the first, so one card can be checked against two
        /// plates.
        /// </summary>
        private string _licensePlate2;
        [DataMember]
        public string LicensePlate2
        {
            get { return _licensePlate2; }
            set { _licensePlate2 = value; }
        }

        private CardAuthType _authType;
        [DataMember]
        public CardAuthType AuthType
        {
            get { return _authType; }
            set { _authType = value; }
        }

        private ParkCardType _cardType;
        [DataMember]
        public ParkCardType CardType
        {
            get
            {
                return _cardType;
            }
            set
            {
                _cardType = value;
            }
        }

        private string _cardID;
        [DataMember]
        public string CardID
        {
            get
            {
                return _cardID;
            }
            set
            {
                _cardID = value;
            }
        }

        #endregion field

    }
    #endregion CardBindCheckItem

    /// <summary>
    /// Recharge, payment and reversal numbered from 1, one lower than the matching DealType values.
    /// </summary>
    public class BuildType
    {
        /// <summary>
        /// 充值
        /// </summary>
        public const int Recharge = 1;
        /// <summary>
        /// 消费
        /// </summary>
        public const int Payment = 2;
        /// <summary>
        /// 冲正
        /// </summary>
        public const int Reversal = 3;
    }

    #region UserStatus
    public class UserStatus
    {
        public const int Use = 1;
        public const int Suspend = 2;
        public const int Delete = 3;
        // names the CATone server (076) uses: 正常 (in use) and 删除 (deleted) are Use and Delete; 待定 (pending) has no number anywhere, so it follows on
        public const int 正常 = Use;
        public const int 删除 = Delete;
        public const int 待定 = 4;
        // names the RalraVia upload (017) uses for a paused and a cancelled (注销) user: Suspend and Delete (070's WsConstants
        // gives 3 as the cancelled account)
        public const int Pause = Suspend;
        public const int Logout = Delete;
    }
    #endregion

    #region AlarmLevel
    /// <summary>
    /// Lower value means higher severity from Emergency (1) to UnSure (6). Clear (7) and Restore
    /// (8) come after that range and are not severities.
    /// </summary>
    public enum AlarmLevel
    {
        /// <summary>
        /// 紧急
        /// </summary>
        Emergency = 1,
        /// <summary>
        /// 主要
        /// </summary>
        Major = 2,
        /// <summary>
        /// 次要
        /// </summary>
        Minor = 3,
        /// <summary>
        /// 警示
        /// </summary>
        Alarm = 4,
        /// <summary>
        /// 提示
        /// </summary>
        Info = 5,
        /// <summary>
        /// 不确定
        /// </summary>
        UnSure = 6,
        /// <summary>
        /// Not a severity level even though it follows UnSure numerically, so skip it in any "level
        /// at most N" test.
        /// </summary>
        Clear = 7,
        Restore = 8
    }

    #endregion AlarmLevel

    #region AlarmType
    /// <summary>
    /// Only the first member has a set value, so the rest are 2 to 6 by position. Inserting a
    /// member moves every later value.
    /// </summary>
    public enum AlarmType
    {
        /// <summary>
        /// 设备故障
        /// </summary>
        DeviceAlarm = 1,
        /// <summary>
        /// 通讯故障
        /// </summary>
        CommunicationAlarm,
        /// <summary>
        /// 软件/控制器故障
        /// </summary>
        SoftwareAlarm,
        /// <summary>
        /// 服务期
        /// </summary>
        ServiceAlarm,
        /// <summary>
        /// 开门错误
        /// </summary>
        AlarmOnDoError,
        /// <summary>
        /// 车位告警
        /// </summary>
        BerthStatus
    }
    #endregion AlarmType

    #region CardAuthType
    /// <summary>
    /// Only None and Mobile have set values, so Password is 2 and Composite is 3 by position. That
    /// matters because configuration stores the number.
    /// </summary>
    public enum CardAuthType
    {
        /// <summary>
        /// 无认证
        /// </summary>
        None = 0,
        /// <summary>
        /// 手机
        /// </summary>
        Mobile = 1,
        /// <summary>
        /// 密码
        /// </summary>
        Password,
        /// <summary>
        /// 复合认证
        /// </summary>
        Composite,
        /// <summary>
        /// the names the Pub card-bind check (tordenia.os.Pub.Card) uses: mobile number, ID number, name
        /// </summary>
        CardBindMobileAuth = Mobile,
        CardBindIdCode = 4,
        CardBindName = 5,
        /// <summary>
        /// the names the gate card-bind check (tordenia.os.Gate.Card) uses: none, ID number, fingerprint
        /// </summary>
        NoAuth = None,
        IDNO = CardBindIdCode,
        Fingerprint = 6,
        /// <summary>
        /// the names the access card-bind check (tordenia.os.Acss.Card) uses: ID card, ID card image
        /// </summary>
        IdentityCard = CardBindIdCode,
        IDImage = 7,
        TwoDimCodeAuth = 8, //二维码扫描验证 (number set here: the code names none)
        /// <summary>
        /// the names the cloud's card binding (076 CardBusiness) uses: real name, SMS code (mobile), password, SMS code and password
        /// </summary>
        REALNAME = CardBindName,
        SMSCODE = Mobile,
        PASSWORD = Password,
        SMSCODEANDPASSWORD = Composite
    }
    #endregion CardAuthType

    #region CardMaterial
    /// <summary>
    /// Values 2, 5 and 6 are not defined, so a numeric loop over the range hits undefined values.
    /// </summary>
    public enum CardMaterial
    {
        /// <summary>
        /// 一代卡  (IC卡)
        /// </summary>
        IC = 1,
        /// <summary>
        /// 二代卡  (二维码条码)
        /// </summary>
        BarCode = 3,
        /// <summary>
        /// 三代卡 车牌
        /// </summary>
        LicensePlate = 4,
        BankCard = 7,
        // the park order code (005) names these materials; no number stands for them anywhere, so they follow on
        时租卡,
        月居民卡和员工卡,
        代金卷,
        支付码,
        // the materials the cloud's exit-notice order code (076 CarBusiness) records, by its voucher: a plate-read car is
        // the plate material, a ticket (stick number) the barcode ticket, a monthly-rent car the monthly card; a user with
        // no car has no number anywhere, so it follows on
        EntryCarTicket = LicensePlate,
        Ticket = BarCode,
        CarCard = 月居民卡和员工卡,
        NoCar = 支付码 + 1,
        // the materials the cloud's order code (076 OrderBusiness) records by voucher: the plate is the plate material;
        // the centre code, the Alipay and the WeChat payment codes have no number anywhere, so they follow on
        WxLicensePlate = LicensePlate,
        CaCodeInCharInfo = NoCar + 1,
        ALIPAY_PAYMENT_CODE,
        WxPaymentCode,
    }
    #endregion CardMaterial

    #region CardReaderStatus
    public enum CardReaderStatus
    {
        Undefined = -1,
        UnWork = 0,
        Work = 1,
        Warning = 2



    }
    #endregion CardReaderStatus

    #region CatCardFuncType
    public enum CatCardFuncType
    {
        All = 0,
        /// <summary>
        /// 月租卡
        /// </summary>
        Monthly = 1,
        /// <summary>
        /// 车场自费卡
        /// </summary>
        Recharge = 2,
        /// <summary>
        /// 会员卡
        /// </summary>
        Acss = 3,
        Gate = 4,
        // the names the cloud's card binding (076 CardBusiness) uses: unspecified, ACSS (identity) card, stored-value
        // card, monthly card, gate (straight-through) card
        UNKNOWN = All,
        J2 = Acss,
        STORE = Recharge,
        MONTH = Monthly,
        SECCARD = Gate
    }
    #endregion CatCardFuncType

    #region CatMsgSourceStatus
    /// <summary>
    /// Shares its numbers with CatUserStatus and adds None (-1) and Undefined (0) for a missing
    /// source.
    /// </summary>
    public enum CatMsgSourceStatus
    {
        #region Undefined
        /// <summary>
        /// 无
        /// </summary>
        None = -1,
        /// <summary>
        /// Undefined
        /// </summary>
        Undefined = 0,
        #endregion

        #region CatUser
        /// <summary>
        /// 在用
        /// </summary>
        Use = 1,
        /// <summary>
        /// 暂停
        /// </summary>
        Suspend = 2,
        /// <summary>
        /// 删除
        /// </summary>
        Delete = 3,
        /// <summary>
        /// 锁定
        /// </summary>
        Lock = 4,
        /// <summary>
        /// 等待确认邮箱
        /// </summary>
        WaitingForConfirmingEmail = 20,
        /// <summary>
        /// 等待完成注册
        /// </summary>
        WaitingForFinishingRegister = 21,
        /// <summary>
        /// 认证中
        /// </summary>
        ConfirmingByArea = 30,
        /// <summary>
        /// 已认证
        /// </summary>
        ConfirmingByUser = 31,
        /// <summary>
        /// 认证被拒绝
        /// </summary>
        RejectedByArea = 32,
        /// <summary>
        /// 已拒绝
        /// </summary>
        RejectedByUser = 33,
        #endregion

        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        All,
        Apply,
        Approval,
        Approved,
        AreaRejectRequest,
        Confirm,
        Create,
        NeedApproval,
        NoPass,
        Normal,
        Refuse,
        RejectApproval,
        RelationRequest,
        ToConfirmRequest,
        UnApproved,
        UnKnow,
        Unlock,
        UserConfirmRequest,
        UserDeleted,
        UserRejectRequest,
        WaitTreate,
    };
    #endregion CatMsgSourceStatus

    #region CatMsgStatus

    public enum CatMsgStatus
    {
        /// <summary>
        /// 0
        /// </summary>
        New = 0 /* 新消息 */,
        /// <summary>
        /// 1
        /// </summary>
        Prompted = 1 /* 已弹出 */,
        /// <summary>
        /// 2
        /// </summary>
        Done = 2 /* 已处理 */,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        APPLE_MSG_STATE_SENT,
        Archived,
        HaveInBand,
        NotYetTreated,
        Pending,
        Primary,
        Processed,
        Read,
        Treated,
        Unread,
        // the car-in upload (076 ParkInDataUploadProcessor) resends a lock-car message whose sending failed; no number
        // stands for it anywhere, so it follows on
        Failure,
    }
    #endregion CatMsgStatus

    #region CatMsgType

    /// <summary>
    /// Value 1 is not defined, and All (0) is a filter value rather than a real message kind.
    /// </summary>
    public enum CatMsgType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 欢迎语
        /// </summary>
        Welcome = 2,
        /// <summary>
        /// 停车预约成功
        /// </summary>
        ParkBookSuccess = 3,
        /// <summary>
        /// 停车支付成功
        /// </summary>
        ParkPaySuccess = 4,
        /// <summary>
        /// 月卡支付成功
        /// </summary>
        MonthlyCardPaySuccess = 5,
        /// <summary>
        /// 卡充值成功
        /// </summary>
        CardRechargeSuccess = 6,
        /// <summary>
        /// 物管费支付成功
        /// </summary>
        PropertyChargePaySuccess = 7,
        /// <summary>
        /// 向车位点评
        /// </summary>
        CommentNotice = 8,
        /// <summary>
        /// 月卡支付通知
        /// </summary>
        MonthlyCardPayNotice = 9,
        /// <summary>
        /// 物管费支付通知
        /// </summary>
        PropertyChargePayNotice = 10,
        /// <summary>
        /// 通知用户有人想要请求泊位共享
        /// </summary>
        LockCarNotice = 11,
        // the name the car-in upload (076 ParkInDataUploadProcessor) uses for the lock-car notice
        LockCar = LockCarNotice,
        /// <summary>
        /// 通知用户请求泊位共享已成功
        /// </summary>
        UnlockCarNotice = 12,
        /// <summary>
        /// 通告信息
        /// </summary>
        Notice = 13,
        /// <summary>
        /// 优惠信息
        /// </summary>
        DiscountNotice = 14,
        /// <summary>
        /// 系统消息-邀请加入车主群
        /// </summary>
        RequestMsg = 15,
        /// <summary>
        /// system getting a confirm message
        /// </summary>
        ConfirmRequestMsg = 16,
        /// <summary>
        /// system accept the request
        /// </summary>
        AcceptRequestMsg = 17,
        /// <summary>
        /// 预约停车支付成功
        /// </summary>
        ParkBookPaySuccess = 18,
        /// <summary>
        /// 来访预约
        /// </summary>
        ApplyVisitorOrder = 19,
        /// <summary>
        /// 来访预约的同意审核
        /// </summary>
        ApproveVisitorOrderAgree = 20,
        /// <summary>
        /// 来访预约的拒绝审核
        /// </summary>
        ApproveVisitorOrderReject = 21,
        /// <summary>
        /// 访客预约
        /// </summary>
        ApplyGuestOrder = 22,
        /// <summary>
        /// 访客预约的同意审核
        /// </summary>
        ApproveGuestOrderAgree = 23,
        /// <summary>
        /// 访客预约的拒绝审核
        /// </summary>
        ApproveGuestOrderReject = 24,
        /// <summary>
        /// 账单提醒
        /// </summary>
        ApproveTollInfo = 25,
        /// <summary>
        /// 评论
        /// </summary>
        CommentMsg = 26,
        /// <summary>
        /// 停车入场通知
        /// </summary>
        ParkInMsg = 27,
        /// <summary>
        /// 打开停车导航
        /// </summary>
        InParkLocation = 28,
        /// <summary>
        /// 打开电子发票
        /// </summary>
        OpenEInvoice = 29,
        /// <summary>
        /// 停车预约审批拒绝 退款失败？
        /// </summary>
        ParkBookFail = 30,
        /// <summary>
        /// 停车预约审批同意
        /// </summary>
        ParkBookApprove = 31,
        /// <summary>
        /// 逃费支付
        /// </summary>
        ParkDodgingTollPay = 32,

        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        AppointmentGuest,
        AppointmentVisitor,
        Approve,
        Approved,
        CarRepair_Authorize,
        CarRepair_AuthorizeRequest,
        CarRepair_Completion,
        CarRepair_CompletionRequest,
        CarRepair_Review,
        ChargeFlow,
        ChargePrompt,
        ChargeRequest,
        CommNotice,
        ConfirmLock,
        ConfirmUnLock,
        DiscountMessage,
        DodgingToll,
        EInvoiceOpend,
        FatherRequest,
        GuestApprove,
        GuestApproved,
        GuestUnApprove,
        IployeeLeave,
        LockCarFlow,
        MalfunctionFlow,
        MonthCardPayApproved,
        NoPass,
        OpsNotice,
        ParkBook,
        ParkBookComment,
        ParkIn,
        ParkSuccess,
        PayApproved,
        PayMCardFeeSuccess,
        PayParkFeeSuccess,
        Refund,
        ReleaseLockCarFlow,
        Request,
        RequestAccepted,
        RequestConfirm,
        SubRequest,
        TollInfo,
        TollMsg,
        UnpaidTollMsg,
        UserRequest,
        VehicleAlarm_Collision,
        VehicleAlarm_HighTemp,
        VehicleAlarm_HighVoltage,
        VehicleAlarm_LowVehicle,
        VehicleEntryPrompt,
        VehicleOutPrompt,
        VehicleWarning,
        VisitorToVisited_Approve,
        VisitorToVisited_Approved,
        VisitorToVisited_UnApprove,
    }
    #endregion CatMsgType
    #region ChargeType
    /// <summary>
    /// Numbered from 0 by position, so the member order is the stored value.
    /// </summary>
    public enum ChargeType
    {
        /// <summary>
        /// 车场场内费用
        /// </summary>
        ParkCharge = 0,
        /// <summary>
        /// 月卡费用
        /// </summary>
        MonthlyCharge,
        /// <summary>
        /// 储值费用
        /// </summary>
        SCardCharge,
        /// <summary>
        /// 物管费用
        /// </summary>
        PropertyCharge,
        /// <summary>
        /// 预约停车费用
        /// </summary>
        ParkBookCharge,
        // names the park order code (005) uses for the same charges
        PayCharge = ParkCharge,
        MCardCharge = MonthlyCharge,
        // 5 is ParkDodgingTollPay in the centre's copy of this enum (103); this one has no number anywhere
        MCardQuery = 6,

        // 5 as the centre's copy (103) numbers the dodged-toll charge
        Dodging = 5,
        // the CATone server (076) sends None orders as the plain parking fee (CommitParkChargeInfo), which is ParkCharge
        None = ParkCharge,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on MCardQuery
        ParkCard = 7,
        Recharge,
        // other names of the charges above
        Park = ParkCharge,
        MonthCard = MonthlyCharge,
        StoreCard = SCardCharge,
    }
    #endregion ChargeType

    #region ControllerMagnetStatus
    public enum ControllerMagnetStatus
    {
        Undefined = -1,
        UnWork = 0,
        Work = 1,
        Warning = 2



    }
    #endregion ControllerMagnetStatus

    #region DataSendStatus
    /// <summary>
    /// The numbers differ from DataUploadFlag, where 1 means sent while Sending is 1 here.
    /// </summary>
    public enum DataSendStatus
    {
        /// <summary>
        /// 未知
        /// </summary>
        Undefined = -1,
        /// <summary>
        /// 未送出
        /// </summary>
        Unsend = 0,
        /// <summary>
        /// 送出中
        /// </summary>
        Sending = 1,
        /// <summary>
        /// 送出完成
        /// </summary>
        Sended = 2
    };
    #endregion DataSendStatus
    #region IDType
    public enum IDType
    {
        /// <summary>
        /// 未知
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// 用户编号
        /// </summary>
        UserNo = 1,
        /// <summary>
        /// 卡号
        /// </summary>
        CardNo = 2,
        /// <summary>
        /// 车辆ID
        /// </summary>
        CardCode = 3,
        /// <summary>
        /// 人员编号
        /// </summary>
        PersonNo = 4,
        /// <summary>
        /// 车牌号
        /// </summary>
        LicensePlate = 5,
        // the Syvonex car-in upload looks a card up by its plate under this name; no number stands for it anywhere, so it is LicensePlate
        StopVehicleInfo = LicensePlate,
        // the RalraVia car-out upload (017) looks a card up by its plate under this name; it is LicensePlate
        License = LicensePlate
    };
    #endregion IDType

    #region LockCarStatus
    public enum LockCarStatus
    {
        New = 0,
        Lock = 1,
        Unlock = 2,
        Cancel = 3,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        Agreed,
        AutoUnlockState,
        CheckState,
        Confirm,
        LockState,
        Locked,
        Over,
        ReceiveAgreed,
        Refuse,
        UnlockState,
        Unlocked,
        // the car-in upload (076 ParkInDataUploadProcessor) tells the owner a locked car came back; no number stands for
        // it anywhere, so it follows on
        DriverBack,
    }
    #endregion LockCarStatus

    #region MQCommandGetTaskStatus
    /// <summary>
    /// State of a Pub_MQCommandGetTask task; Init (0): its records are not yet copied to Pub_MQTaskTempData
    /// </summary>
    public enum MQCommandGetTaskStatus
    {
        Init = 0
    }
    #endregion MQCommandGetTaskStatus

    #region ErrorCode
    /// <summary>
    /// Result code of the Pub_MQTaskTempData_AddBatch procedure
    /// </summary>
    public enum ErrorCode
    {
        ERROR_CODE_OK = 0,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        UnSpecific,
        ErrCodeParkProcessOrderWhenCaCallWarrantFail,
        ErrCodeParkProcessOrderWhenCaUseWarrantFail,
        ErrCodeParkProcessOrderWhenCallWarrantFail,
        不存在此用户,
        客户端请求错误,
        控制车场客户端不支持命令,
        服务器处理客户端请求时发生系统错误,
        // other names of ERROR_CODE_OK
        OK = ERROR_CODE_OK,
        Success = ERROR_CODE_OK,
    }
    #endregion ErrorCode

    #region UploadStatus
    /// <summary>
    /// Result an uploader reports for a record: 1 sent, 2 failed
    /// </summary>
    public enum UploadStatus
    {
        Failure = 2,
        // the mark the RalraVia uploads (017) set on a sent record: 1, as the summary above gives it
        Uploaded = 1
    }
    #endregion UploadStatus

    #region DataPackageStatus
    /// <summary>
    /// PackageHead.Status of a package this side sends as a request
    /// </summary>
    public enum DataPackageStatus
    {
        Request = 1
    }
    #endregion DataPackageStatus

    #region MonDeviceType
    public enum MonDeviceType
    {
        /// <summary>
        /// 车位
        /// </summary>
        Berth = 1,
        /// <summary>
        /// 门禁控制器
        /// </summary>
        AcssController = 3,
        /// <summary>
        /// 停车控制器
        /// </summary>
        ParkController = 4,
        /// <summary>
        /// PC
        /// </summary>
        PC = 11,
        /// <summary>
        /// 视频控制器
        /// </summary>
        Video = 12,
        // added for 017's ClientCommunicatorCyveLia and DataConverter (gate controller, workstation, checkpoint camera; gate, broadcast host, acquisition system): the numbers are not in the tree
        PassGate = 13,
        DVRCompose = 14,
        DVRShareDunCamera = 15,
        Gate = 16,
        Broadcast = 17,
        Acquisition = 18
    };
    #endregion
    #region OrderStatus
    /// <summary>
    /// All (-1) is used only as a query filter and should not be stored as an order state.
    /// </summary>
    public enum OrderStatus
    {
        All = -1,//查询参数专用值
        /// <summary>
        /// 待支付
        /// </summary>
        WaitingPay = 0,
        /// <summary>
        /// 支付成功
        /// </summary>
        SuccessPay = 1,
        /// <summary>
        /// 取消支付
        /// </summary>
        CancelPay = 2,
        /// <summary>
        /// 退款中
        /// </summary>
        RefundIng = 3,
        /// <summary>
        /// 退款成功
        /// </summary>
        RefundSuccess = 4,
        /// <summary>
        /// 退款失败
        /// </summary>
        RefundFail = 5,
        // names the park order code (005) uses for the same states
        OrderPaycomplete = SuccessPay,
        Paid = SuccessPay,
        OrderCancel = CancelPay,
        PayCancel = CancelPay,
        OrderRefundIng = RefundIng,
        OrderRefundComplete = RefundSuccess,
        OrderRefundFail = RefundFail,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on RefundFail
        Init = 6,
        PAYMENT,
        Complete,
        Cancel,
        Refund,
        // the state the SHHQV2 charge-pay controller (017) gives an order whose pay notice says not paid (payStatus other than 1); no number stands for it, so it follows on Refund
        Abnormal,
    }
    #endregion OrderStatus
    #region ParkCardType
    /// <summary>
    /// The values have gaps (6, 20, 26 to 29, 40 to 42), so use the names rather than ranges when
    /// testing.
    /// </summary>
    public enum ParkCardType
    {
        Undefined = 0,

        /// <summary>
        /// 操作员卡
        /// </summary>
        Operator = 1,
        /// <summary>
        /// 临停卡
        /// </summary>
        TimeRent = 6,
        /// <summary>
        /// 储值卡
        /// </summary>
        Recharge = 20,

        /// <summary>
        /// 月卡
        /// </summary>
        Monthly = 26,
        /// <summary>
        /// 时限卡
        /// </summary>
        TimeLtd = 27,
        /// <summary>
        /// 访客卡
        /// </summary>
        Visitor = 28,
        /// <summary>
        /// 会员访客卡 (number set here: the code names none)
        /// </summary>
        VisitorMember = 30,

        /// <summary>
        /// Vip卡
        /// </summary>
        Vip = 29,
        /// <summary>
        /// 普通卡
        /// </summary>
        Normal = 40,
        /// <summary>
        /// 金卡
        /// </summary>
        GoldenCard = 41,

        /// <summary>
        /// 白金卡
        /// </summary>
        PlatinumCard = 42,
        // the names the cloud's card binding (076 CardBusiness) uses: purse (stored value) and monthly card
        CTYPE_PURSE = Recharge,
        CTYPE_MONTH = Monthly,
        // the special park's member scorecard types (076 CardBusiness maps scorecard types 101, 102, 103 to these);
        // no number stands for them anywhere, so they take the scorecard type numbers
        HH = 101,
        LT = 102,
        QZ = 103,
        // the names ZENVELIO's entry/exit upload maps to the platform's card types (list 1, ordinary 2, VIP 3):
        // Ordinary and VIP are the 普通卡 and Vip卡 above; no number stands for List anywhere, so it takes the next free one
        Ordinary = Normal,
        VIP = Vip,
        List = 43
    };
    #endregion ParkCardType

    #region ParkVoucherType

    /// <summary>
    /// Value 2 is not defined. The default value 0 is CardNo.
    /// </summary>
    public enum ParkVoucherType
    {
        /// <summary>
        /// 卡号(默认)
        /// </summary>
        CardNo = 0,
        /// <summary>
        /// 车牌
        /// </summary>
        LicensePlate = 1,
        /// <summary>
        /// 限时车
        /// </summary>
        Barcode = 3,
        /// <summary>
        /// 图片识别
        /// </summary>
        CardNumNo = 4,
        // the names the cloud's charge code (076 ParkChargeInfo) uses: License is the plate voucher; FreeTime, the
        // voucher of a car without plate or card number, is taken as the time-limited car
        License = LicensePlate,
        FreeTime = Barcode,
        // the names the cloud's exit-notice code (076 CarBusiness) uses: the plate number is the plate voucher, the
        // stick (ticket) number the card number; a user id and a monthly rent have no number anywhere, so they follow on
        LicensePlateNumber = LicensePlate,
        StickNumber = CardNo,
        UserId = 5,
        MonthlyRent = 6,
        // the names the cloud's order code (076 OrderBusiness) uses: License_Plate is the plate voucher; no voucher
        // (the centre's code), the Alipay and the WeChat payment codes have no number anywhere, so they follow on
        License_Plate = LicensePlate,
        None = 7,
        ALIPAY_PAYMENT_CODE,
        WxPayCode,
    }
    #endregion ParkVoucherType

    #region PayType
    /// <summary>
    /// MobileApp is -1 and Undefined is 0. Values 1 to 14 match Constants.GetPayTypeName, and
    /// values from 15 on have no display name there.
    /// </summary>
    public enum PayType
    {
        /// <summary>
        /// APP交易
        /// </summary>
        MobileApp = -1,
        /// <summary>
        /// 预估付
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// 离线收费
        /// </summary>
        OfflinePay = 1,
        /// <summary>
        /// 现金
        /// </summary>
        CashPay = 2,
        /// <summary>
        /// 储值卡
        /// </summary>
        StoredCardPay = 3,
        /// <summary>
        /// 银行卡
        /// </summary>
        BankCardPay = 4,
        /// <summary>
        /// 支付宝
        /// </summary>
        AliPay = 5,
        /// <summary>
        /// 羊城通
        /// </summary>
        YctPay = 6,
        /// <summary>
        /// 微信
        /// </summary>
        WXPay = 7,
        /// <summary>
        /// 预约
        /// </summary>
        BookingPay = 8,
        /// <summary>
        /// 沪市通
        /// </summary>
        HstPay = 9,
        /// <summary>
        /// 第三方支付
        /// </summary>
        InterfacePay = 10,
        /// <summary>
        /// 支付宝免密支付
        /// </summary>
        AliPayNoPsw = 11,
        /// <summary>
        /// 后付
        /// </summary>
        AfterPay = 12,
        /// <summary>
        /// POS 微信
        /// </summary>
        PosWXPay = 13,
        /// <summary>
        /// POS 支付宝
        /// </summary>
        PosAliPay = 14,
        /// <summary>
        /// From here the numbers have gaps (22 to 29, 32 to 34, 40 to 43), so new members must not
        /// reuse those numbers if they are stored anywhere.
        /// </summary>
        CcbPayNoPsw = 15,
        CcbDragonPay = 16,
        CcbWxPay = 17,
        CcbAliPay = 18,
        CcbUmsPay = 19,
        UmsPayNoPsw = 20,
        ETCPay = 21,
        AbcPayNoPsw = 30,
        AbcC2BPay = 31,
        WXPayNoPsw = 35,
        PosC2BPay = 36,
        PRPay = 37,
        HzBankC2BPay = 38,
        BcmPay = 39,
        BocPay = 44,
        CmbPay = 45,
        SwiftpassC2BPay = 46,
        BankTransferAccounts = 47,
        SandPay = 48,
        UmsPayOnline = 49,
        UmsMopC2BPay = 50,
        AllinpayPay = 51,
        CmbMchordersPay = 52,
        IcbcPay = 53,
        TttfPay = 54,
        // numbers 55 to 59 and -2 are set here: the code names these pay systems without numbers
        YYCloudPay = 55,
        WxMini = 56,
        Balance = 57,
        BalanceV3 = 58,
        CloudPay = 59,
        /// <summary>
        /// 查询参数专用值
        /// </summary>
        all = -2,
        // names the park order code (005) uses: Unknow is its "no pay type given", ALL/ALIPAY/Cash stand for all/AliPay/CashPay;
        // the client ("Plus") WeChat and Alipay payments have no number anywhere, so they follow on
        Unknow = Undefined,
        ALL = all,
        ALIPAY = AliPay,
        Cash = CashPay,
        WXPlus = 60,
        AliPlus,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        AliPayPayment,
        AlipayPrecreate,
        AutoPay,
        CardAccount,
        FreePass,
        FujianYsMerchant,
        OtherMicroPaySs,
        OtherMicroPayWx,
        SelfNoPsw,
        UnifiedReceivablesQrcode,
        UnionpayMicro,
        UnionpayMicroYsf,
        WxAppIdPayment,
        Zoss,
        // other spellings of AliPay and WXPay
        Alipay = AliPay,
        WeChat = WXPay,
    }
    #endregion PayType

    #region ShakeDeviceType

    public enum ShakeDeviceType
    {
        /// <summary>
        /// 挡车器
        /// </summary>
        Door = 1
    };
    #endregion ShakeDeviceType

    #region StatusLevel
    /// <summary>
    /// Same numbers as AlarmLevel, so a cast between the two keeps the meaning. Keep both in step
    /// if either changes.
    /// </summary>
    public enum StatusLevel
    {
        /// <summary>
        /// 紧急
        /// </summary>
        Emergency = 1,
        /// <summary>
        /// 主要
        /// </summary>
        Major = 2,
        /// <summary>
        /// 次要
        /// </summary>
        Minor = 3,
        /// <summary>
        /// 警示
        /// </summary>
        Alarm = 4,
        /// <summary>
        /// 提示
        /// </summary>
        Info = 5,
        /// <summary>
        /// 不确定
        /// </summary>
        UnSure = 6,
        Clear = 7,
        Restore = 8
    };
    #endregion StatusLevel
    #region TotalInfoType
    public enum TotalInfoType
    {
        /// <summary>
        /// 新增app用户数
        /// </summary>
        NewAppUser = 1,
        /// <summary>
        /// 新缴费记录数
        /// </summary>
        NewParkPay = 2,
        /// <summary>
        /// 登录数
        /// </summary>
        Login = 3,
        /// <summary>
        /// 新增月卡支付记录
        /// </summary>
        NewMonthlyPay = 4,
        /// <summary>
        /// 停车出入场记录数
        /// </summary>
        CatParkInOut = 5,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        App,
        AppUserReg,
        MCardChargeDue,
        Online,
        ParkChargeDue,
        ParkPayOrder,
        SysLogin,
    }

    #endregion TotalInfoType
    #region UserType
    /// <summary>
    /// Owner has no set value and takes 3 from Tenant = 2. Moving it would change its value.
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// 全部
        /// </summary>
        All = 0,
        /// <summary>
        /// 普通用户
        /// </summary>
        NormalUser = 1,
        /// <summary>
        /// 租户
        /// </summary>
        Tenant = 2,
        /// <summary>
        /// 业主
        /// </summary>
        Owner,
        /// <summary>
        /// 户主
        /// </summary>
        HouseHolder = 4,
        /// <summary>
        /// 商家
        /// </summary>
        BusinessMan = 5,
        /// <summary>
        /// 小区委员
        /// </summary>
        SecurityCommissioner = 6,
        /// <summary>
        /// 部门委员
        /// </summary>
        DeptCommissioner = 7,
        /// <summary>
        /// 物管员
        /// </summary>
        PropertyManager = 10,

        /// <summary>
        /// 物管管理员
        /// </summary>
        PropertyOperator = 11,
        IntercomAdmin = 12,
        /// <summary>
        /// 匿名用户
        /// </summary>
        Anonymous = 98,
        /// <summary>
        /// 系统账户
        /// </summary>
        SysUser = 99,
        // operator roles the park order code (005) names; no number stands for them anywhere, so they follow on
        Cashier,
        Lijiajun,
        Captain,
        Operations,
        Conductor,
        Commander,
        Broadcast,
        InvoiceMaster,
        Admin,
        CompanyOwner,
        Yc,
        // members the CATone server (076) uses; no number stands for them anywhere in the tree, so they follow on
        Absadmin,
        AllUser,
        AreaAdmin,
        AreaManager,
        ChargeManager,
        Dept,
        HostManager,
        HostWorker,
        HouseOwner,
        IPC,
        Merchant,
        Null,
        Police,
        SelfPark,
        SysCompanyManager,
        SysManager,
        System,
        TalkbackManager,
        Unknow,
        UserAdmin,
        UserObserver,
        UserOwner,
        UserWriter,
        物业管理员社区,
        // the property manager under its Chinese name (the area's managers query)
        物业管理员 = PropertyManager,
    };
    #endregion UserType

    // enums the CATone server (076) uses that stood nowhere; only the members it uses, numbered in turn (no number stands for them anywhere in the tree)
    public enum RelationStatus
    {
        Normal,
        AreaRequest,
        UserRequest,
        AreaRejectRequest,
        UserRejectRequest,
        UserDeactivated,
        UserLocked,
    }

    public enum ResultCode
    {
        Fail,
        Exception,
    }

    public enum ResCode
    {
        Success,
        AreaNotExist,
        AdConfigExist,
        AdVendorNotExist,
        Error_TheOrderInvoiceIsOpened,
    }

    public enum AdPageType
    {
        MainPage,
        SearchCar,
        SwitchArea,
        MyAccount,
        InviteFriend,
    }

    public enum AdShowType
    {
        Image,
        Popup,
    }

    public enum AdVendorType
    {
        TordeNia,
        WanChengJiaMeng,
        Other,
    }

    public enum StatusValue
    {
        Active,
        Complete,
        Error,
    }

    public enum SuggestStatus
    {
        UnProcess,
        Processing,
        Finished,
    }

    public enum IntercomRecordStatus
    {
        // the record states of 074's IntercomStatus (Saying 4, Calling 2, Timeout 99)
        IntercomCalling = 4,
        OtherCalling = 2,
        TimeOut = 99,
    }

    public enum IntercomRequestStatus
    {
        Prepare,
    }

    public enum VisitorOrderStatus
    {
        审批中,
        已预约,
        已取消,
    }

    public enum GuestingOrderStatus
    {
        WAIT_APPROVE,
        PASS_APPROVE,
        NO_PASS_APPROVE,
    }

    public enum UserStatusType
    {
        Normal,
        AddAreaWaitOpen,
    }

    // 0 (or NULL) is an approval not yet closed: 076 closes only history rows with isnull(Status,0)=0
    public enum MCardChargeApprovalStatus
    {
        Used = 1,
        Invalid,
    }

    // numbered as 005's EInvoiceModel.Status comment gives them (3 开票失败, 4 开票成功, 8 开票中); 用户自行查询 has no number anywhere, so it follows on
    public enum EInvoiceStatus
    {
        开票失败 = 3,
        开票成功 = 4,
        开票中 = 8,
        用户自行查询,
    }

    public enum OpenInvoiceResult
    {
        暂无需开票,
        开票异常,
    }

    public enum OperType
    {
        LocalEdit,
        LocalDelete,
    }
}
