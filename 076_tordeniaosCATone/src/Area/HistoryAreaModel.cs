/*
 * Carries a UserID together with an area's ID, name and address and an IsDefault flag. It also
 * holds the owner invoicing and visitor options grouped in the regions, audit dates and an
 * optional booking configuration. Every member is a plain auto-property with no logic, so values
 * pass unchanged between the serializer and callers. DataMember's IsRequired defaults to false, so
 * any member here, marked or not, may be missing from an incoming message. A missing member keeps
 * its type's default: false, 0, null or DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using tordenia.os.Park.Booking;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// Only members marked DataMember are serialized. Members without an explicit Order are written
    /// in alphabetical order, so moving properties within the class does not change the message
    /// layout. Renaming one does change it, because no Name is given.
    /// </summary>
    [DataContract]
    public class HistoryAreaModel
    {
        /// <summary>
        /// UserID is an int, so a message without it yields 0 rather than an error.
        /// </summary>
        [DataMember]
        public int UserID { get; set; }

        /// <summary>
        /// AreaID follows the same rule: a missing value means 0.
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// Strings stay null when absent, not empty, so callers checking for text should test for
        /// both null and empty.
        /// </summary>
        [DataMember]
        public string AreaName { get; set; }

        /// <summary>
        /// Address follows the same null-when-absent rule as AreaName.
        /// </summary>
        [DataMember]
        public string Address { get; set; }

        /// <summary>
        /// IsDefault is false both when the sender sends false and when it leaves the member out,
        /// so the two cases cannot be told apart on receipt.
        /// </summary>
        [DataMember]
        public bool IsDefault { get; set; }

        #region 车主开放

        /// <summary>
        /// 是否自动开具发票
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AutoInvoiceIsEnabled { get; set; }

        /// <summary>
        /// 是否支持车主红冲
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool CarOwnerRedInvoiceIsEnabled { get; set; }
        /// <summary>
        /// 定时开票时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public int AutoTiming { get; set; }

        /// <summary>
        /// 自动开票手机号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AutoMobile { get; set; }

        /// <summary>
        /// 自动开票邮箱
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AutoEmail { get; set; }

        /// <summary>
        /// 充值卡发票类型
        /// </summary>
        [DataMember(IsRequired = false)]
        public int RechargeCardInvoiceType { get; set; }

        #endregion

        #region 访客开放

        /// <summary>
        /// 是否开启访客访问记录自助查询验证码
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableGuestFaceRecognition { get; set; }

        /// <summary>
        /// 是否开启访客拍照功能
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NeedGuestFace { get; set; }

        /// <summary>
        /// 访客记录保留时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public int VisitorRetentionTime { get; set; }

        /// <summary>
        /// 访客记录确认类型
        /// </summary>
        [DataMember(IsRequired = false)]
        public int VisitorApprovalType { get; set; }

        /// <summary>
        /// 手持机访问权限
        /// </summary>
        [DataMember(IsRequired = false)]
        public int VisitorRequestRight { get; set; }

        /// <summary>
        /// 访客单位是否可选
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitedCell { get; set; }

        /// <summary>
        /// 访客单位列表是否显示公司
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitedCompany { get; set; }

        /// <summary>
        /// 给车主是否推送回收参数信息-微信
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PushWxRecoveryInfoToCarowners { get; set; }

        /// <summary>
        /// 给车主是否推送回收参数信息-短信
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PushMessageRecoveryInfoToCarowners { get; set; }

        /// <summary>
        /// 支付前是否要求弹出回收参数信息
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PopRecoveryInfoAfterPay { get; set; }

        /// <summary>
        /// 是否使用固定被访人
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableFixedVisitedUser { get; set; }

        /// <summary>
        /// 固定被访人手机号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VisitedUserMobile { get; set; }

        /// <summary>
        /// 固定被访人名称
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VisitedUserName { get; set; }

        /// <summary>
        /// 访客单位是否手动输入
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool InputVisitedCompany { get; set; }

        /// <summary>
        /// 访客预约进场是否需要短信验证
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitorMobileVerifyCode { get; set; }

        /// <summary>
        /// 是否启用微信标准支付消息模板
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableSimpleVisitorMsgTemplate { get; set; }

        /// <summary>
        /// 是否启用访客须知确认
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitorNotice { get; set; }

        /// <summary>
        /// 访客须知阅读时长
        /// </summary>
        [DataMember(IsRequired = false)]
        public int ReadTimeForVisitorNotice { get; set; }

        /// <summary>
        /// 访客须知内容
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VisitorNotice { get; set; }

        /// <summary>
        /// 访客绑定车场预约
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitorRelateParkBooking { get; set; }

        /// <summary>
        /// 限制访客申请时段
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitOnCurrentDay { get; set; }

        /// <summary>
        /// 访客单次预约
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorSingleDayBooking { get; set; }

        /// <summary>
        /// 启用全天不校验
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableQtbpmVisitor { get; set; }

        /// <summary>
        /// 访客中英文显示 
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorDoubleLang { get; set; }

        /// <summary>
        /// 隐藏身份证类型
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorHideIDType { get; set; }
        /// <summary>
        /// 隐藏身份证补位
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorHideID { get; set; }

        /// <summary>
        /// 允许入场提前分钟
        /// </summary>
        [DataMember(IsRequired = false)]
        public int DelayedAccessTime { get; set; }

        /// <summary>
        /// 访客预约入场距离今天数天内
        /// </summary>
        [DataMember(IsRequired = false)]
        public int ParkBookingDays { get; set; }
        #endregion

        /// <summary>
        /// A missing CreateDate arrives as DateTime.MinValue; nothing in this class fills in a
        /// timestamp.
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// UpdateDate follows the same rule. BookingConfig, the member after it, is a reference and
        /// stays null when absent, so readers must check it before use.
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// 车场预约配置
        /// </summary>
        [DataMember(IsRequired = false)]
        public BookingConfigModel BookingConfig { get; set; }
    }
}
