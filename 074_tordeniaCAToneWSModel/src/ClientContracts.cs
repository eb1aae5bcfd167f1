// Client copies (data contracts as svcutil writes them) of the server models the CATone clients use; names and
// data-contract names/namespaces follow the server types in 005, 006 and 076.
namespace tordenia.CATone.WSModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// AdConfigModel inherits ResultData, so its message carries the base members first and then
    /// these. Each group is in alphabetical order, because no DataMember sets Order. Reordering the
    /// properties here changes nothing on the wire, but renaming one changes its element name and
    /// the other side no longer fills it.
    /// </summary>
    [DataContract(Name = "AdConfigModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    public class AdConfigModel : ResultData
    {
        /// <summary>
        /// Every member keeps the default IsRequired of false, so a message that leaves one out
        /// still deserializes, and the property keeps its default: 0, false, null, or
        /// DateTime.MinValue for the DateTime members.
        /// </summary>
        [DataMember] public long AutoID { get; set; }
        [DataMember] public int AreaID { get; set; }
        [DataMember] public int Page { get; set; }
        [DataMember] public int Position { get; set; }
        [DataMember] public int ShowType { get; set; }
        [DataMember] public int ShowTime { get; set; }
        [DataMember] public int OriginalAdHeight { get; set; }
        [DataMember] public int OriginalAdWidth { get; set; }
        [DataMember] public int MinPopMargin { get; set; }
        [DataMember] public int Vendor { get; set; }
        [DataMember] public string VendorPositionID { get; set; }
        [DataMember] public bool PlayInMp { get; set; }
        [DataMember] public bool PlayInMini { get; set; }
        [DataMember] public bool PlayInApp { get; set; }
        [DataMember] public bool PlayInFuwu { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
        [DataMember] public string ClientIP { get; set; }
        [DataMember] public string UserAgent { get; set; }
        [DataMember] public string Positions { get; set; }
    }
    /// <summary>
    /// BerthTotalModel sends five separate counters for one AreaNo; nothing in the contract derives
    /// Available from Total, Used or Reserve, so each value is whatever the sender set.
    /// </summary>
    [DataContract(Name = "BerthTotalModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Berth")]
    public class BerthTotalModel : ResultData
    {
        [DataMember] public String AreaNo { get; set; }
        [DataMember] public int Total { get; set; }
        [DataMember] public int Used { get; set; }
        [DataMember] public int Available { get; set; }
        [DataMember] public int Reserve { get; set; }
    }
    /// <summary>
    /// BillOrderModel and ShoppingBillOrderModel share the Park.Order contract namespace but have
    /// distinct contract names, so a message for one never binds to the other. Only this one has
    /// TollID, and only the shopping one has Counter, ShoppingMoney and ShoppingTime.
    /// </summary>
    [DataContract(Name = "BillOrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    public class BillOrderModel : ResultData
    {
        [DataMember] public int AreaID { get; set; }
        [DataMember] public string OrderNo { get; set; }
        [DataMember] public long TollID { get; set; }
        [DataMember] public string BarCode { get; set; }
        [DataMember] public int PresentType { get; set; }
        [DataMember] public decimal DiscountRate { get; set; }
    }
    /// <summary>
    /// The receivable members are decimal, which DataContractSerializer writes as xs:decimal, so
    /// amounts keep their exact digits. ValidBookingTime and ParkBookingDays are plain ints, and
    /// the contract gives them no unit.
    /// </summary>
    [DataContract(Name = "BookingConfigModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Booking")]
    public class BookingConfigModel : ResultData
    {
        [DataMember] public int AreaID { get; set; }
        [DataMember] public BookingType BookingType { get; set; }
        [DataMember] public decimal Receivable { get; set; }
        [DataMember] public decimal MaxReceivable { get; set; }
        [DataMember] public decimal MinReceivable { get; set; }
        [DataMember] public int ValidBookingTime { get; set; }
        [DataMember] public BookingStartTimeType BookingStartTime { get; set; }
        [DataMember] public int ParkBookingDays { get; set; }
        [DataMember] public bool NeedOtherApprove { get; set; }
        [DataMember] public string OtherApprovedAddress { get; set; }
        [DataMember] public bool NeedAdminApprove { get; set; }
        [DataMember] public string AdminCatoneNo { get; set; }
        [DataMember] public string AdminTel { get; set; }
        [DataMember] public bool EnableSMS { get; set; }
        [DataMember] public int CarType { get; set; }
        [DataMember] public bool InputBookingPerson { get; set; }
        [DataMember] public bool InputBookingPersonTel { get; set; }
        [DataMember] public bool InputCertificateNo { get; set; }
        [DataMember] public string CertificateType { get; set; }
        [DataMember] public bool InputPersonPhoto { get; set; }
        [DataMember] public bool VisitReason { get; set; }
        [DataMember] public string PersonPhotoType { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
    }
    /// <summary>
    /// CellModel declares no members, so its message carries exactly the UptownStructModel members,
    /// but under the contract name CellModel in the Pub.Room namespace; the receiver therefore sees
    /// a different type name than for a plain UptownStructModel.
    /// </summary>
    [DataContract(Name = "CellModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.Room")]
    public class CellModel : UptownStructModel
    {
    }
    /// <summary>
    /// Amount, TaxRate and TaxAmount are three separate decimal members; nothing in the contract
    /// computes TaxAmount from the other two.
    /// </summary>
    [DataContract(Name = "EInvoiceGoodsModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Invoice")]
    public class EInvoiceGoodsModel : ResultData
    {
        [DataMember] public Int64 EInvoiceID { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Model { get; set; }
        [DataMember] public decimal Amount { get; set; }
        [DataMember] public decimal TaxRate { get; set; }
        [DataMember] public decimal TaxAmount { get; set; }
        [DataMember] public string OrderNo { get; set; }
    }
    /// <summary>
    /// ParkLotGroupInfoModel adds nothing to ParkLotModel; only its contract name and the
    /// Park.BerthStatus namespace set it apart on the wire.
    /// </summary>
    [DataContract(Name = "ParkLotGroupInfoModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.BerthStatus")]
    public class ParkLotGroupInfoModel : ParkLotModel
    {
    }
    /// <summary>
    /// MsgModel holds up to ten label and value string pairs as separate members, not as a
    /// collection, so there is no member for an eleventh pair; pairs left unset are sent as nil
    /// elements.
    /// </summary>
    [DataContract(Name = "MsgModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Msg")]
    public class MsgModel : ResultData
    {
        [DataMember] public Int64 MsgID { get; set; }
        [DataMember] public int From { get; set; }
        [DataMember] public int To { get; set; }
        [DataMember] public int ToUserType { get; set; }
        [DataMember] public string ToUserName { get; set; }
        [DataMember] public CatMsgType MsgType { get; set; }
        [DataMember] public string Header { get; set; }
        [DataMember] public string FieldName1 { get; set; }
        [DataMember] public string FieldValue1 { get; set; }
        [DataMember] public string FieldName2 { get; set; }
        [DataMember] public string FieldValue2 { get; set; }
        [DataMember] public string FieldName3 { get; set; }
        [DataMember] public string FieldValue3 { get; set; }
        [DataMember] public string FieldName4 { get; set; }
        [DataMember] public string FieldValue4 { get; set; }
        [DataMember] public string FieldName5 { get; set; }
        [DataMember] public string FieldValue5 { get; set; }
        [DataMember] public string FieldName6 { get; set; }
        [DataMember] public string FieldValue6 { get; set; }
        [DataMember] public string FieldName7 { get; set; }
        [DataMember] public string FieldValue7 { get; set; }
        [DataMember] public string FieldName8 { get; set; }
        [DataMember] public string FieldValue8 { get; set; }
        [DataMember] public string FieldName9 { get; set; }
        [DataMember] public string FieldValue9 { get; set; }
        [DataMember] public string FieldName10 { get; set; }
        [DataMember] public string FieldValue10 { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public string SourceKey { get; set; }
        [DataMember] public CatMsgSourceStatus SourceStatus { get; set; }
        [DataMember] public int AreaID { get; set; }
        [DataMember] public int AreaAuditor { get; set; }
        [DataMember] public CatMsgStatus Status { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
        [DataMember] public DateTime ChargeTimeStart { get; set; }
        [DataMember] public DateTime ChargeTimeEnd { get; set; }
        /// <summary>
        /// AreaIDs and MsgTypes are plain strings that sit beside the single AreaID and MsgType;
        /// the contract gives them no list structure.
        /// </summary>
        [DataMember] public string AreaIDs { get; set; }
        [DataMember] public string MsgTypes { get; set; }
    }
    [DataContract(Name = "ShoppingBillOrderModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Order")]
    public class ShoppingBillOrderModel : ResultData
    {
        [DataMember] public int AreaID { get; set; }
        [DataMember] public string OrderNo { get; set; }
        [DataMember] public string BarCode { get; set; }
        [DataMember] public string Counter { get; set; }
        [DataMember] public int PresentType { get; set; }
        [DataMember] public decimal DiscountRate { get; set; }
        /// <summary>
        /// ShoppingMoney and DiscountRate are decimal, and ShoppingTime is a non-nullable DateTime,
        /// so a time that was never set goes out as DateTime.MinValue.
        /// </summary>
        [DataMember] public decimal ShoppingMoney { get; set; }
        [DataMember] public DateTime ShoppingTime { get; set; }
    }
    /// <summary>
    /// SoftVer does not derive from ResultData, so it cannot be placed in ResResult.Data or List;
    /// all three members are always written, even when unset.
    /// </summary>
    [DataContract(Name = "SoftVer", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Order")]
    public class SoftVer
    {
        [DataMember] public int Result { get; set; }
        [DataMember] public string DownURL { get; set; }
        [DataMember] public int Ver { get; set; }
    }
    /// <summary>
    /// WorkStationModel extends WorkStationBase, so the serializer writes the base contract's
    /// members before these eight.
    /// </summary>
    [DataContract(Name = "WorkStationModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.WorkStation")]
    public class WorkStationModel : WorkStationBase
    {
        [DataMember] public DateTime StartDate { get; set; }
        [DataMember] public string LogType { get; set; }
        [DataMember] public string LogDirectory { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
    }
    /// <summary>
    /// DictCategoryModel, like SoftVer and AcssInOutCondition, has no ResultData base, so it cannot
    /// travel inside a ResResult; it is a flat contract of three members.
    /// </summary>
    [DataContract(Name = "DictCategoryModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.SysType")]
    public class DictCategoryModel
    {
        [DataMember] public string TypeNo { get; set; }
        [DataMember] public string TypeName { get; set; }
        [DataMember] public bool IsEnable { get; set; }
    }
    /// <summary>
    /// DogInfoModel mixes its stored fields with two nullable range pairs, PExpiryDateStart/End and
    /// CreateDateStart/End, plus AreaName. The range bounds can go out as nil, whereas PExpiryDate
    /// and CreateDate always carry a value, DateTime.MinValue when unset.
    /// </summary>
    [DataContract(Name = "DogInfoModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.DogInfo")]
    public class DogInfoModel : ResultData
    {
        [DataMember] public long AutoID { get; set; }
        [DataMember] public int AreaID { get; set; }
        [DataMember] public string HardSerialNumber { get; set; }
        [DataMember] public bool PValid { get; set; }
        [DataMember] public DateTime PExpiryDate { get; set; }
        [DataMember] public string NoticeMobile { get; set; }
        [DataMember] public int ReminderTime { get; set; }
        [DataMember] public int ReminderInterval { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
        [DataMember] public DateTime? PExpiryDateStart { get; set; }
        [DataMember] public DateTime? PExpiryDateEnd { get; set; }
        [DataMember] public string AreaName { get; set; }
        [DataMember] public DateTime? CreateDateStart { get; set; }
        [DataMember] public DateTime? CreateDateEnd { get; set; }
    }
    /// <summary>
    /// The properties are not written in alphabetical order here, but the serializer sorts them
    /// anyway, so on the wire they begin AreaID, AreaName, AutoID, CreateDate, CreateDateEnd,
    /// whatever the order in the source.
    /// </summary>
    [DataContract(Name = "DogDelayModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.DogInfo")]
    public class DogDelayModel : ResultData
    {
        [DataMember] public DateTime? CreateDateEnd { get; set; }
        [DataMember] public DateTime? CreateDateStart { get; set; }
        [DataMember] public int AreaID { get; set; }
        [DataMember] public string AreaName { get; set; }
        [DataMember] public long AutoID { get; set; }
        [DataMember] public System.DateTime CreateDate { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public long DogID { get; set; }
        [DataMember] public string HardSerialNumber { get; set; }
        [DataMember] public string NoticeMobile { get; set; }
        /// <summary>
        /// PExpiryDateAfter and PExpiryDateBefore are non-nullable, so both always go out, as
        /// DateTime.MinValue when not set.
        /// </summary>
        [DataMember] public System.DateTime PExpiryDateAfter { get; set; }
        [DataMember] public System.DateTime PExpiryDateBefore { get; set; }
    }
    /// <summary>
    /// DynamicCode is a string paired with an int CtrlDeviceID. UseDate, ExpireDate and CreateDate
    /// are non-nullable; only the CreateDate range bounds can be nil.
    /// </summary>
    [DataContract(Name = "DynamicCodeModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.DynamicCode")]
    public class DynamicCodeModel : ResultData
    {
        [DataMember] public int AreaID { get; set; }
        [DataMember] public String DynamicCode { get; set; }
        [DataMember] public int CtrlDeviceID { get; set; }
        [DataMember] public DateTime UseDate { get; set; }
        [DataMember] public DateTime ExpireDate { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public DateTime? CreateDateStart { get; set; }
        [DataMember] public DateTime? CreateDateEnd { get; set; }
        [DataMember] public String AreaName { get; set; }
    }
    /// <summary>
    /// The Guid member is a String, not System.Guid, so deserialization checks no format.
    /// UpdateDatetime and UpdateDate are two separate members, because contract member names are
    /// case-sensitive.
    /// </summary>
    [DataContract(Name = "SubSystemInfoModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.SubSystemInfo")]
    public class SubSystemInfoModel : ResultData
    {
        [DataMember] public long AutoID { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string SiteAddress { get; set; }
        [DataMember] public string TcpAddress { get; set; }
        [DataMember] public string ComPassword { get; set; }
        /// <summary>
        /// AutoRebootSite is bool?, so it has three states: true, false or nil.
        /// </summary>
        [DataMember] public bool? AutoRebootSite { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
        [DataMember] public String Guid { get; set; }
        [DataMember] public int ConnectMode { get; set; }
        [DataMember] public String DBAccessorType { get; set; }
        [DataMember] public int PhysicsType { get; set; }
        [DataMember] public String DataVersion { get; set; }
        [DataMember] public String SubVersion { get; set; }
        [DataMember] public int ValidFlag { get; set; }
        [DataMember] public DateTime CreateDateTime { get; set; }
        [DataMember] public DateTime UpdateDatetime { get; set; }
        [DataMember] public int CheckOperID { get; set; }
        [DataMember] public DateTime CheckDateTime { get; set; }
        [DataMember] public String Extend { get; set; }
    }
    [DataContract(Name = "IntercomConsumeModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.IntercomRecord")]
    public class IntercomConsumeModel : ResultData
    {
        [DataMember] public long RequestID { get; set; }
        [DataMember] public int UserID { get; set; }
        [DataMember] public bool RefreshHeart { get; set; }
    }
    /// <summary>
    /// Nullable&lt;DateTime&gt; is the same type as DateTime? used elsewhere. UserID here is a
    /// string, whereas IntercomConsumeModel and AcssInOutCondition declare UserID as int.
    /// </summary>
    [DataContract(Name = "SmsObserveLockSingleModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.Sms")]
    public class SmsObserveLockSingleModel : ResultData
    {
        [DataMember] public long AutoID { get; set; }
        [DataMember] public string IPAddress { get; set; }
        [DataMember] public int ObserveInterval { get; set; }
        [DataMember] public int SmsCount { get; set; }
        [DataMember] public DateTime LastSmsTime { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public DateTime CreateTime { get; set; }
        [DataMember] public string UserID { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public Nullable<DateTime> CreateTimeStart { get; set; }
        [DataMember] public Nullable<DateTime> CreateTimeEnd { get; set; }
    }
    /// <summary>
    /// AcssInOutCondition spells its member AreaId, and since member names are case-sensitive, it
    /// does not match an AreaID element. BeginIODate, EndIODate and IOFlag can be nil, while AreaId
    /// and UserID always go out as numbers.
    /// </summary>
    [DataContract(Name = "AcssInOutCondition", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.AcssInOut")]
    public class AcssInOutCondition
    {
        [DataMember] public int AreaId { get; set; }
        [DataMember] public string CardNo { get; set; }
        [DataMember] public DateTime? BeginIODate { get; set; }
        [DataMember] public DateTime? EndIODate { get; set; }
        [DataMember] public int? IOFlag { get; set; }
        [DataMember] public int UserID { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public string GateName { get; set; }
    }
    /// <summary>
    /// WXAuthEventNoticeModel carries a time twice: CreateTimestamp as a long and AuthCreateTime as
    /// a nullable DateTime. Nothing here converts one into the other.
    /// </summary>
    [DataContract(Name = "WXAuthEventNoticeModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXAuthEventNoticeModel : ResultData
    {
        [DataMember] public string AppId { get; set; }
        [DataMember] public long CreateTimestamp { get; set; }
        [DataMember] public DateTime? AuthCreateTime { get; set; }
        [DataMember] public string InfoType { get; set; }
        [DataMember] public string AuthorizerAppId { get; set; }
        [DataMember] public string AuthorizationCode { get; set; }
        [DataMember] public int AuthorizationCodeExpiredTime { get; set; }
        [DataMember] public string PreAuthCode { get; set; }
    }
    /// <summary>
    /// WXAuthorizationCodeModel is the base of WXAuthorizerAccessTokenModel, which
    /// WXAuthorizationInfoModel in turn derives from, so an info message carries these five members
    /// first and then the four token members.
    /// </summary>
    [DataContract(Name = "WXAuthorizationCodeModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXAuthorizationCodeModel : ResultData
    {
        [DataMember] public string AppId { get; set; }
        [DataMember] public string AuthorizerAppId { get; set; }
        [DataMember] public string AuthorizationCode { get; set; }
        [DataMember] public int AuthorizationCodeExpiresIn { get; set; }
        [DataMember] public DateTime? AuthorizationCodeCTime { get; set; }
    }
    /// <summary>
    /// WXAuthorizationInfoModel declares nothing new. Its message is the token model's, under
    /// another contract name, and in code it can be used wherever a WXAuthorizerAccessTokenModel is
    /// expected.
    /// </summary>
    [DataContract(Name = "WXAuthorizationInfoModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXAuthorizationInfoModel : WXAuthorizerAccessTokenModel
    {
    }
    [DataContract(Name = "WXAuthorizerAccessTokenModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXAuthorizerAccessTokenModel : WXAuthorizationCodeModel
    {
        /// <summary>
        /// The contract holds both AuthorizerAccessTokenExpiresIn and AuthorizerAccessTokenTime but
        /// computes no expiry from them.
        /// </summary>
        [DataMember] public string AuthorizerAccessToken { get; set; }
        [DataMember] public int AuthorizerAccessTokenExpiresIn { get; set; }
        [DataMember] public string AuthorizerRefreshToken { get; set; }
        [DataMember] public DateTime? AuthorizerAccessTokenTime { get; set; }
    }
    [DataContract(Name = "WXComponentVerifyTicketModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXComponentVerifyTicketModel : ResultData
    {
        [DataMember] public string AppId { get; set; }
        [DataMember] public long CreateTime { get; set; }
        [DataMember] public string InfoType { get; set; }
        [DataMember] public string ComponentVerifyTicket { get; set; }
    }
    /// <summary>
    /// WxAuthorizerInfoModel repeats the code and token members as its own flat list instead of
    /// deriving from WXAuthorizerAccessTokenModel, so the two types are not assignable to each
    /// other. AuthCreateTimetamp is the wire name exactly as spelled.
    /// </summary>
    [DataContract(Name = "WxAuthorizerInfoModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WxAuthorizerInfoModel : ResultData
    {
        [DataMember] public string AppId { get; set; }
        [DataMember] public string PreAuthCode { get; set; }
        [DataMember] public int AuthStatus { get; set; }
        [DataMember] public long AuthCreateTimetamp { get; set; }
        [DataMember] public DateTime? AuthCreateTime { get; set; }
        [DataMember] public string AuthorizerAppId { get; set; }
        [DataMember] public string AuthorizationCode { get; set; }
        [DataMember] public int AuthorizationCodeExpiresIn { get; set; }
        [DataMember] public DateTime? AuthorizationCodeCTime { get; set; }
        [DataMember] public string AuthorizerAccessToken { get; set; }
        [DataMember] public int AuthorizerAccessTokenExpiresIn { get; set; }
        [DataMember] public string AuthorizerRefreshToken { get; set; }
        [DataMember] public DateTime? AuthorizerAccessTokenTime { get; set; }
    }
    /// <summary>
    /// WXComponentAccessTokenModel and WXComponentPreAuthCodeModel have the same shape: AppId, a
    /// token string, an int ExpiresIn, and a non-nullable DateTime stamp that goes out as
    /// DateTime.MinValue when unset.
    /// </summary>
    [DataContract(Name = "WXComponentAccessTokenModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXComponentAccessTokenModel : ResultData
    {
        [DataMember] public String AppId { get; set; }
        [DataMember] public String ComponentAccessToken { get; set; }
        [DataMember] public int ExpiresIn { get; set; }
        [DataMember] public DateTime AccessTokenTime { get; set; }
    }
    [DataContract(Name = "WXComponentPreAuthCodeModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXComponentPreAuthCodeModel : ResultData
    {
        [DataMember] public string AppId { get; set; }
        [DataMember] public string PreAuthCode { get; set; }
        [DataMember] public int ExpiresIn { get; set; }
        [DataMember] public DateTime PreAuthCodeTime { get; set; }
    }
    /// <summary>
    /// The Open* members are ints, not bools, so any value passes through unchecked. AutoId here is
    /// spelled with a lower-case d, unlike AutoID in the other contracts.
    /// </summary>
    [DataContract(Name = "WXPublicAccountModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WXPublicAccountModel : ResultData
    {
        [DataMember] public int AutoId { get; set; }
        [DataMember] public string AppId { get; set; }
        [DataMember] public string NickName { get; set; }
        [DataMember] public string HeadImg { get; set; }
        [DataMember] public int ServiceTypeInfo { get; set; }
        [DataMember] public int VerifyTypeInfo { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string PrincipalName { get; set; }
        [DataMember] public string Alias { get; set; }
        [DataMember] public int OpenStore { get; set; }
        [DataMember] public int OpenScan { get; set; }
        [DataMember] public int OpenPay { get; set; }
        [DataMember] public int OpenCard { get; set; }
        [DataMember] public int OpenShake { get; set; }
        [DataMember] public string QrCodeUrl { get; set; }
    }
    /// <summary>
    /// The class is named ParkUserModel, but its contract Name is UserModel, so the serializer
    /// reads and writes it as UserModel in the Pub.User namespace; renaming the class has no effect
    /// on the wire, while changing the attribute does.
    /// </summary>
    [DataContract(Name = "UserModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.User")]
    public class ParkUserModel : ParkUserBase
    {
        [DataMember] public string PersonNo { get; set; }
        [DataMember] public string DeptName { get; set; }
        [DataMember] public string ClassName { get; set; }
        [DataMember] public string Nation { get; set; }
        [DataMember] public string Polity { get; set; }
        [DataMember] public string Diploma { get; set; }
        [DataMember] public string IdentityType { get; set; }
        [DataMember] public string ArcClass { get; set; }
        [DataMember] public string Duty { get; set; }
        [DataMember] public string Tech { get; set; }
        [DataMember] public string Position { get; set; }
        [DataMember] public string HomeAddr { get; set; }
        [DataMember] public string HomePCode { get; set; }
        [DataMember] public DateTime CompanyEnterTime { get; set; }
        [DataMember] public string CompanyName { get; set; }
        [DataMember] public string CompanyAddr { get; set; }
        [DataMember] public string CompanyPCode { get; set; }
        [DataMember] public string SOSName { get; set; }
        [DataMember] public string SOSPhone { get; set; }
        [DataMember] public string SOSAddr { get; set; }
        [DataMember] public int BankID { get; set; }
        [DataMember] public string BankName { get; set; }
        [DataMember] public string Account { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public DateTime OperDate { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public int CitizenType { get; set; }
        [DataMember] public string Census { get; set; }
        [DataMember] public string EmployeeType { get; set; }
        [DataMember] public string EntrancePersonType { get; set; }
        [DataMember] public string OtherID { get; set; }
        [DataMember] public string ThirdpartyPID { get; set; }
        [DataMember] public string CompanyID { get; set; }
        [DataMember] public string OtherCompanyID { get; set; }
        [DataMember] public int AutoID { get; set; }
        [DataMember] public string PersonCode { get; set; }
        /// <summary>
        /// UserUploadStatus is nullable, so nil is distinct from 0; Status and CitizenType are not
        /// nullable, so they always carry a number.
        /// </summary>
        [DataMember] public int? UserUploadStatus { get; set; }
        /// <summary>
        /// Photo is a byte array, which DataContractSerializer writes as base64 text, so a photo
        /// makes the message about a third larger than its raw size.
        /// </summary>
        [DataMember] public byte[] Photo { get; set; }
    }
    /// <summary>
    /// CardMaterialIDs, ParkCardTypeIDs, CardGroupTypeIDs and Statuses are plain strings with no
    /// list structure in the contract, while IssueDateStart, IssueDateEnd and UploadStatus can be
    /// nil.
    /// </summary>
    [DataContract(Name = "CardConditionModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Card")]
    public class CardConditionModel : CardBase
    {
        [DataMember] public string CardMaterialIDs { get; set; }
        [DataMember] public string ParkCardTypeIDs { get; set; }
        [DataMember] public string CardGroupTypeIDs { get; set; }
        [DataMember] public string Statuses { get; set; }
        [DataMember] public DateTime? IssueDateStart { get; set; }
        [DataMember] public DateTime? IssueDateEnd { get; set; }
        [DataMember] public string Mobile { get; set; }
        [DataMember] public int? UploadStatus { get; set; }
    }
    // server copy missing (076's Area/ChargingConfigDao reads and writes these columns); sits beside AdConfigModel on AreaParamsModel
    [DataContract(Name = "ChargingConfigModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Park.Area")]
    public class ChargingConfigModel : ResultData
    {
        [DataMember] public int AreaID { get; set; }
        [DataMember] public int PlatformType { get; set; }
        [DataMember] public string ParkCode { get; set; }
        [DataMember] public string Secret { get; set; }
        [DataMember] public string Remark { get; set; }
        /// <summary>
        /// Enabled is a non-nullable bool, so a message that leaves it out reads as false.
        /// </summary>
        [DataMember] public bool Enabled { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
    }
    // WeChat third-party platform record (server copy missing in 076's WxPlatform); the members its callers set
    [DataContract(Name = "WxPlatformInfoModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.CATone.WxPlatform")]
    public class WxPlatformInfoModel : ResultData
    {
        /// <summary>
        /// VerifyTickeTime, a DateTime, and VerifyTicketTimestamp, a long, are set independently;
        /// nothing here keeps them in step, and each wire name matches its property name exactly as
        /// spelled.
        /// </summary>
        [DataMember] public string AppId { get; set; }
        [DataMember] public string VerifyTicket { get; set; }
        [DataMember] public DateTime VerifyTickeTime { get; set; }
        [DataMember] public long VerifyTicketTimestamp { get; set; }
    }
    // client copy of the utility layer's ResResult (011 tordenia.os.Util.ResResult), same data contract
    [DataContract(Name = "ResResult", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Util")]
    [Serializable]
    public class ResResult : JsonResult
    {
        /// <summary>
        /// Data and List are typed ResultData, so only ResultData-derived contracts fit in them,
        /// and an instance of a subclass there serializes only if the serializer knows that
        /// subclass type.
        /// </summary>
        [DataMember] public int ErrCode { get; set; }
        [DataMember] public string ErrMsg { get; set; }
        [DataMember] public bool Success { get; set; }
        /// <summary>
        /// The value is written under the element name Data2, while client code calls it Data; the
        /// Data2 property below has no DataMember, so the value is not written twice.
        /// </summary>
        [DataMember(Name = "Data2")] public ResultData Data { get; set; }
        // the server's name for the same member, which some client callers (089) use
        public ResultData Data2 { get { return Data; } set { Data = value; } }
        /// <summary>
        /// List and Array can be null, and nothing here ties Total or RowIndex to their lengths.
        /// </summary>
        [DataMember] public ResultData[] List { get; set; }
        [DataMember] public string[] Array { get; set; }
        [DataMember] public int Total { get; set; }
        [DataMember] public long RowIndex { get; set; }

        /// <summary>
        /// With no arguments every member keeps its default: ErrCode 0, Success false, Data null.
        /// </summary>
        public ResResult() { }

        /// <summary>
        /// Sets only the code and the message, so new ResResult(1, "x") still has Success false,
        /// Data null and Total 0.
        /// </summary>
        public ResResult(int errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }
    }
    // e-invoice status codes as EInvoiceModel.Status holds them (070 InvoiceUtil.GetEInvoiceStatusName, 076 UmsEInvoiceUtil)
    public static class EInvoiceStatus
    {
        /// <summary>
        /// These are plain constants, not a data contract or an enum. Being const, their values are
        /// copied into each calling assembly at compile time, so changing one means rebuilding
        /// those callers. The values are not contiguous: 1, then 9, 10 and 11.
        /// </summary>
        public const int YIDAKAI = 1;
        public const int DAKAIZHONG = 9;
        public const int YICHEHUI = 10;
        public const int YIZHUANDAN = 11;
    }
    /// <summary>
    /// DeptBase is the base of DeptModel, and both share the Pub.Dept namespace, so a DeptModel
    /// message carries these eight members first and then its own. PDeptID and DeptID are
    /// independent ints; the contract does not check one against the other.
    /// </summary>
    [DataContract(Name = "DeptBase", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.Dept")]
    public class DeptBase : ResultData
    {
        [DataMember] public int SyncType { get; set; }
        [DataMember] public int SyncVersion { get; set; }
        [DataMember] public int DeptID { get; set; }
        [DataMember] public string DeptName { get; set; }
        [DataMember] public int PDeptID { get; set; }
        [DataMember] public string PYCode { get; set; }
        [DataMember] public string WBCode { get; set; }
        [DataMember] public int Status { get; set; }
    }
    /// <summary>
    /// ThirdpartyId, ThirdpartyDataId and ThirdpartyPID are strings, while DeptID in the base is an
    /// int. OrgType and CheckAttendance are plain ints, so the contract does not limit their
    /// values.
    /// </summary>
    [DataContract(Name = "DeptModel", Namespace = "http://schemas.datacontract.org/2004/07/tordenia.os.Pub.Dept")]
    public class DeptModel : DeptBase
    {
        [DataMember] public string FullPath { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public int CreateOperID { get; set; }
        [DataMember] public DateTime CreateDate { get; set; }
        [DataMember] public int UpdateOperID { get; set; }
        [DataMember] public DateTime UpdateDate { get; set; }
        [DataMember] public string ThirdpartyId { get; set; }
        [DataMember] public string ThirdpartyDataId { get; set; }
        [DataMember] public string ThirdpartyPID { get; set; }
        [DataMember] public string ThisLeader { get; set; }
        [DataMember] public string SuperLeader { get; set; }
        [DataMember] public int OrgType { get; set; }
        [DataMember] public int CheckAttendance { get; set; }
    }
}
