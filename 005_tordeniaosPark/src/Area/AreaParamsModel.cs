/*
 * Holds one parking area's configuration as a data contract. It covers space counts, billing, sync
 * metadata, service endpoints, visitor rules, invoicing, advertising and payment options, and it
 * travels as one serialized object. Nearly every member is a plain property with no validation, so
 * callers must keep their values consistent. FreeLeaveMinutes alone has a backing field with a
 * default. The only logic is GetNoPswPayConfig, which scans PaymentConfigs and picks at most one
 * entry by a fixed priority. BackList can hold further AreaParamsModel instances, so one payload
 * may nest several areas' settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using tordenia.os.Util;
using tordenia.os.Common;


namespace tordenia.os.Park.Area
{
    /// <summary>
    /// Under DataContract, only members marked DataMember take part in serialization, so
    /// GetNoPswPayConfig adds nothing to the wire format. Members with IsRequired = false may be
    /// missing from an incoming payload and then keep their type default. PaymentConfigs also has
    /// EmitDefaultValue = false, so a null list is left out of the output instead of being written
    /// as an empty element.
    /// </summary>
    [DataContract]
    public class AreaParamsModel : ResultData
    {
        /// <summary>
        /// The initializer gives FreeLeaveMinutes a value of 15 for instances built with new.
        /// DataContractSerializer creates objects without running constructors or field
        /// initializers. So a deserialized instance whose payload omits this member, which
        /// IsRequired = false allows, holds 0 rather than 15.
        /// </summary>
        private int _freeLeaveMinutes = 15;
        /// <summary>
        /// 判断免费离场时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public int FreeLeaveMinutes
        {
            // Returns the backing field as stored, with no fallback applied at read time.
            get { return _freeLeaveMinutes; }
            // Any int is accepted as is, including zero or a negative value. Range checks, if
            // needed, must happen where the value is consumed.
            set { _freeLeaveMinutes = value; }
        }

        /// <summary>
        /// 同步类型：0全量更新，1增量更新
        /// </summary>
        [DataMember]
        public int SyncType { get; set; }
        /// <summary>
        /// 同步数据库最新版本
        /// </summary>
        [DataMember]
        public int SyncVersion { get; set; }
        /// <summary>
        /// 区域ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }
        /// <summary>
        /// 父区域编码
        /// </summary>
        [DataMember]
        public string PAreaNo { get; set; }
        /// <summary>
        /// 区域编码
        /// </summary>
        [DataMember]
        public string AreaNo { get; set; }
        /// <summary>
        /// 站点标识
        /// </summary>
        [DataMember]
        public int SiteID { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        [DataMember]
        public int Total { get; set; }
        /// <summary>
        /// 已使用数
        /// </summary>
        [DataMember]
        public int Used { get; set; }
        /// <summary>
        /// 空闲数
        /// </summary>
        [DataMember]
        public int Available { get; set; }
        /// <summary>
        /// 预约数
        /// </summary>
        [DataMember]
        public int Reserve { get; set; }
        /// <summary>
        /// 付费类型（0-按次；1-按时）
        /// </summary>
        [DataMember]
        public int PaymentType { get; set; }
        /// <summary>
        /// 收费标准
        /// </summary>
        [DataMember]
        public int TariffID { get; set; }
        /// <summary>
        /// 收费计时时长（单位：分）
        /// </summary>
        [DataMember]
        public int AreaTime { get; set; }
        /// <summary>
        /// 是否单独计时计费(货车)
        /// </summary>
        [DataMember]
        public bool ChargeSeparate { get; set; }
        /// <summary>
        /// 是否停车区为地下停车场
        /// </summary>
        [DataMember]
        public bool IsBasement { get; set; }
        /// <summary>
        /// 当日离场前总免费时长
        /// </summary>
        [DataMember]
        public int FreeMinutes { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember]
        public string Remark { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        [DataMember]
        public int CreateOperID { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        [DataMember]
        public int UpdateOperID { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// 储值卡类型，1-贵宾卡，2-消费卡
        /// </summary>
        [DataMember]
        public int RechargeCardType { get; set; }
        /// <summary>
        /// 储值卡免费金额
        /// </summary>
        [DataMember]
        public int RechargeFreeAmount { get; set; }
        /// <summary>
        /// 服务域名
        /// </summary>
        [DataMember]
        public string ServiceUrl { get; set; }
        /// <summary>
        /// 服务端口
        /// </summary>
        [DataMember]
        public int ServicePort { get; set; }
        /// <summary>
        /// 通信协议，0-Http，1-Https
        /// </summary>
        [DataMember]
        public int Protocol { get; set; }
        /// <summary>
        /// 授权key
        /// </summary>
        [DataMember]
        public string AppKey { get; set; }
        /// <summary>
        /// 授权secret
        /// </summary>
        [DataMember]
        public string AppSecret { get; set; }
        /// <summary>
        /// 停车场地理位置
        /// </summary>
        [DataMember]
        public string Position { get; set; }
        /// <summary>
        /// 停车场具体地址
        /// </summary>
        [DataMember]
        public string Address { get; set; }
        /// <summary>
        /// 扫码停车微信公众号URL
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ScanQRCodeUrl { get; set; }
        /// <summary>
        /// 微信小程序URL
        /// </summary>
        [DataMember]
        public string WxAppletsUrl { get; set; }
        /// <summary>
        /// 负责人
        /// </summary>
        [DataMember]
        public int UserID { get; set; }
        /// <summary>
        /// 支付方式（可支持的支付方式，来源于停车场配置）
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public List<PaymentConfigModel> PaymentConfigs { get; set; }
        /// <summary>
        /// 是否需要审批
        /// </summary>
        [DataMember]
        public int IsNeedApprove { get; set; }

        /// <summary>
        /// 支持车牌为空直接进场
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AllowInParkByEmptyLP { get; set; }

        /// <summary>
        /// 月卡是否可以用定期到期时间进行续期
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AllowUseFixExpirationDate { get; set; }

        /// <summary>
        /// 是否停止上传进场数据
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool StopUploadInData { get; set; }

        /// <summary>
        /// 是否停止上传出场数据
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool StopUploadOutData { get; set; }

        /// <summary>
        /// 是否停车多种免密支付
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool UseMultNopswPay { get; set; }

        /// <summary>
        /// 是否启用车辆进场/出场锁
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableParkOrderLock { get; set; }

        /// <summary>
        /// 访客是否启用扫脸进场
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableGuestFaceRecognition { get; set; }

        /// <summary>
        /// 是否要求进场必须要有访客人脸
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NeedGuestFace { get; set; }

        /// <summary>
        /// 访客滞留时间（h）
        /// </summary>
        [DataMember(IsRequired = false)]
        public int VisitorRetentionTime { get; set; }

        /// <summary>
        /// 0-自有后台审批，1-OS后台审批
        /// </summary>
        [DataMember(IsRequired = false)]
        public int VisitorApprovalType { get; set; }

        /// <summary>
        /// OS后台审批地址
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VisitorOSApprovalAddress { get; set; }

        /// <summary>
        /// 访客发起申请权限（1：所有人都能发起申请；2：申请发起人必须是商户号包含的会员）
        /// </summary>
        [DataMember(IsRequired = false)]
        public int VisitorRequestRight { get; set; }

        /// <summary>
        /// 是否启用访客短信
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitorSms { get; set; }

        /// <summary>
        /// 是否启用被访栋室
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitedCell { get; set; }

        /// <summary>
        /// 是否启用被访公司
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitedCompany { get; set; }

        /// <summary>
        /// 是否启用固定被访人
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableFixedVisitedUser { get; set; }

        /// <summary>
        /// 被访人手机号
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VisitedUserMobile { get; set; }

        /// <summary>
        /// 被访人姓名
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VisitedUserName { get; set; }

        /// <summary>
        /// 是否输入被访公司
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool InputVisitedCompany { get; set; }

        /// <summary>
        /// 访客进场时是否需要输入手机验证码
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitorMobileVerifyCode { get; set; }

        /// <summary>
        /// 是否启用访客短信链接
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableSimpleVisitorMsgTemplate { get; set; }

        /// <summary>
        /// 访客进场提示
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitorNotice { get; set; }

        /// <summary>
        /// 访客进场提示显示时长(单位：秒)
        /// </summary>
        [DataMember(IsRequired = false)]
        public int ReadTimeForVisitorNotice { get; set; }

        /// <summary>
        /// 访客进场提示的文本
        /// </summary>
        [DataMember(IsRequired = false)]
        public string VisitorNotice { get; set; }

        /// <summary>
        /// 访客是否需要选择当月车位
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableVisitorRelateParkBooking { get; set; }

        /// <summary>
        /// 访客时间是否限定为当天
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitOnCurrentDay { get; set; }

        /// <summary>
        /// 访客时间是否限定为单日的某小时某分钟（当天也可选择其他天）
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorSingleDayBooking { get; set; }

        /// <summary>
        /// （访客）使用企停宝会员
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableQtbpmVisitor { get; set; }

        /// <summary>
        /// （访客二维码）中英文显示
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorDoubleLang { get; set; }

        /// <summary>
        /// （访客二维码）不显示证件类型
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorHideIDType { get; set; }

        /// <summary>
        /// （访客二维码）不显示证件号
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool VisitorHideID { get; set; }

        /// <summary>
        /// （访客预约）延迟入场时间-离场日期相较当日的差值
        /// </summary>
        [DataMember(IsRequired = false)]
        public int DelayedAccessTime { get; set; }

        /// <summary>
        /// 是否允许未关注的用户领取优惠券
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IgnoreSubscribeOnSendWXMsg { get; set; }

        /// <summary>
        /// 启用微信小程序支付
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableWxMini { get; set; }

        /// <summary>
        /// 微信小程序AppID
        /// </summary>
        [DataMember(IsRequired = false)]
        public string WxMiniAppID { get; set; }

        /// <summary>
        /// 微信小程序AppSecret
        /// </summary>
        [DataMember(IsRequired = false)]
        public string WxMiniAppSecret { get; set; }

        /// <summary>
        /// 微信小程序原始ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public string WxMiniAppOriginalID { get; set; }

        /// <summary>
        /// 启动微信小程序摇动红包
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableWxMiniShake { get; set; }

        /// <summary>
        /// 重复支付自动原路退款
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AutoRefundOnRepeatPay { get; set; }

        /// <summary>
        /// OS服务器IP
        /// </summary>
        [DataMember(IsRequired = false)]
        public string OSServerIP { get; set; }

        /// <summary>
        /// OS服务器端口号
        /// </summary>
        [DataMember(IsRequired = false)]
        public int OSServerPort { get; set; }

        /// <summary>
        /// 小程序首页二维码上方的文字
        /// </summary>
        [DataMember(IsRequired = false)]
        public string MiniHomeQRCodeTip { get; set; }

        /// <summary>
        /// 优惠券有效天数
        /// </summary>
        [DataMember]
        public int CouponDay { get; set; }

        /// <summary>
        /// 优惠券有效小时（同时配置天数与小时数则以天数为准）
        /// </summary>
        [DataMember]
        public int CouponHour { get; set; }

        /// <summary>
        /// 允许手动输入车牌完成进场
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AllowInParkByInputtingLP { get; set; }

        
        /// <summary>
        /// 扫码进场前必须先关注停车场公众号
        /// </summary>
        [DataMember]
        public bool NeedSubscribeBeforeParkInByQrcode { get; set; }

        /// <summary>
        /// 使用空车牌停车时，默认的车牌前缀
        /// </summary>
        [DataMember(IsRequired = false)]
        public string EmptyLPPrev { get; set; }

        /// <summary>
        /// 进场成功后提示文字
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ParkInTip { get; set; }

        /// <summary>
        /// 扫二维码离场数据不存在时自动上传离场数据到云
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NoFindCloudInDataOnScanOutQrcode { get; set; }

        /// <summary>
        /// 微信小程序链接带上车牌
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool WxAppletsUrlWithPlate { get; set; }

        /// <summary>
        /// 车位预约可选日期范围（往后可预约的次数）
        /// </summary>
        [DataMember(IsRequired = false)]
        public int ParkBookingDays { get; set; }

        /// <summary>
        /// 手机扫码离场时，要求输入车牌
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NeedInputLpOnScanOutQrcode { get; set; }

        /// <summary>
        /// 手机扫码离场时，无法输入车牌
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DisableInputLpOnScanOutQrcode { get; set; }

        /// <summary>
        /// 启用商圈优惠功能
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableBusinessDiscount { get; set; }

        /// <summary>
        /// 通过etc设备查询优惠券
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DiscountByTollDevice { get; set; }

        /// <summary>
        /// 启用商圈静态二维码离场功能
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableBusinessFixedQrcode { get; set; }

        /// <summary>
        /// 需要登录Cat
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NeedLoginCat { get; set; }

        /// <summary>
        /// 优惠券根据当前时间进行有效期截取
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AllowSetFreePeriodOnDiscount { get; set; }

        /// <summary>
        /// （手机APP在线支付）隐藏车牌颜色的选择
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool HideChoiceOfDefaultLP { get; set; }

        /// <summary>
        /// （停车位）寻车页停车位
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowAtBerthFindPage { get; set; }

        /// <summary>
        /// （出场二维码）使用C2B二维码
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool UseC2BQrcode { get; set; }

        /// <summary>
        /// 统一收银台二维请求，新建订单，生成新的动态二维码。
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NewOrderForUnifiedReceivablesQrcode { get; set; }

        /// <summary>
        /// 是否是后台
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsBack { get; set; }

        /// <summary>
        /// 主区域ID
        /// </summary>
        [DataMember(IsRequired = false)]
        public int MasterAreaID { get; set; }

        /// <summary>
        /// 后台列表
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<AreaParamsModel> BackList { get; set; }
        
        /// <summary>
        /// 电子发票账户
        /// </summary>
        [DataMember(IsRequired = false)]
        public EInvoiceAccountModel EInvoiceAccount { get; set; }

        /// <summary>
        /// 预约配置
        /// </summary>
        [DataMember(IsRequired = false)]
        public tordenia.os.Park.Booking.BookingConfigModel BookingConfig { get; set; }

        /// <summary>
        /// 第三方平台配置
        /// </summary>
        [DataMember(IsRequired = false)]
        public tordenia.os.Pub.ThirdPlatform.ThirdPlatformModel ThirdPlatform { get; set; }

        /// <summary>
        /// 企业识别码
        /// </summary>
        [DataMember(IsRequired = false)]
        public string TaxPayerID { get; set; }

        /// <summary>
        /// 禁用静态二维码进场
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DisableStaticParkInQrcode { get; set; }

        /// <summary>
        /// 隐藏离线入场付费授权页面开关
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool CloseAuth4StaticParkInQrcode { get; set; }

        /// <summary>
        /// 月卡充值多年需要审批
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool NeedApproveOnMCardChargeMulYears { get; set; }

        /// <summary>
        /// 进场优惠模式（0：付费后计算优惠，1：入场优惠待付费计算）
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnterParkPayAfterParkDiscount { get; set; }

        /// <summary>
        /// 禁用静态二维码出场
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DisableStaticParkOutQrcode { get; set; }

        /// <summary>
        /// 出场消费二维码计算阶段的倒计时时长（<=0：关闭）
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Countdown4Pay { get; set; }

        /// <summary>
        /// 出场消费0优惠不允许支付
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool DisablePayOnZero { get; set; }

        /// <summary>
        /// 停车场机构
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Organization { get; set; }

        /// <summary>
        /// 月卡充值按照下去闸日期顺延日期
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool OutParkMCardChargeDateAsEffectiveDate { get; set; }

        /// <summary>
        /// 当前场月卡充值的截止日期为：以该次充值前对应车辆的最后过期日为新充值日期的起始日，再顺延充值周期
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool MCardChargeDateAsEffectiveDate { get; set; }

        /// <summary>
        /// 国网电桩充电站Id
        /// </summary>
        [DataMember(IsRequired = false)]
        public string QualatiaPowerStationId { get; set; }

        /// <summary>
        /// 推送微信追缴信息到车主
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PushWxRecoveryInfoToCarowners { get; set; }

        /// <summary>
        /// 推送短信追缴信息到车主
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PushMessageRecoveryInfoToCarowners { get; set; }

        /// <summary>
        /// 支付成功后弹出追缴信息
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PopRecoveryInfoAfterPay { get; set; }

        /// <summary>
        /// 百度接口
        /// </summary>
        [DataMember(IsRequired = false)]
        public tordenia.os.Park.Area.BaiduConfigModel BaiduConfig { get; set; }

        /// <summary>
        /// 广告驱动商列表
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<AdVendorModel> AdVendorList { get; set; }

        /// <summary>
        /// 广告列表
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<AdConfigModel> AdConfigList { get; set; }

        /// <summary>
        /// 充电平台配置列表
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<ChargingConfigModel> ChargingConfigList { get; set; }

        /// <summary>
        /// 是否开启自动开票
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AutoInvoiceIsEnabled { get; set; }

        /// <summary>
        /// 是否开启车主自开发票页能冲红
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool CarOwnerRedInvoiceIsEnabled { get; set; }

        /// <summary>
        /// 开具发票时间 填写数字 每天定时执行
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
        /// （月卡）充值成功后开具发票类型 -1：不自动开发票 0：平台-无折扣 1：平台-折扣 2：慧云-无折扣 3：慧云-折扣
        /// </summary>
        [DataMember(IsRequired = false)]
        public int RechargeCardInvoiceType { get; set; }

        /// <summary>
        /// 云纵平台停车场Id
        /// </summary>
        [DataMember]
        public string YunZongParkId { get; set; }

        /// <summary>
        /// 是否启用云纵推送车辆进场接口
        /// </summary>
        [DataMember]
        public bool YunZongIsEnable { get; set; }

        /// <summary>
        /// 蓝牙设备秘钥
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BlueSecret { get; set; }

        /// <summary>
        /// 获取余额为0或余额支付时的支付方式
        /// </summary>
        /// <returns></returns>
        public PaymentConfigModel GetNoPswPayConfig()
        {
            // Three candidate slots are filled during the scan and then merged. Two slots hold the
            // Option2-flagged YYCloudPay and WxMini entries. The third holds the balance-style
            // entry: Balance, BalanceV3 or CloudPay. Each starts as null, and a slot that stays
            // null simply drops out of the merge below.
            PaymentConfigModel aliCloudPaymentConfig = null;
            // Filled only by a WxMini entry whose Option2 is set. Its IsEnabled flag is never
            // checked.
            PaymentConfigModel doWxPaymentConfig = null;
            // The balance-style candidate, and the variable that is finally returned. It starts
            // null, so the method returns null when no rule below assigns it.
            PaymentConfigModel noMoneyPaymentConfig = null;
            // A null or empty PaymentConfigs list skips the scan and the merge entirely. The
            // method then returns null rather than throwing.
            if (PaymentConfigs != null && PaymentConfigs.Count > 0) {
                // The entries are visited in list order and each slot is overwritten on every
                // match. If two entries qualify for the same slot, the later one in the list wins.
                // For example, an enabled Balance at index 0 and an enabled CloudPay at index 3
                // leave the CloudPay entry in the balance slot.
                foreach (var config in PaymentConfigs) {
                    // The Option2 checks come before IsEnabled, so a flagged YYCloudPay or WxMini
                    // entry is captured even when it is disabled. A YYCloudPay entry without
                    // Option2 falls through to the IsEnabled branch. It matches none of the
                    // balance types there, so it is ignored.
                    if (config.Option2 && config.PaySystem == PayType.YYCloudPay) {
                        // Only the YYCloudPay slot is set here. Because of the else-if chain, the
                        // same entry is never also considered as a balance candidate.
                        aliCloudPaymentConfig = config;
                    }
                    else if(config.Option2 && config.PaySystem == PayType.WxMini) {
                        // A WxMini entry reaches this branch only when it is not YYCloudPay. The
                        // Option2 requirement is the same as above, and IsEnabled is not checked.
                        doWxPaymentConfig = config;
                    }
                    else if (config.IsEnabled) {
                        // Only enabled entries of the three balance-style pay systems reach the
                        // final slot. Enabled entries of any other PaySystem are skipped. A
                        // Balance entry with Option2 set still arrives here, because Option2 only
                        // matters for the two types tested above.
                        if (config.PaySystem == PayType.Balance) {
                            // Balance, BalanceV3 and CloudPay all share one slot with no ranking
                            // between them. List position alone decides which one survives.
                            noMoneyPaymentConfig = config;
                        }
                        else if (config.PaySystem == PayType.BalanceV3) {
                            // BalanceV3 is treated exactly like Balance. Whichever of the two
                            // appears later in the list replaces the other.
                            noMoneyPaymentConfig = config;
                        }
                        else if (config.PaySystem == PayType.CloudPay) {
                            // CloudPay competes for the same slot on equal terms with the two
                            // balance types.
                            noMoneyPaymentConfig = config;
                        }
                    }
                }

                // First merge step: the YYCloudPay candidate replaces the balance candidate unless
                // that candidate has Option1 set. Trace: an enabled Balance with Option1 false
                // plus a flagged YYCloudPay gives YYCloudPay. If the Balance has Option1 true, it
                // is kept at this step. With no balance candidate at all, YYCloudPay is taken
                // directly.
                if (aliCloudPaymentConfig != null &&
                   (noMoneyPaymentConfig == null || !noMoneyPaymentConfig.Option1)) {
                    // Because the YYCloudPay candidate was captured only with Option2 set, the
                    // result now has Option2 true. The WxMini check below therefore cannot replace
                    // it.
                    noMoneyPaymentConfig = aliCloudPaymentConfig;
                }
                // Second merge step: the WxMini candidate replaces the current result unless that
                // result has Option2 set. Trace: an enabled Balance with Option1 true and Option2
                // false, no YYCloudPay, and a flagged WxMini gives WxMini. The same Balance with
                // Option2 true stays. Running this step after the YYCloudPay step is what lets
                // YYCloudPay take priority whenever both are present.
                if (doWxPaymentConfig != null &&
                   (noMoneyPaymentConfig == null || !noMoneyPaymentConfig.Option2)) {
                    // Reached when nothing was chosen yet, or when the chosen balance-style entry
                    // lacks Option2.
                    noMoneyPaymentConfig = doWxPaymentConfig;
                }
            }
            // Returns a reference into PaymentConfigs, or null. Changes made to the returned
            // object also show up in the list.
            return noMoneyPaymentConfig;
        }
    }
}
