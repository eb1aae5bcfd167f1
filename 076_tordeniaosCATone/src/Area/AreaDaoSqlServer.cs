/*
 * Reads and writes area parameter rows in the SQL Server table Cat_AreaParams, and each user's
 * area history in Cat_HistoryArea. Each query takes a shared SELECT or INSERT template, appends
 * its conditions as SQL text, runs it through the inherited DBAccessor and hands every DataRow to
 * a result-set processor. This class is itself the processor for full area rows; two nested
 * processors map history rows and app credentials. Mapping a full area row also fetches related
 * payment, booking, e-invoice, third-platform, Baidu and ad data through lazily created DAOs. For
 * areas not flagged IsBack, it loads their back areas through the same mapper. Most writes build
 * literal SQL value lists column by column, while the single-field updates bind named parameters
 * on the shared DBAccessor and clear them afterwards.
 */
using tordenia.os.Park.Area;
using tordenia.os.Park.Booking;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace tordenia.os.CATone.Area
{
    /// <summary>
    /// Implements the area DAO contract and also acts as the row mapper, so the area queries below
    /// pass this instance to DBAccessor.Query and receive AreaParamsModel objects back.
    /// </summary>
    public class AreaDaoSqlServer : DaoBase, AreaDao, DBResultSetProcessor
    {
        /// <summary>
        /// Base SELECT with no WHERE clause; callers append WHERE and ORDER BY text with
        /// string.Format. ProcessResultSet reads columns by name, and a DataRow indexer throws
        /// ArgumentException for a missing column. So every column that the mapper or
        /// AppUserDBResultSetProcessor reads must stay in this list, and a column added to the
        /// mapper must be added here too.
        /// </summary>
        protected const string SQL_GET_AREA = @"
            SELECT AreaID, AreaName, ServiceUrl, ServicePort,Protocol, AppKey, AppSecret,Position, Address,ScanQRCodeUrl, UserID,FreeLeaveMinutes,BlueSecret
                   ,DisableStaticParkInQrcode,DisableStaticParkOutQrcode
                   ,CloseAuth4StaticParkInQrcode,NeedApproveOnMCardChargeMulYears,EnterParkPayAfterParkDiscount,Countdown4Pay,DisablePayOnZero,Organization
                   ,AllowInParkByEmptyLP,EmptyLPPrev,ParkInTip,AllowInParkByInputtingLP,NoFindCloudInDataOnScanOutQrcode,WxAppletsUrlWithPlate,ParkBookingDays,NeedInputLpOnScanOutQrcode,DisableInputLpOnScanOutQrcode
                   ,EnableBusinessDiscount,DiscountByTollDevice,EnableBusinessFixedQrcode,NeedLoginCat,AllowSetFreePeriodOnDiscount,HideChoiceOfDefaultLP,ShowAtBerthFindPage
                   ,UseC2BQrcode,NewOrderForUnifiedReceivablesQrcode,IsBack,MasterAreaID,TaxPayerID,StopUploadInData,StopUploadOutData,UseMultNopswPay,EnableParkOrderLock,EnableGuestFaceRecognition,NeedGuestFace,VisitorRetentionTime
                   ,VisitorApprovalType,VisitorOSApprovalAddress,VisitorRequestRight,EnableVisitorSms,EnableVisitedCell,EnableVisitedCompany
                   ,EnableFixedVisitedUser,VisitedUserMobile,VisitedUserName,InputVisitedCompany,EnableVisitorMobileVerifyCode
                   ,EnableSimpleVisitorMsgTemplate,EnableVisitorNotice,ReadTimeForVisitorNotice,VisitorNotice,EnableVisitorRelateParkBooking,VisitOnCurrentDay,VisitorSingleDayBooking,VisitorDoubleLang,VisitorHideIDType,DelayedAccessTime
                   ,IgnoreSubscribeOnSendWXMsg,EnableWxMini,WxMiniAppID,WxMiniAppSecret,WxMiniAppOriginalID,EnableWxMiniShake,OSServerIP,OSServerPort,MiniHomeQRCodeTip
                   ,AutoRefundOnRepeatPay
                   ,Remark, COperID, CDateTime, LMOperID, LMDateTime,IsNeedApprove,NeedSubscribeBeforeParkInByQrcode,OutParkMCardChargeDateAsEffectiveDate,MCardChargeDateAsEffectiveDate,CouponDay,CouponHour,AllowUseFixExpirationDate,YunZongParkId,YunZongIsEnable,RechargeCardType,RechargeFreeAmount,WxAppletsUrl,QualatiaPowerStationId,PushWxRecoveryInfoToCarowners,PushMessageRecoveryInfoToCarowners,PopRecoveryInfoAfterPay,VisitorHideID,EnableQtbpmVisitor,AutoInvoiceIsEnabled,AutoTiming,AutoMobile,AutoEmail,RechargeCardInvoiceType,CarOwnerRedInvoiceIsEnabled
              FROM Cat_AreaParams";
        /// <summary>
        /// The {0} placeholder receives the comma-separated value list that InsertArea builds, in
        /// exactly this column order. This order differs from SQL_GET_AREA; for example,
        /// OutParkMCardChargeDateAsEffectiveDate follows Organization here. Adding a column means
        /// inserting its value at the matching position in InsertArea, or every later value lands
        /// in the wrong column.
        /// </summary>
        protected const string SQL_INSERT_AREA = @"
            INSERT INTO Cat_AreaParams(AreaID, AreaName, ServiceUrl,ServicePort,Protocol, AppKey, AppSecret,Position, Address,ScanQRCodeUrl, UserID,FreeLeaveMinutes,BlueSecret
                   ,DisableStaticParkInQrcode,DisableStaticParkOutQrcode
                   ,CloseAuth4StaticParkInQrcode,NeedApproveOnMCardChargeMulYears,EnterParkPayAfterParkDiscount,Countdown4Pay
                   ,DisablePayOnZero,Organization,OutParkMCardChargeDateAsEffectiveDate,MCardChargeDateAsEffectiveDate
                   ,AllowInParkByEmptyLP,EmptyLPPrev,ParkInTip,AllowInParkByInputtingLP,NoFindCloudInDataOnScanOutQrcode,WxAppletsUrlWithPlate,ParkBookingDays,NeedInputLpOnScanOutQrcode,DisableInputLpOnScanOutQrcode
                   ,EnableBusinessDiscount,DiscountByTollDevice,EnableBusinessFixedQrcode,NeedLoginCat,AllowSetFreePeriodOnDiscount,HideChoiceOfDefaultLP,ShowAtBerthFindPage
                   ,UseC2BQrcode,NewOrderForUnifiedReceivablesQrcode,IsBack,MasterAreaID,TaxPayerID,StopUploadInData,StopUploadOutData,UseMultNopswPay,EnableParkOrderLock,EnableGuestFaceRecognition,NeedGuestFace,VisitorRetentionTime
                   ,VisitorApprovalType,VisitorOSApprovalAddress,VisitorRequestRight,EnableVisitorSms,EnableVisitedCell,EnableVisitedCompany
                   ,EnableFixedVisitedUser,VisitedUserMobile,VisitedUserName,InputVisitedCompany,EnableVisitorMobileVerifyCode
                   ,EnableSimpleVisitorMsgTemplate,EnableVisitorNotice,ReadTimeForVisitorNotice,VisitorNotice,EnableVisitorRelateParkBooking,VisitOnCurrentDay,VisitorSingleDayBooking,VisitorDoubleLang,VisitorHideIDType,DelayedAccessTime
                   ,IgnoreSubscribeOnSendWXMsg,EnableWxMini,WxMiniAppID,WxMiniAppSecret,WxMiniAppOriginalID,EnableWxMiniShake,OSServerIP,OSServerPort,MiniHomeQRCodeTip
                   ,AutoRefundOnRepeatPay
                   ,Remark, COperID, CDateTime, LMOperID, LMDateTime,IsNeedApprove,NeedSubscribeBeforeParkInByQrcode,AllowUseFixExpirationDate,CouponDay,CouponHour,RechargeCardType,RechargeFreeAmount,YunZongParkId,YunZongIsEnable,WxAppletsUrl,QualatiaPowerStationId,PushWxRecoveryInfoToCarowners,PushMessageRecoveryInfoToCarowners,PopRecoveryInfoAfterPay,VisitorHideID,EnableQtbpmVisitor,AutoInvoiceIsEnabled,AutoTiming,AutoMobile,AutoEmail,RechargeCardInvoiceType,CarOwnerRedInvoiceIsEnabled)
            VALUES({0});";
        /// <summary>
        /// Alias a is the history row and b is the area row. Because of the inner join, a history
        /// entry appears only while its area still exists in Cat_AreaParams. CDateTime and
        /// LMDateTime come from the history table, not from the area.
        /// HistoryAreaDBResultSetProcessor reads these columns by name.
        /// </summary>
        protected const string SQL_GET_HISTORY_AREA = @"
            SELECT a.UserID, a.AreaID, b.AreaName, b.Address,b.ScanQRCodeUrl, a.IsDefault, a.CDateTime, a.LMDateTime,b.IsNeedApprove,b.NeedSubscribeBeforeParkInByQrcode
                   ,b.EnableGuestFaceRecognition,b.NeedGuestFace,b.VisitorRetentionTime,b.VisitorApprovalType,b.VisitorRequestRight,b.EnableVisitedCell,b.EnableVisitedCompany
                   ,b.EnableFixedVisitedUser,b.VisitedUserMobile,b.VisitedUserName,b.InputVisitedCompany,b.EnableVisitorMobileVerifyCode
                   ,b.EnableSimpleVisitorMsgTemplate,b.EnableVisitorNotice,b.ReadTimeForVisitorNotice,b.VisitorNotice,b.EnableVisitorRelateParkBooking,b.VisitOnCurrentDay,b.VisitorSingleDayBooking,b.VisitorDoubleLang,b.VisitorHideIDType,b.DelayedAccessTime,b.PushWxRecoveryInfoToCarowners,b.PushMessageRecoveryInfoToCarowners,b.PopRecoveryInfoAfterPay
                   ,b.ParkBookingDays,b.VisitorHideID,b.EnableQtbpmVisitor,b.AutoInvoiceIsEnabled,b.AutoTiming,b.AutoMobile,b.AutoEmail,b.RechargeCardInvoiceType,b.CarOwnerRedInvoiceIsEnabled
              FROM Cat_HistoryArea a inner JOIN Cat_AreaParams b ON a.AreaID=b.AreaID";
        /// <summary>
        /// InsertHistoryArea fills {0} with user id, area id, a 0 or 1 default flag and two
        /// datetime casts, in the column order shown.
        /// </summary>
        protected const string SQL_INSERT_HISTORY_AREA = @"
            INSERT INTO Cat_HistoryArea(UserID, AreaID, IsDefault, CDateTime, LMDateTime)
            VALUES({0});";

        /// <summary>
        /// Backing fields for the lazily created DAO properties below. Each field stays null until
        /// its property is first read, then holds that instance for the life of this DAO object.
        /// </summary>
        private PaymentConfigDao _paymentConfigDao;
        private tordenia.os.Park.Area.EInvoiceAccountDao _einvoiceAccountDao;
        private ParkBookingConfigDao _bookingConfigDao;
        private ThirdPlatformDao _thirdPlatformDao;
        private BaiduConfigDao _baiduConfigDao;
        private AdVendorDao _adVendorDao;
        private AdConfigDao _adConfigDao;

        /// <summary>
        /// Obtains the payment config DAO from ObjectFactory on first access and reuses it
        /// afterwards. ProcessResultSet calls it once for every mapped area row.
        /// </summary>
        protected PaymentConfigDao PaymentConfigDao
        {
            get
            {
                // A null field is the only sign that the DAO has not been created yet. Once set,
                // the field is never reset, so later reads skip the factory.
                if (_paymentConfigDao == null)
                {
                    _paymentConfigDao = ObjectFactory.GetDao<PaymentConfigDao>();
                }
                return _paymentConfigDao;
            }
        }

        /// <summary>
        /// Same lazy pattern for the e-invoice account DAO, which ProcessResultSet uses near the
        /// end of each row mapping.
        /// </summary>
        protected tordenia.os.Park.Area.EInvoiceAccountDao EInvoiceAccountDao
        {
            get
            {
                if (_einvoiceAccountDao == null)
                {
                    _einvoiceAccountDao = ObjectFactory.GetDao<tordenia.os.Park.Area.EInvoiceAccountDao>();
                }
                return _einvoiceAccountDao;
            }
        }

        /// <summary>
        /// Same lazy pattern for the booking config DAO. ProcessResultSet falls back to a default
        /// BookingConfigModel when this DAO returns null.
        /// </summary>
        protected ParkBookingConfigDao ParkBookingConfigDao
        {
            get
            {
                if (_bookingConfigDao == null)
                {
                    _bookingConfigDao = ObjectFactory.GetDao<ParkBookingConfigDao>();
                }
                return _bookingConfigDao;
            }
        }

        /// <summary>
        /// Same lazy pattern for the third-platform DAO, read once per mapped area.
        /// </summary>
        protected ThirdPlatformDao ThirdPlatformDao
        {
            get
            {
                if (_thirdPlatformDao == null)
                {
                    _thirdPlatformDao = ObjectFactory.GetDao<ThirdPlatformDao>();
                }
                return _thirdPlatformDao;
            }
        }

        /// <summary>
        /// Same lazy pattern for the Baidu config DAO, the first related lookup made for each area
        /// row.
        /// </summary>
        protected BaiduConfigDao BaiduConfigDao
        {
            get
            {
                if (_baiduConfigDao == null)
                {
                    _baiduConfigDao = ObjectFactory.GetDao<BaiduConfigDao>();
                }
                return _baiduConfigDao;
            }
        }

        /// <summary>
        /// Same lazy pattern for the ad config DAO, which supplies AdConfigList for each area.
        /// </summary>
        protected AdConfigDao AdConfigDao
        {
            get
            {
                if (_adConfigDao == null)
                {
                    _adConfigDao = ObjectFactory.GetDao<AdConfigDao>();
                }
                return _adConfigDao;
            }
        }

        /// <summary>
        /// Same lazy pattern for the ad vendor DAO, which supplies AdVendorList for each area.
        /// </summary>
        protected AdVendorDao AdVendorDao
        {
            get
            {
                if (_adVendorDao == null)
                {
                    _adVendorDao = ObjectFactory.GetDao<AdVendorDao>();
                }
                return _adVendorDao;
            }
        }

        /// <summary>
        /// Called by DBAccessor.Query once per row of a SQL_GET_AREA query, and returns an
        /// AreaParamsModel boxed as object. Nullable columns are mostly guarded by DBNull checks
        /// and left at the model's initial value when null; a few get explicit fallbacks. After the
        /// scalar fields, each row triggers several extra queries through the lazy DAOs and
        /// possibly a back-area query. A list of N areas therefore costs several round trips per
        /// area on top of the main SELECT.
        /// </summary>
        public object ProcessResultSet(DataRow row)
        {
            AreaParamsModel model = new AreaParamsModel();
            // Read without a DBNull guard. It must be assigned first, because every related lookup
            // further down keys on model.AreaID.
            model.AreaID = Convert.ToInt32(row["AreaID"]);
            // The AreaName column lands in AreaNo. InsertArea and UpdateArea write AreaNo back to
            // AreaName, so the two names refer to the same value.
            model.AreaNo = row["AreaName"].ToString();
            // Convert.ToString turns DBNull into an empty string. Unguarded text fields like this
            // one therefore come back empty rather than null when the column is null.
            model.ServiceUrl = Convert.ToString(row["ServiceUrl"]);
            // Integer columns use this guard pattern: when the column is null, the property keeps
            // the value the new model starts with.
            if (DBNull.Value != row["ServicePort"])
            {
                model.ServicePort = Convert.ToInt32(row["ServicePort"]);
            }
            if (DBNull.Value != row["Protocol"])
            {
                model.Protocol = Convert.ToInt32(row["Protocol"]);
            }
            // AppKey and AppSecret are read unguarded. The same two columns are all that
            // GetAppUserList needs besides AreaID.
            model.AppKey = Convert.ToString(row["AppKey"]);
            model.AppSecret = Convert.ToString(row["AppSecret"]);
            model.Position = Convert.ToString(row["Position"]);
            model.Address = Convert.ToString(row["Address"]);
            model.ScanQRCodeUrl = Convert.ToString(row["ScanQRCodeUrl"]);
            // WxAppletsUrl is the only text column here guarded by a DBNull check. When it is
            // null, the property keeps its initial value instead of becoming an empty string.
            if (DBNull.Value != row["WxAppletsUrl"])
            {
                model.WxAppletsUrl = Convert.ToString(row["WxAppletsUrl"]);
            }

            // Owner user id. GetAreaListByUserId filters on this column, and UpdatePropertyManager
            // changes it.
            if (DBNull.Value != row["UserID"])
            {
                model.UserID = Convert.ToInt32(row["UserID"]);
            }
            // A null column gives 15 minutes. A stored 0 is kept as 0, unlike ParkBookingDays
            // below, where 0 is also replaced. For example, NULL gives 15, 0 gives 0 and 30 gives
            // 30.
            if (DBNull.Value != row["FreeLeaveMinutes"])
            {
                model.FreeLeaveMinutes = Convert.ToInt32(row["FreeLeaveMinutes"]);
            }

            else {
                model.FreeLeaveMinutes = 15;
            }

            model.BlueSecret = Convert.ToString(row["BlueSecret"]);
            // Boolean columns use this pattern: Convert.ToBoolean on the stored value when
            // present; a null leaves the model's initial value.
            if (DBNull.Value != row["DisableStaticParkInQrcode"])
            {
                model.DisableStaticParkInQrcode = Convert.ToBoolean(row["DisableStaticParkInQrcode"]);
            }
            if (DBNull.Value != row["CloseAuth4StaticParkInQrcode"])
            {
                model.CloseAuth4StaticParkInQrcode = Convert.ToBoolean(row["CloseAuth4StaticParkInQrcode"]);
            }
            if (DBNull.Value != row["NeedApproveOnMCardChargeMulYears"])
            {
                model.NeedApproveOnMCardChargeMulYears = Convert.ToBoolean(row["NeedApproveOnMCardChargeMulYears"]);
            }
            if (DBNull.Value != row["EnterParkPayAfterParkDiscount"])
            {
                model.EnterParkPayAfterParkDiscount = Convert.ToBoolean(row["EnterParkPayAfterParkDiscount"]);
            }
            // Countdown4Pay is an integer setting; when null, the property keeps its initial
            // value.
            if (DBNull.Value != row["Countdown4Pay"])
            {
                model.Countdown4Pay = Convert.ToInt32(row["Countdown4Pay"]);
            }
            if (DBNull.Value != row["DisablePayOnZero"])
            {
                model.DisablePayOnZero = Convert.ToBoolean(row["DisablePayOnZero"]);
            }
            // Organization is read unguarded, so a null column gives an empty string.
            // ExistOrganization matches this column by exact text.
            model.Organization = Convert.ToString(row["Organization"]);
            if (DBNull.Value != row["OutParkMCardChargeDateAsEffectiveDate"])
            {
                model.OutParkMCardChargeDateAsEffectiveDate = Convert.ToBoolean(row["OutParkMCardChargeDateAsEffectiveDate"]);
            }
            if (DBNull.Value != row["MCardChargeDateAsEffectiveDate"])
            {
                model.MCardChargeDateAsEffectiveDate = Convert.ToBoolean(row["MCardChargeDateAsEffectiveDate"]);
            }
            if (DBNull.Value != row["DisableStaticParkOutQrcode"])
            {
                model.DisableStaticParkOutQrcode = Convert.ToBoolean(row["DisableStaticParkOutQrcode"]);
            }
            if (DBNull.Value != row["AllowInParkByEmptyLP"])
            {
                model.AllowInParkByEmptyLP = Convert.ToBoolean(row["AllowInParkByEmptyLP"]);
            }
            if (DBNull.Value != row["NeedSubscribeBeforeParkInByQrcode"])
            {
                model.NeedSubscribeBeforeParkInByQrcode = Convert.ToBoolean(row["NeedSubscribeBeforeParkInByQrcode"]);
            }
            // EmptyLPPrev and ParkInTip are guarded. InsertArea and UpdateArea store an empty
            // value for them as SQL NULL, so reading back a stored empty value leaves the property
            // at its initial value.
            if (DBNull.Value != row["EmptyLPPrev"])
            {
                model.EmptyLPPrev = Convert.ToString(row["EmptyLPPrev"]);
            }
            if (DBNull.Value != row["ParkInTip"])
            {
                model.ParkInTip = Convert.ToString(row["ParkInTip"]);
            }
            if (DBNull.Value != row["AllowInParkByInputtingLP"])
            {
                model.AllowInParkByInputtingLP = Convert.ToBoolean(row["AllowInParkByInputtingLP"]);
            }
            if (DBNull.Value != row["NoFindCloudInDataOnScanOutQrcode"])
            {
                model.NoFindCloudInDataOnScanOutQrcode = Convert.ToBoolean(row["NoFindCloudInDataOnScanOutQrcode"]);
            }
            if (DBNull.Value != row["WxAppletsUrlWithPlate"])
            {
                model.WxAppletsUrlWithPlate = Convert.ToBoolean(row["WxAppletsUrlWithPlate"]);
            }

            // ParkBookingDays is needed before the booking config fallback further down, which
            // copies it.
            if (DBNull.Value != row["ParkBookingDays"])
            {
                model.ParkBookingDays = Convert.ToInt32(row["ParkBookingDays"]);
            }
            // This check runs after the read, so it overrides an explicit 0 in the database as
            // well as a null left at 0. For example, 7 stays 7, 0 becomes 3, and NULL becomes 3
            // when the model starts at 0.
            if (model.ParkBookingDays == 0)
            {
                model.ParkBookingDays = 3;
            }

            if (DBNull.Value != row["NeedInputLpOnScanOutQrcode"])
            {
                model.NeedInputLpOnScanOutQrcode = Convert.ToBoolean(row["NeedInputLpOnScanOutQrcode"]);
            }
            if (DBNull.Value != row["DisableInputLpOnScanOutQrcode"])
            {
                model.DisableInputLpOnScanOutQrcode = Convert.ToBoolean(row["DisableInputLpOnScanOutQrcode"]);
            }
            if (DBNull.Value != row["EnableBusinessDiscount"])
            {
                model.EnableBusinessDiscount = Convert.ToBoolean(row["EnableBusinessDiscount"]);
            }
            if (DBNull.Value != row["DiscountByTollDevice"])
            {
                model.DiscountByTollDevice = Convert.ToBoolean(row["DiscountByTollDevice"]);
            }
            if (DBNull.Value != row["EnableBusinessFixedQrcode"])
            {
                model.EnableBusinessFixedQrcode = Convert.ToBoolean(row["EnableBusinessFixedQrcode"]);
            }
            if (DBNull.Value != row["NeedLoginCat"])
            {
                model.NeedLoginCat = Convert.ToBoolean(row["NeedLoginCat"]);
            }
            if (DBNull.Value != row["AllowSetFreePeriodOnDiscount"])
            {
                model.AllowSetFreePeriodOnDiscount = Convert.ToBoolean(row["AllowSetFreePeriodOnDiscount"]);
            }
            if (DBNull.Value != row["HideChoiceOfDefaultLP"])
            {
                model.HideChoiceOfDefaultLP = Convert.ToBoolean(row["HideChoiceOfDefaultLP"]);
            }
            if (DBNull.Value != row["ShowAtBerthFindPage"])
            {
                model.ShowAtBerthFindPage = Convert.ToBoolean(row["ShowAtBerthFindPage"]);
            }
            if (DBNull.Value != row["UseC2BQrcode"])
            {
                model.UseC2BQrcode = Convert.ToBoolean(row["UseC2BQrcode"]);
            }
            if (DBNull.Value != row["NewOrderForUnifiedReceivablesQrcode"])
            {
                model.NewOrderForUnifiedReceivablesQrcode = Convert.ToBoolean(row["NewOrderForUnifiedReceivablesQrcode"]);
            }
            // IsBack must be read here, because the back-area loading at the end of the method
            // branches on it.
            if (DBNull.Value != row["IsBack"])
            {
                model.IsBack = Convert.ToBoolean(row["IsBack"]);
            }
            // MasterAreaID links a back area to its master. Insert and update store NULL here
            // whenever IsBack is false, so non-back rows normally leave this property unset.
            if (DBNull.Value != row["MasterAreaID"])
            {
                model.MasterAreaID = Convert.ToInt32(row["MasterAreaID"]);
            }

            // TaxPayerID is written as NULL when empty, so the guard leaves the property at its
            // initial value for those rows.
            if (DBNull.Value != row["TaxPayerID"])
            {
                model.TaxPayerID = Convert.ToString(row["TaxPayerID"]);
            }

            // DBNull.ToString gives an empty string, so a null Remark reads back as empty text
            // rather than null.
            model.Remark = row["Remark"].ToString();
            // IsNeedApprove is read as an integer, not a boolean. Insert and update write it back
            // unquoted as a number.
            if (DBNull.Value != row["IsNeedApprove"])
            {
                model.IsNeedApprove = Convert.ToInt32(row["IsNeedApprove"]);
            }
            // COperID maps to CreateOperID. Only InsertArea writes it; UpdateArea leaves the
            // stored value alone.
            if (DBNull.Value != row["COperID"])
            {
                model.CreateOperID = Convert.ToInt32(row["COperID"]);
            }
            // CouponDay and CouponHour are separate integer columns, each left at its initial
            // value when null.
            if (DBNull.Value != row["CouponDay"])
            {
                model.CouponDay = Convert.ToInt32(row["CouponDay"]);
            }
            if (DBNull.Value != row["CouponHour"])
            {
                model.CouponHour = Convert.ToInt32(row["CouponHour"]);
            }
            if (DBNull.Value != row["AllowUseFixExpirationDate"])
            {
                model.AllowUseFixExpirationDate = Convert.ToBoolean(row["AllowUseFixExpirationDate"]);
            }

            if (DBNull.Value != row["StopUploadInData"])
            {
                model.StopUploadInData = Convert.ToBoolean(row["StopUploadInData"]);
            }
            if (DBNull.Value != row["StopUploadOutData"])
            {
                model.StopUploadOutData = Convert.ToBoolean(row["StopUploadOutData"]);
            }
            if (DBNull.Value != row["UseMultNopswPay"])
            {
                model.UseMultNopswPay = Convert.ToBoolean(row["UseMultNopswPay"]);
            }
            if (DBNull.Value != row["EnableParkOrderLock"])
            {
                model.EnableParkOrderLock = Convert.ToBoolean(row["EnableParkOrderLock"]);
            }
            if (DBNull.Value != row["EnableGuestFaceRecognition"])
            {
                model.EnableGuestFaceRecognition = Convert.ToBoolean(row["EnableGuestFaceRecognition"]);
            }
            if (DBNull.Value != row["NeedGuestFace"])
            {
                model.NeedGuestFace = Convert.ToBoolean(row["NeedGuestFace"]);
            }
            // Visitor settings start here. The same columns are also read by
            // HistoryAreaDBResultSetProcessor through the history join.
            if (DBNull.Value != row["VisitorRetentionTime"])
            {
                model.VisitorRetentionTime = Convert.ToInt32(row["VisitorRetentionTime"]);
            }
            if (DBNull.Value != row["VisitorApprovalType"])
            {
                model.VisitorApprovalType = Convert.ToInt32(row["VisitorApprovalType"]);
            }
            // Read unguarded, so a null address reads back as an empty string. Insert and update
            // store an empty value as NULL.
            model.VisitorOSApprovalAddress = Convert.ToString(row["VisitorOSApprovalAddress"]);
            if (DBNull.Value != row["VisitorRequestRight"])
            {
                model.VisitorRequestRight = Convert.ToInt32(row["VisitorRequestRight"]);
            }
            if (DBNull.Value != row["EnableVisitorSms"])
            {
                model.EnableVisitorSms = Convert.ToBoolean(row["EnableVisitorSms"]);
            }
            if (DBNull.Value != row["EnableVisitedCell"])
            {
                model.EnableVisitedCell = Convert.ToBoolean(row["EnableVisitedCell"]);
            }
            if (DBNull.Value != row["EnableVisitedCompany"])
            {
                model.EnableVisitedCompany = Convert.ToBoolean(row["EnableVisitedCompany"]);
            }
            if (DBNull.Value != row["PushWxRecoveryInfoToCarowners"])
            {
                model.PushWxRecoveryInfoToCarowners = Convert.ToBoolean(row["PushWxRecoveryInfoToCarowners"]);
            }
            if (DBNull.Value != row["PushMessageRecoveryInfoToCarowners"])
            {
                model.PushMessageRecoveryInfoToCarowners = Convert.ToBoolean(row["PushMessageRecoveryInfoToCarowners"]);
            }
            if (DBNull.Value != row["PopRecoveryInfoAfterPay"])
            {
                model.PopRecoveryInfoAfterPay = Convert.ToBoolean(row["PopRecoveryInfoAfterPay"]);
            }

            if (DBNull.Value != row["EnableFixedVisitedUser"])
            {
                model.EnableFixedVisitedUser = Convert.ToBoolean(row["EnableFixedVisitedUser"]);
            }
            // Visited-user contact fields are guarded. An empty value is written as NULL, so the
            // property keeps its initial value after a round trip.
            if (DBNull.Value != row["VisitedUserMobile"])
            {
                model.VisitedUserMobile = Convert.ToString(row["VisitedUserMobile"]);
            }
            if (DBNull.Value != row["VisitedUserName"])
            {
                model.VisitedUserName = Convert.ToString(row["VisitedUserName"]);
            }
            if (DBNull.Value != row["InputVisitedCompany"])
            {
                model.InputVisitedCompany = Convert.ToBoolean(row["InputVisitedCompany"]);
            }
            if (DBNull.Value != row["EnableVisitorMobileVerifyCode"])
            {
                model.EnableVisitorMobileVerifyCode = Convert.ToBoolean(row["EnableVisitorMobileVerifyCode"]);
            }
            if (DBNull.Value != row["EnableSimpleVisitorMsgTemplate"])
            {
                model.EnableSimpleVisitorMsgTemplate = Convert.ToBoolean(row["EnableSimpleVisitorMsgTemplate"]);
            }
            if (DBNull.Value != row["EnableVisitorNotice"])
            {
                model.EnableVisitorNotice = Convert.ToBoolean(row["EnableVisitorNotice"]);
            }
            if (DBNull.Value != row["ReadTimeForVisitorNotice"])
            {
                model.ReadTimeForVisitorNotice = Convert.ToInt32(row["ReadTimeForVisitorNotice"]);
            }
            // VisitorNotice is read unguarded, so a null notice becomes an empty string.
            model.VisitorNotice = Convert.ToString(row["VisitorNotice"]);
            if (DBNull.Value != row["EnableVisitorRelateParkBooking"])
            {
                model.EnableVisitorRelateParkBooking = Convert.ToBoolean(row["EnableVisitorRelateParkBooking"]);
            }
            if (DBNull.Value != row["VisitOnCurrentDay"])
            {
                model.VisitOnCurrentDay = Convert.ToBoolean(row["VisitOnCurrentDay"]);
            }
            if (DBNull.Value != row["VisitorSingleDayBooking"])
            {
                model.VisitorSingleDayBooking = Convert.ToBoolean(row["VisitorSingleDayBooking"]);
            }
            if (DBNull.Value != row["EnableQtbpmVisitor"])
            {
                model.EnableQtbpmVisitor = Convert.ToBoolean(row["EnableQtbpmVisitor"]);
            }
            if (DBNull.Value != row["AutoInvoiceIsEnabled"])
            {
                model.AutoInvoiceIsEnabled = Convert.ToBoolean(row["AutoInvoiceIsEnabled"]);
            }
            if (DBNull.Value != row["CarOwnerRedInvoiceIsEnabled"])
            {
                model.CarOwnerRedInvoiceIsEnabled = Convert.ToBoolean(row["CarOwnerRedInvoiceIsEnabled"]);
            }
            if (DBNull.Value != row["AutoTiming"])
            {
                model.AutoTiming = Convert.ToInt32(row["AutoTiming"]);
            }
            // AutoMobile and AutoEmail are read unguarded, so a null column gives an empty string.
            // Insert and update always write them quoted.
            model.AutoMobile = Convert.ToString(row["AutoMobile"]);
            model.AutoEmail = Convert.ToString(row["AutoEmail"]);
            if (DBNull.Value != row["RechargeCardInvoiceType"])
            {
                model.RechargeCardInvoiceType = Convert.ToInt32(row["RechargeCardInvoiceType"]);
            }
            if (DBNull.Value != row["VisitorDoubleLang"])
            {
                model.VisitorDoubleLang = Convert.ToBoolean(row["VisitorDoubleLang"]);
            }
            if (DBNull.Value != row["VisitorHideIDType"])
            {
                model.VisitorHideIDType = Convert.ToBoolean(row["VisitorHideIDType"]);
            }
            if (DBNull.Value != row["VisitorHideID"])
            {
                model.VisitorHideID = Convert.ToBoolean(row["VisitorHideID"]);
            }
            // A null column gives 5; a stored 0 is kept. The history mapper applies the same
            // fallback, so both views agree for the same area.
            if (DBNull.Value != row["DelayedAccessTime"])
            {
                model.DelayedAccessTime = Convert.ToInt32(row["DelayedAccessTime"]);
            }
            else {
                model.DelayedAccessTime = 5;
            }
            if (DBNull.Value != row["IgnoreSubscribeOnSendWXMsg"])
            {
                model.IgnoreSubscribeOnSendWXMsg = Convert.ToBoolean(row["IgnoreSubscribeOnSendWXMsg"]);
            }
            if (DBNull.Value != row["EnableWxMini"])
            {
                model.EnableWxMini = Convert.ToBoolean(row["EnableWxMini"]);
            }
            // These three mini-program fields are read unguarded, so null columns become empty
            // strings. On write, only a null reference becomes SQL NULL, which means a value read
            // here as empty is written back as an empty quoted string.
            model.WxMiniAppID = Convert.ToString(row["WxMiniAppID"]);
            model.WxMiniAppSecret = Convert.ToString(row["WxMiniAppSecret"]);
            model.WxMiniAppOriginalID = Convert.ToString(row["WxMiniAppOriginalID"]);
            if (DBNull.Value != row["EnableWxMiniShake"])
            {
                model.EnableWxMiniShake = Convert.ToBoolean(row["EnableWxMiniShake"]);
            }
            // OSServerIP is read unguarded. OSServerPort below is guarded and keeps its initial
            // value when null.
            model.OSServerIP = Convert.ToString(row["OSServerIP"]);
            if (DBNull.Value != row["OSServerPort"])
            {
                model.OSServerPort = Convert.ToInt32(row["OSServerPort"]);
            }
            model.MiniHomeQRCodeTip = Convert.ToString(row["MiniHomeQRCodeTip"]);
            if (DBNull.Value != row["AutoRefundOnRepeatPay"])
            {
                model.AutoRefundOnRepeatPay = Convert.ToBoolean(row["AutoRefundOnRepeatPay"]);
            }
            // Related lookups for this area, made through the lazy DAO properties. The results are
            // attached as returned, with no null substitution.
            model.BaiduConfig = BaiduConfigDao.GetBaiduConfig(model.AreaID);
            model.AdVendorList = AdVendorDao.GetAdVendorList(model.AreaID);
            model.AdConfigList = AdConfigDao.GetAdConfigList(model.AreaID);
            // Audit fields are read after the related lookups. Their position in the method does
            // not affect the lookups, which use only AreaID.
            if (DBNull.Value != row["CDateTime"])
            {
                model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
            }
            // LMOperID and LMDateTime map to UpdateOperID and UpdateDate. UpdateArea and the
            // single-field updates overwrite LMDateTime.
            if (DBNull.Value != row["LMOperID"])
            {
                model.UpdateOperID = Convert.ToInt32(row["LMOperID"]);
            }
            if (DBNull.Value != row["LMDateTime"])
            {
                model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
            }
            if (DBNull.Value != row["YunZongParkId"])
            {
                model.YunZongParkId = row["YunZongParkId"].ToString();
            }
            // bool.Parse reads the value's text form and accepts only "True" or "False"
            // (case-insensitive, surrounding whitespace allowed). A bit column converts to exactly
            // that text.
            if (DBNull.Value != row["YunZongIsEnable"])
            {
                model.YunZongIsEnable = bool.Parse(row["YunZongIsEnable"].ToString());
            }



            // int.Parse of the text form requires integer text. RechargeFreeAmount below follows
            // the same rule.
            if (DBNull.Value != row["RechargeCardType"])
            {
                model.RechargeCardType = int.Parse(row["RechargeCardType"].ToString());
            }
            if (DBNull.Value != row["RechargeFreeAmount"])
            {
                model.RechargeFreeAmount = int.Parse(row["RechargeFreeAmount"].ToString());
            }

            if (DBNull.Value != row["QualatiaPowerStationId"])
            {
                model.QualatiaPowerStationId = row["QualatiaPowerStationId"].ToString();
            }


            // Payment configs are attached for this area's id.
            model.PaymentConfigs = PaymentConfigDao.GetPaymentConfigs(model.AreaID);
            // ParkBookingDays is already resolved above, so the fallback below can reuse it.
            model.BookingConfig = ParkBookingConfigDao.GetParkBookingConfig(model.AreaID);
            // When the area has no booking config, a default model carries the area's day count,
            // so callers can always dereference BookingConfig. For example, no config row and a
            // NULL ParkBookingDays column give BookingConfig.ParkBookingDays = 3.
            if (model.BookingConfig == null)
            {
                model.BookingConfig = new BookingConfigModel();
                model.BookingConfig.ParkBookingDays = model.ParkBookingDays;
            }

            // Only areas not flagged IsBack load BackList. GetBackAreaList maps its rows through
            // this same method, so each back area comes through here again. Its IsBack is normally
            // true, which stops the nesting and leaves its BackList unset. A row under a master
            // whose own IsBack is false would query for its own back areas in turn.
            if (!model.IsBack)
            {
                model.BackList = GetBackAreaList(model.AreaID);
            }
            // The e-invoice account and third-platform lookups come last. Like the others, they
            // depend only on AreaID.
            model.EInvoiceAccount = EInvoiceAccountDao.GetEInvoiceAccount(model.AreaID);
            model.ThirdPlatform = ThirdPlatformDao.GetThirdPlatform(model.AreaID);
            return model;
        }

        /// <summary>
        /// True when at least one area row has this AppKey. A null or DBNull scalar, which is what
        /// an empty result gives, counts as not found.
        /// </summary>
        public bool ExistAppKey(string appKey)
        {
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT AreaID FROM Cat_AreaParams WHERE appKey='{0}'", GetFieldValueSql(appKey)));
            return scalar != null && DBNull.Value != scalar;
        }

        /// <summary>
        /// True when any area row names masterAreaId as its master, meaning the area has at least
        /// one back area.
        /// </summary>
        public bool ExistsBackArea(int masterAreaId)
        {
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT AreaID FROM Cat_AreaParams WHERE MasterAreaID={0}", masterAreaId));
            return scalar != null && DBNull.Value != scalar;
        }

        /// <summary>
        /// TOP 1 limits the scan to one match. The result is true when any area row has exactly
        /// this Organization text.
        /// </summary>
        public bool ExistOrganization(string organization)
        {
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT top 1 AreaID FROM Cat_AreaParams WHERE Organization='{0}'", GetFieldValueSql(organization)));
            return scalar != null && DBNull.Value != scalar;
        }

        /// <summary>
        /// MAX over an empty table returns NULL, which maps to 0. For example, ids 3 and 7 give 7,
        /// and no rows give 0.
        /// </summary>
        public int GetMaxId()
        {
            object scalar = DBAccessor.ExecuteScalar("SELECT MAX(AreaID) FROM Cat_AreaParams");
            return scalar == null || DBNull.Value == scalar ? 0 : Convert.ToInt32(scalar);
        }

        /// <summary>
        /// Lists areas that are not back areas, optionally filtered by name or id, ordered by
        /// AreaName. Each row goes through ProcessResultSet, so every listed area also loads its
        /// related data.
        /// </summary>
        public List<AreaParamsModel> GetAllArea(string name = null)
        {
            // COALESCE makes a NULL IsBack count as 0, so rows with no flag are listed alongside
            // rows with IsBack = 0.
            string sql = string.Format("{0} WHERE COALESCE(IsBack,0)=0", SQL_GET_AREA);
            if (!string.IsNullOrEmpty(name))
            {
                // The opening parenthesis is closed after the optional id test, so the OR stays
                // grouped with the name filter and cannot bypass the IsBack condition.
                sql = string.Format("{0} and (AreaName LIKE '%{1}%'", sql, GetFieldValueSql(name));
                int areaID = 0;
                // A numeric filter also matches by id. For example, "12" gives (AreaName LIKE
                // '%12%' or AreaID = 12), while "north" gives only the LIKE test.
                if (int.TryParse(name, out areaID))
                {
                    sql += " or AreaID = " + areaID;
                }
                sql += ")";
            }
            // ORDER BY is appended last, after every WHERE piece, in both the filtered and
            // unfiltered case.
            sql += " ORDER BY AreaName";
            return DBAccessor.Query<AreaParamsModel>(sql, this);
        }

        /// <summary>
        /// Returns the first mapped row, or null when no row has this id. There is no IsBack
        /// filter, so back areas are found too.
        /// </summary>
        public AreaParamsModel GetAreaParams(int areaId)
        {
            string sql = string.Format("{0} WHERE AreaID = {1}", SQL_GET_AREA, areaId);
            List<AreaParamsModel> list = DBAccessor.Query<AreaParamsModel>(sql, this);
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Returns the areas owned by userId, excluding back areas, ordered by name. An unknown
        /// user gives whatever DBAccessor.Query returns for no rows.
        /// </summary>
        public List<AreaParamsModel> GetAreaListByUserId(int userId)
        {
            string sql = string.Format("{0} WHERE userId = {1} and COALESCE(IsBack,0)=0 ORDER BY AreaName", SQL_GET_AREA, userId);
            return DBAccessor.Query<AreaParamsModel>(sql, this);
        }

        /// <summary>
        /// Returns every row whose MasterAreaID equals the given id, without an IsBack filter.
        /// ProcessResultSet calls this for each non-back area it maps.
        /// </summary>
        public List<AreaParamsModel> GetBackAreaList(int masterAreaId)
        {
            string sql = string.Format("{0} WHERE MasterAreaID={1} ORDER BY AreaName", SQL_GET_AREA, masterAreaId);
            return DBAccessor.Query<AreaParamsModel>(sql, this);
        }

        /// <summary>
        /// Inserts one Cat_AreaParams row from the model and returns the affected row count
        /// reported by ExecuteNonQuery. The caller supplies AreaID, since it is written as given;
        /// GetMaxId offers the current highest id.
        /// </summary>
        public virtual int InsertArea(AreaParamsModel areaParamsModel)
        {
            // A single timestamp serves both dates, so a new row whose caller set neither gets
            // equal CDateTime and LMDateTime. Dates the caller already set, as judged by
            // DateUtil.IsEmpty, are kept.
            DateTime now = DateTime.Now;
            if (DateUtil.IsEmpty(areaParamsModel.CreateDate))
            {
                areaParamsModel.CreateDate = now;
            }
            if (DateUtil.IsEmpty(areaParamsModel.UpdateDate))
            {
                areaParamsModel.UpdateDate = now;
            }
            // Values are appended in exactly the order of SQL_INSERT_AREA's column list. Each
            // entry ends with a comma except the last one, so the text fits VALUES({0}). Adding,
            // moving or removing an entry without the matching column shifts every later value
            // into the wrong column or breaks the statement.
            StringBuilder sb = new StringBuilder();
            // Numbers are appended as their plain text without quotes. Text goes between single
            // quotes after passing through GetFieldValueSql.
            sb.Append("").Append(areaParamsModel.AreaID).Append(",");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.AreaNo)).Append("',");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.ServiceUrl)).Append("',");
            // ServicePort and Protocol are written as numbers even when the model holds its
            // initial value. Unlike text fields, there is no NULL branch for them.
            sb.Append("").Append(areaParamsModel.ServicePort).Append(",");
            sb.Append("").Append(areaParamsModel.Protocol).Append(",");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.AppKey)).Append("',");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.AppSecret)).Append("',");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.Position)).Append("',");
            // Text written through this pattern turns a null or empty value into SQL NULL rather
            // than an empty quoted string.
            if (string.IsNullOrEmpty(areaParamsModel.Address))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.Address)).Append("',");
            }
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.ScanQRCodeUrl)).Append("',");
            // UserID and FreeLeaveMinutes are always written as numbers. Reading back a 0
            // FreeLeaveMinutes keeps 0; only a NULL column would give 15.
            sb.Append("").Append(areaParamsModel.UserID).Append(",");
            sb.Append("").Append(areaParamsModel.FreeLeaveMinutes).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.BlueSecret))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.BlueSecret)).Append("',");
            }
            // Boolean flags go through GetFieldValueSql and are appended without quotes.
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.DisableStaticParkInQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.DisableStaticParkOutQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.CloseAuth4StaticParkInQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.NeedApproveOnMCardChargeMulYears)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnterParkPayAfterParkDiscount)).Append(",");
            sb.Append("").Append(areaParamsModel.Countdown4Pay).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.DisablePayOnZero)).Append(",");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.Organization)).Append("',");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.OutParkMCardChargeDateAsEffectiveDate)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.MCardChargeDateAsEffectiveDate)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.AllowInParkByEmptyLP)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.EmptyLPPrev))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.EmptyLPPrev)).Append("',");
            }
            if (string.IsNullOrEmpty(areaParamsModel.ParkInTip))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.ParkInTip)).Append("',");
            }

            sb.Append("").Append(GetFieldValueSql(areaParamsModel.AllowInParkByInputtingLP)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.NoFindCloudInDataOnScanOutQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.WxAppletsUrlWithPlate)).Append(",");
            // ParkBookingDays is stored as given, so a 0 is written as 0, and ProcessResultSet
            // reports it back as 3.
            sb.Append("").Append(areaParamsModel.ParkBookingDays).Append(",");

            sb.Append("").Append(GetFieldValueSql(areaParamsModel.NeedInputLpOnScanOutQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.DisableInputLpOnScanOutQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableBusinessDiscount)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.DiscountByTollDevice)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableBusinessFixedQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.NeedLoginCat)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.AllowSetFreePeriodOnDiscount)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.HideChoiceOfDefaultLP)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.ShowAtBerthFindPage)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.UseC2BQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.NewOrderForUnifiedReceivablesQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.IsBack)).Append(",");
            // MasterAreaID is written only for back areas; otherwise it is NULL. ExistsBackArea
            // and GetBackAreaList both key on this column.
            if (areaParamsModel.IsBack)
            {
                sb.Append("").Append(areaParamsModel.MasterAreaID).Append(",");
            }
            else
            {
                sb.Append("null,");
            }
            if (!string.IsNullOrEmpty(areaParamsModel.TaxPayerID))
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.TaxPayerID)).Append("',");
            }
            else
            {
                sb.Append("null,");
            }
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.StopUploadInData)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.StopUploadOutData)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.UseMultNopswPay)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableParkOrderLock)).Append(",");
            // NeedGuestFace implies EnableGuestFaceRecognition. The flag is set on the caller's
            // model before it is appended, so both the stored row and the caller's object end up
            // true. For example, NeedGuestFace = true and Enable = false store 1 and 1.
            if (areaParamsModel.NeedGuestFace)
            {
                areaParamsModel.EnableGuestFaceRecognition = true;
            }
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableGuestFaceRecognition)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.NeedGuestFace)).Append(",");
            // VisitorRetentionTime, VisitorApprovalType and VisitorRequestRight are integers
            // written unquoted, with no NULL branch.
            sb.Append("").Append(areaParamsModel.VisitorRetentionTime).Append(",");
            sb.Append("").Append(areaParamsModel.VisitorApprovalType).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitorOSApprovalAddress))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.VisitorOSApprovalAddress)).Append("',");
            }
            sb.Append("").Append(areaParamsModel.VisitorRequestRight).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableVisitorSms)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableVisitedCell)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableVisitedCompany)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableFixedVisitedUser)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserMobile))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.VisitedUserMobile)).Append("',");
            }
            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserName))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.VisitedUserName)).Append("',");
            }
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.InputVisitedCompany)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableVisitorMobileVerifyCode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableSimpleVisitorMsgTemplate)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableVisitorNotice)).Append(",");
            sb.Append("").Append(areaParamsModel.ReadTimeForVisitorNotice).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitorNotice))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.VisitorNotice)).Append("',");
            }
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableVisitorRelateParkBooking)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.VisitOnCurrentDay)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.VisitorSingleDayBooking)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.VisitorDoubleLang)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.VisitorHideIDType)).Append(",");
            sb.Append("").Append(areaParamsModel.DelayedAccessTime).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.IgnoreSubscribeOnSendWXMsg)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableWxMini)).Append(",");
            // For the three mini-program fields, only a null reference becomes SQL NULL; an empty
            // string is stored as an empty quoted value. Other optional text fields use
            // IsNullOrEmpty instead.
            if (areaParamsModel.WxMiniAppID == null)
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.WxMiniAppID)).Append("',");
            }
            if (areaParamsModel.WxMiniAppSecret == null)
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.WxMiniAppSecret)).Append("',");
            }

            if (areaParamsModel.WxMiniAppOriginalID == null)
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.WxMiniAppOriginalID)).Append("',");
            }
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableWxMiniShake)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.OSServerIP))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.OSServerIP)).Append("',");
            }
            // OSServerPort is always written as a number. ProcessResultSet guards its read, but
            // this path never stores NULL.
            sb.Append("").Append(areaParamsModel.OSServerPort).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.MiniHomeQRCodeTip))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.MiniHomeQRCodeTip)).Append("',");
            }

            sb.Append("").Append(GetFieldValueSql(areaParamsModel.AutoRefundOnRepeatPay)).Append(",");

            // Remark uses IsNullOrEmpty here, while UpdateArea tests only for null. So an empty
            // Remark is stored as NULL on insert but as an empty string on update.
            if (string.IsNullOrEmpty(areaParamsModel.Remark))
            {
                sb.Append("null,");
            }
            else
            {
                sb.Append("'").Append(GetFieldValueSql(areaParamsModel.Remark)).Append("',");
            }
            // CreateOperID and CreateDate are written only by this method. UpdateArea has no SET
            // entry for COperID or CDateTime.
            sb.Append("").Append(areaParamsModel.CreateOperID).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.CreateDate)).Append(",");
            sb.Append("").Append(areaParamsModel.UpdateOperID).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.UpdateDate)).Append(",");
            // IsNeedApprove is written as an integer, matching the integer read in
            // ProcessResultSet.
            sb.Append("").Append(areaParamsModel.IsNeedApprove).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.NeedSubscribeBeforeParkInByQrcode)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.AllowUseFixExpirationDate)).Append(",");

            sb.Append("").Append(areaParamsModel.CouponDay).Append(",");
            sb.Append("").Append(areaParamsModel.CouponHour).Append(",");
            // RechargeCardType and RechargeFreeAmount are written as integers. The mapper reads
            // them back with int.Parse on their text.
            sb.Append("").Append(areaParamsModel.RechargeCardType).Append(",");
            sb.Append("").Append(areaParamsModel.RechargeFreeAmount).Append(",");
            // YunZongParkId, WxAppletsUrl, QualatiaPowerStationId, AutoMobile and AutoEmail are
            // always written in quotes, never as NULL.
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.YunZongParkId)).Append("',");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.YunZongIsEnable)).Append(",");

            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.WxAppletsUrl)).Append("',");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.QualatiaPowerStationId)).Append("',");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.PushWxRecoveryInfoToCarowners)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.PushMessageRecoveryInfoToCarowners)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.PopRecoveryInfoAfterPay)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.VisitorHideID)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.EnableQtbpmVisitor)).Append(",");
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.AutoInvoiceIsEnabled)).Append(",");
            sb.Append("").Append(areaParamsModel.AutoTiming).Append(",");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.AutoMobile)).Append("',");
            sb.Append("'").Append(GetFieldValueSql(areaParamsModel.AutoEmail)).Append("',");
            sb.Append("").Append(areaParamsModel.RechargeCardInvoiceType).Append(",");
            // The final value has no trailing comma, closing the list that SQL_INSERT_AREA wraps
            // in VALUES(...).
            sb.Append("").Append(GetFieldValueSql(areaParamsModel.CarOwnerRedInvoiceIsEnabled)).Append("");
            // Formats the value list into the template and executes it as one statement.
            return DBAccessor.ExecuteNonQuery(string.Format(SQL_INSERT_AREA, sb.ToString()));
        }

        /// <summary>
        /// Rewrites most columns of the row with the model's AreaID and returns the affected count,
        /// which is 0 when no row matches. AppKey, COperID and CDateTime are not in the SET list,
        /// so they keep their inserted values.
        /// </summary>
        public virtual int UpdateArea(AreaParamsModel areaParamsModel)
        {
            // Only UpdateDate is filled when empty. The create fields are neither read nor written
            // here.
            if (DateUtil.IsEmpty(areaParamsModel.UpdateDate))
            {
                areaParamsModel.UpdateDate = DateTime.Now;
            }
            // Each SET pair ends with a comma except the last one, because the WHERE clause
            // follows directly. Column order does not matter here since every value is named.
            StringBuilder sb = new StringBuilder("UPDATE Cat_AreaParams SET ");
            sb.Append("AreaName='").Append(GetFieldValueSql(areaParamsModel.AreaNo)).Append("',");
            sb.Append("ServiceUrl='").Append(GetFieldValueSql(areaParamsModel.ServiceUrl)).Append("',");
            sb.Append("ServicePort=").Append(areaParamsModel.ServicePort).Append(",");
            sb.Append("Protocol=").Append(areaParamsModel.Protocol).Append(",");
            sb.Append("AppSecret='").Append(GetFieldValueSql(areaParamsModel.AppSecret)).Append("',");
            sb.Append("Position='").Append(GetFieldValueSql(areaParamsModel.Position)).Append("',");
            if (string.IsNullOrEmpty(areaParamsModel.Address))
            {
                sb.Append("Address=null,");
            }
            else
            {
                sb.Append("Address='").Append(GetFieldValueSql(areaParamsModel.Address)).Append("',");
            }
            sb.Append("ScanQRCodeUrl='").Append(GetFieldValueSql(areaParamsModel.ScanQRCodeUrl)).Append("',");
            // UserID is rewritten from the model on every full update. UpdatePropertyManager
            // changes only this column and LMDateTime.
            sb.Append("UserID=").Append(areaParamsModel.UserID).Append(",");
            sb.Append("FreeLeaveMinutes=").Append(areaParamsModel.FreeLeaveMinutes).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.BlueSecret))
            {
                sb.Append("BlueSecret=null,");
            }
            else
            {
                sb.Append("BlueSecret='").Append(GetFieldValueSql(areaParamsModel.BlueSecret)).Append("',");
            }
            sb.Append("DisableStaticParkInQrcode=").Append(GetFieldValueSql(areaParamsModel.DisableStaticParkInQrcode)).Append(",");
            sb.Append("CloseAuth4StaticParkInQrcode=").Append(GetFieldValueSql(areaParamsModel.CloseAuth4StaticParkInQrcode)).Append(",");
            sb.Append("NeedApproveOnMCardChargeMulYears=").Append(GetFieldValueSql(areaParamsModel.NeedApproveOnMCardChargeMulYears)).Append(",");
            sb.Append("EnterParkPayAfterParkDiscount=").Append(GetFieldValueSql(areaParamsModel.EnterParkPayAfterParkDiscount)).Append(",");
            sb.Append("Countdown4Pay=").Append(areaParamsModel.Countdown4Pay).Append(",");
            sb.Append("DisablePayOnZero=").Append(GetFieldValueSql(areaParamsModel.DisablePayOnZero)).Append(",");
            sb.Append("Organization='").Append(GetFieldValueSql(areaParamsModel.Organization)).Append("',");
            sb.Append("OutParkMCardChargeDateAsEffectiveDate=").Append(GetFieldValueSql(areaParamsModel.OutParkMCardChargeDateAsEffectiveDate)).Append(",");
            sb.Append("MCardChargeDateAsEffectiveDate=").Append(GetFieldValueSql(areaParamsModel.MCardChargeDateAsEffectiveDate)).Append(",");
            sb.Append("DisableStaticParkOutQrcode=").Append(GetFieldValueSql(areaParamsModel.DisableStaticParkOutQrcode)).Append(",");
            sb.Append("AllowInParkByEmptyLP=").Append(GetFieldValueSql(areaParamsModel.AllowInParkByEmptyLP)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.EmptyLPPrev))
            {
                sb.Append("EmptyLPPrev=null,");
            }
            else
            {
                sb.Append("EmptyLPPrev='").Append(GetFieldValueSql(areaParamsModel.EmptyLPPrev)).Append("',");
            }
            if (string.IsNullOrEmpty(areaParamsModel.ParkInTip))
            {
                sb.Append("ParkInTip=null,");
            }
            else
            {
                sb.Append("ParkInTip='").Append(GetFieldValueSql(areaParamsModel.ParkInTip)).Append("',");
            }
            sb.Append("AllowInParkByInputtingLP=").Append(GetFieldValueSql(areaParamsModel.AllowInParkByInputtingLP)).Append(",");
            sb.Append("NoFindCloudInDataOnScanOutQrcode=").Append(GetFieldValueSql(areaParamsModel.NoFindCloudInDataOnScanOutQrcode)).Append(",");
            sb.Append("WxAppletsUrlWithPlate=").Append(GetFieldValueSql(areaParamsModel.WxAppletsUrlWithPlate)).Append(",");
            sb.Append("ParkBookingDays=").Append(areaParamsModel.ParkBookingDays).Append(",");
            sb.Append("NeedInputLpOnScanOutQrcode=").Append(GetFieldValueSql(areaParamsModel.NeedInputLpOnScanOutQrcode)).Append(",");
            sb.Append("DisableInputLpOnScanOutQrcode=").Append(GetFieldValueSql(areaParamsModel.DisableInputLpOnScanOutQrcode)).Append(",");
            sb.Append("EnableBusinessDiscount=").Append(GetFieldValueSql(areaParamsModel.EnableBusinessDiscount)).Append(",");
            sb.Append("DiscountByTollDevice=").Append(GetFieldValueSql(areaParamsModel.DiscountByTollDevice)).Append(",");
            sb.Append("EnableBusinessFixedQrcode=").Append(GetFieldValueSql(areaParamsModel.EnableBusinessFixedQrcode)).Append(",");
            sb.Append("NeedLoginCat=").Append(GetFieldValueSql(areaParamsModel.NeedLoginCat)).Append(",");
            sb.Append("AllowSetFreePeriodOnDiscount=").Append(GetFieldValueSql(areaParamsModel.AllowSetFreePeriodOnDiscount)).Append(",");
            sb.Append("HideChoiceOfDefaultLP=").Append(GetFieldValueSql(areaParamsModel.HideChoiceOfDefaultLP)).Append(",");
            sb.Append("ShowAtBerthFindPage=").Append(GetFieldValueSql(areaParamsModel.ShowAtBerthFindPage)).Append(",");
            sb.Append("UseC2BQrcode=").Append(GetFieldValueSql(areaParamsModel.UseC2BQrcode)).Append(",");
            sb.Append("NewOrderForUnifiedReceivablesQrcode=").Append(GetFieldValueSql(areaParamsModel.NewOrderForUnifiedReceivablesQrcode)).Append(",");
            sb.Append("IsBack=").Append(GetFieldValueSql(areaParamsModel.IsBack)).Append(",");
            // Setting IsBack to false also clears MasterAreaID, which removes the row from its
            // former master's back-area list.
            if (areaParamsModel.IsBack)
            {
                sb.Append("MasterAreaID=").Append(areaParamsModel.MasterAreaID).Append(",");
            }
            else
            {
                sb.Append("MasterAreaID=null,");
            }
            if (!string.IsNullOrEmpty(areaParamsModel.TaxPayerID))
            {
                sb.Append("TaxPayerID='").Append(GetFieldValueSql(areaParamsModel.TaxPayerID)).Append("',");
            }
            else
            {
                sb.Append("TaxPayerID=null,");
            }

            // Only a null reference becomes NULL here; an empty string is stored as an empty
            // quoted value, unlike InsertArea.
            if (areaParamsModel.Remark == null)
            {
                sb.Append("Remark=null,");
            }
            else
            {
                sb.Append("Remark='").Append(GetFieldValueSql(areaParamsModel.Remark)).Append("',");
            }
            sb.Append("IsNeedApprove=").Append(areaParamsModel.IsNeedApprove).Append(",");
            sb.Append("NeedSubscribeBeforeParkInByQrcode=").Append(GetFieldValueSql(areaParamsModel.NeedSubscribeBeforeParkInByQrcode)).Append(",");
            // LMOperID comes from UpdateOperID, and LMDateTime from UpdateDate, which was filled
            // above if empty.
            sb.Append("LMOperID=").Append(areaParamsModel.UpdateOperID).Append(",");
            sb.Append("LMDateTime=").Append(GetFieldValueSql(areaParamsModel.UpdateDate)).Append(",");
            sb.Append("AllowUseFixExpirationDate=").Append(GetFieldValueSql(areaParamsModel.AllowUseFixExpirationDate)).Append(",");
            sb.Append("StopUploadInData=").Append(GetFieldValueSql(areaParamsModel.StopUploadInData)).Append(",");
            sb.Append("StopUploadOutData=").Append(GetFieldValueSql(areaParamsModel.StopUploadOutData)).Append(",");
            sb.Append("UseMultNopswPay=").Append(GetFieldValueSql(areaParamsModel.UseMultNopswPay)).Append(",");
            sb.Append("EnableParkOrderLock=").Append(GetFieldValueSql(areaParamsModel.EnableParkOrderLock)).Append(",");
            // Same rule as the insert: NeedGuestFace forces EnableGuestFaceRecognition on, both in
            // the statement and on the caller's model.
            if (areaParamsModel.NeedGuestFace)
            {
                areaParamsModel.EnableGuestFaceRecognition = true;
            }
            sb.Append("EnableGuestFaceRecognition=").Append(GetFieldValueSql(areaParamsModel.EnableGuestFaceRecognition)).Append(",");
            sb.Append("NeedGuestFace=").Append(GetFieldValueSql(areaParamsModel.NeedGuestFace)).Append(",");
            sb.Append("VisitorRetentionTime=").Append(areaParamsModel.VisitorRetentionTime).Append(",");
            sb.Append("VisitorApprovalType=").Append(areaParamsModel.VisitorApprovalType).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitorOSApprovalAddress))
            {
                sb.Append("VisitorOSApprovalAddress=null,");
            }
            else
            {
                sb.Append("VisitorOSApprovalAddress='").Append(GetFieldValueSql(areaParamsModel.VisitorOSApprovalAddress)).Append("',");
            }
            sb.Append("VisitorRequestRight=").Append(areaParamsModel.VisitorRequestRight).Append(",");
            sb.Append("EnableVisitorSms=").Append(GetFieldValueSql(areaParamsModel.EnableVisitorSms)).Append(",");
            sb.Append("EnableVisitedCell=").Append(GetFieldValueSql(areaParamsModel.EnableVisitedCell)).Append(",");
            sb.Append("EnableVisitedCompany=").Append(GetFieldValueSql(areaParamsModel.EnableVisitedCompany)).Append(",");
            sb.Append("PushWxRecoveryInfoToCarowners=").Append(GetFieldValueSql(areaParamsModel.PushWxRecoveryInfoToCarowners)).Append(",");
            sb.Append("PushMessageRecoveryInfoToCarowners=").Append(GetFieldValueSql(areaParamsModel.PushMessageRecoveryInfoToCarowners)).Append(",");
            sb.Append("PopRecoveryInfoAfterPay=").Append(GetFieldValueSql(areaParamsModel.PopRecoveryInfoAfterPay)).Append(",");
            sb.Append("EnableFixedVisitedUser=").Append(GetFieldValueSql(areaParamsModel.EnableFixedVisitedUser)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserMobile))
            {
                sb.Append("VisitedUserMobile=null,");
            }
            else
            {
                sb.Append("VisitedUserMobile='").Append(GetFieldValueSql(areaParamsModel.VisitedUserMobile)).Append("',");
            }
            if (string.IsNullOrEmpty(areaParamsModel.VisitedUserName))
            {
                sb.Append("VisitedUserName=null,");
            }
            else
            {
                sb.Append("VisitedUserName='").Append(GetFieldValueSql(areaParamsModel.VisitedUserName)).Append("',");
            }
            sb.Append("InputVisitedCompany=").Append(GetFieldValueSql(areaParamsModel.InputVisitedCompany)).Append(",");
            sb.Append("EnableVisitorMobileVerifyCode=").Append(GetFieldValueSql(areaParamsModel.EnableVisitorMobileVerifyCode)).Append(",");
            sb.Append("EnableSimpleVisitorMsgTemplate=").Append(GetFieldValueSql(areaParamsModel.EnableSimpleVisitorMsgTemplate)).Append(",");
            sb.Append("EnableVisitorNotice=").Append(GetFieldValueSql(areaParamsModel.EnableVisitorNotice)).Append(",");
            sb.Append("ReadTimeForVisitorNotice=").Append(areaParamsModel.ReadTimeForVisitorNotice).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.VisitorNotice))
            {
                sb.Append("VisitorNotice=null,");
            }
            else
            {
                sb.Append("VisitorNotice='").Append(GetFieldValueSql(areaParamsModel.VisitorNotice)).Append("',");
            }
            sb.Append("EnableVisitorRelateParkBooking=").Append(GetFieldValueSql(areaParamsModel.EnableVisitorRelateParkBooking)).Append(",");
            sb.Append("VisitOnCurrentDay=").Append(GetFieldValueSql(areaParamsModel.VisitOnCurrentDay)).Append(",");
            sb.Append("VisitorSingleDayBooking=").Append(GetFieldValueSql(areaParamsModel.VisitorSingleDayBooking)).Append(",");
            sb.Append("VisitorDoubleLang=").Append(GetFieldValueSql(areaParamsModel.VisitorDoubleLang)).Append(",");
            sb.Append("VisitorHideIDType=").Append(GetFieldValueSql(areaParamsModel.VisitorHideIDType)).Append(",");
            sb.Append("VisitorHideID=").Append(GetFieldValueSql(areaParamsModel.VisitorHideID)).Append(",");
            sb.Append("DelayedAccessTime=").Append(areaParamsModel.DelayedAccessTime).Append(",");
            sb.Append("IgnoreSubscribeOnSendWXMsg=").Append(GetFieldValueSql(areaParamsModel.IgnoreSubscribeOnSendWXMsg)).Append(",");
            sb.Append("EnableWxMini=").Append(GetFieldValueSql(areaParamsModel.EnableWxMini)).Append(",");
            // As in the insert, only a null reference becomes NULL for the mini-program fields.
            if (areaParamsModel.WxMiniAppID == null)
            {
                sb.Append("WxMiniAppID=null,");
            }
            else
            {
                sb.Append("WxMiniAppID='").Append(GetFieldValueSql(areaParamsModel.WxMiniAppID)).Append("',");
            }
            if (areaParamsModel.WxMiniAppSecret == null)
            {
                sb.Append("WxMiniAppSecret=null,");
            }
            else
            {
                sb.Append("WxMiniAppSecret='").Append(GetFieldValueSql(areaParamsModel.WxMiniAppSecret)).Append("',");
            }

            if (areaParamsModel.WxMiniAppOriginalID == null)
            {
                sb.Append("WxMiniAppOriginalID=null,");
            }
            else
            {
                sb.Append("WxMiniAppOriginalID='").Append(GetFieldValueSql(areaParamsModel.WxMiniAppOriginalID)).Append("',");
            }
            sb.Append("EnableWxMiniShake=").Append(GetFieldValueSql(areaParamsModel.EnableWxMiniShake)).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.OSServerIP))
            {
                sb.Append("OSServerIP=null,");
            }
            else
            {
                sb.Append("OSServerIP='").Append(GetFieldValueSql(areaParamsModel.OSServerIP)).Append("',");
            }
            sb.Append("OSServerPort=").Append(areaParamsModel.OSServerPort).Append(",");
            if (string.IsNullOrEmpty(areaParamsModel.MiniHomeQRCodeTip))
            {
                sb.Append("MiniHomeQRCodeTip=null,");
            }
            else
            {
                sb.Append("MiniHomeQRCodeTip='").Append(GetFieldValueSql(areaParamsModel.MiniHomeQRCodeTip)).Append("',");
            }
            sb.Append("AutoRefundOnRepeatPay=").Append(GetFieldValueSql(areaParamsModel.AutoRefundOnRepeatPay)).Append(",");
            // Coupon, recharge and YunZong values follow the same formatting as the insert:
            // integers unquoted, the park id quoted, the enable flag through GetFieldValueSql.
            sb.Append("CouponDay=").Append(areaParamsModel.CouponDay).Append(",");
            sb.Append("CouponHour=").Append(areaParamsModel.CouponHour).Append(",");
            sb.Append("RechargeCardType=").Append(areaParamsModel.RechargeCardType).Append(",");
            sb.Append("RechargeFreeAmount=").Append(areaParamsModel.RechargeFreeAmount).Append(",");
            sb.Append("YunZongParkId='").Append(GetFieldValueSql(areaParamsModel.YunZongParkId)).Append("',");
            sb.Append("YunZongIsEnable=").Append(GetFieldValueSql(areaParamsModel.YunZongIsEnable)).Append(",");

            sb.Append("WxAppletsUrl='").Append(GetFieldValueSql(areaParamsModel.WxAppletsUrl)).Append("',");
            sb.Append("QualatiaPowerStationId='").Append(GetFieldValueSql(areaParamsModel.QualatiaPowerStationId)).Append("',");
            sb.Append("EnableQtbpmVisitor=").Append(GetFieldValueSql(areaParamsModel.EnableQtbpmVisitor)).Append(",");
            sb.Append("AutoInvoiceIsEnabled=").Append(GetFieldValueSql(areaParamsModel.AutoInvoiceIsEnabled)).Append(",");
            sb.Append("AutoTiming=").Append(areaParamsModel.AutoTiming).Append(",");
            sb.Append("AutoMobile='").Append(GetFieldValueSql(areaParamsModel.AutoMobile)).Append("',");
            sb.Append("AutoEmail='").Append(GetFieldValueSql(areaParamsModel.AutoEmail)).Append("',");
            sb.Append("RechargeCardInvoiceType=").Append(areaParamsModel.RechargeCardInvoiceType).Append(",");
            // The last SET pair has no trailing comma. The WHERE clause below starts with its own
            // leading space.
            sb.Append("CarOwnerRedInvoiceIsEnabled=").Append(GetFieldValueSql(areaParamsModel.CarOwnerRedInvoiceIsEnabled)).Append("");
            // The WHERE clause limits the update to one AreaID.
            sb.Append(" WHERE AreaID=").Append(areaParamsModel.AreaID);
            return DBAccessor.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// There is no WHERE clause, so the flag is set on every row in Cat_AreaParams. The
        /// returned count is the number of area rows changed.
        /// </summary>
        public virtual int UpdateStopUploadInData(bool isStop)
        {
            string sql = string.Format("UPDATE Cat_AreaParams SET StopUploadInData={0}", GetFieldValueSql(isStop));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Same as UpdateStopUploadInData, but for the out-data flag: it also applies to every area
        /// row.
        /// </summary>
        public virtual int UpdateStopUploadOutData(bool isStop)
        {
            string sql = string.Format("UPDATE Cat_AreaParams SET StopUploadOutData={0}", GetFieldValueSql(isStop));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Binds three named parameters on the shared DBAccessor. Indexes 0 to 2 fill the slots
        /// reserved by CreateParameters(3). ClearParameters runs after the statement so these
        /// parameters are not carried into the next command. Returns the affected count, which is 0
        /// for an unknown area.
        /// </summary>
        public virtual int UpdateBaseAddress(int areaId, string baseAddress)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@ServiceUrl", baseAddress);
            // LMDateTime comes from the application clock; LMOperID is left unchanged.
            DBAccessor.AddParameters(2, "@LMDateTime", DateTime.Now);
            string sql = "UPDATE Cat_AreaParams SET ServiceUrl=@ServiceUrl,LMDateTime=@LMDateTime WHERE AreaID=@AreaID";
            int count = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return count;
        }

        /// <summary>
        /// Same parameter sequence as UpdateBaseAddress, changing FreeLeaveMinutes and LMDateTime
        /// for one area.
        /// </summary>
        public virtual int UpdateFreeLeaveMinutes(int areaId, int freeLeaveMinutes)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@FreeLeaveMinutes", freeLeaveMinutes);
            DBAccessor.AddParameters(2, "@LMDateTime", DateTime.Now);
            string sql = "UPDATE Cat_AreaParams SET FreeLeaveMinutes=@FreeLeaveMinutes,LMDateTime=@LMDateTime WHERE AreaID=@AreaID";
            int count = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return count;
        }

        /// <summary>
        /// Same parameter sequence, changing BlueSecret and LMDateTime. A null blueSecret is passed
        /// to AddParameters as given.
        /// </summary>
        public virtual int UpdateBlueSecret(int areaId, string blueSecret)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@BlueSecret", blueSecret);
            DBAccessor.AddParameters(2, "@LMDateTime", DateTime.Now);
            string sql = "UPDATE Cat_AreaParams SET BlueSecret=@BlueSecret,LMDateTime=@LMDateTime WHERE AreaID=@AreaID";
            int count = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return count;
        }

        /// <summary>
        /// Same parameter sequence, changing the owning UserID that GetAreaListByUserId filters on.
        /// </summary>
        public virtual int UpdatePropertyManager(int areaId, int userId)
        {
            DBAccessor.CreateParameters(3);
            DBAccessor.AddParameters(0, "@AreaID", areaId);
            DBAccessor.AddParameters(1, "@UserID", userId);
            DBAccessor.AddParameters(2, "@LMDateTime", DateTime.Now);
            string sql = "UPDATE Cat_AreaParams SET UserID=@UserID,LMDateTime=@LMDateTime WHERE AreaID=@AreaID";
            int count = DBAccessor.ExecuteNonQuery(sql);
            DBAccessor.ClearParameters();
            return count;
        }

        /// <summary>
        /// Removes only the Cat_AreaParams row. Cat_HistoryArea rows for the area remain; they drop
        /// out of GetHistoryAreas because of its inner join, but GetHistoryAreaCount still counts
        /// them. Back areas that name this id as MasterAreaID are not changed here.
        /// </summary>
        public virtual int DeleteArea(int areaId)
        {
            string sql = string.Format("DELETE FROM Cat_AreaParams WHERE areaId = {0};", areaId);
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// True when the user already has a history row for this area. InsertHistoryArea repeats
        /// the same test inside SQL.
        /// </summary>
        public bool ExistHistoryArea(int userId, int areaId)
        {
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT AreaID FROM Cat_HistoryArea WHERE userId={0} AND AreaID={1}", userId, areaId));
            return scalar != null && DBNull.Value != scalar;
        }

        /// <summary>
        /// A new processor per call means its lazily created booking config DAO lasts only for this
        /// query. Each returned row also triggers one booking config lookup.
        /// </summary>
        public List<HistoryAreaModel> GetHistoryAreas(int userId)
        {
            string sql = string.Format("{0} WHERE a.userId = {1}", SQL_GET_HISTORY_AREA, userId);
            return DBAccessor.Query<HistoryAreaModel>(sql, new HistoryAreaDBResultSetProcessor());
        }

        /// <summary>
        /// Counts the user's history rows straight from Cat_HistoryArea, without the join, so rows
        /// whose area was deleted are included.
        /// </summary>
        public int GetHistoryAreaCount(int userId)
        {
            object scalar = DBAccessor.ExecuteScalar(string.Format("SELECT COUNT(1) FROM Cat_HistoryArea WHERE userId = {0}", userId));
            return scalar == null || DBNull.Value == scalar ? 0 : Convert.ToInt32(scalar);
        }

        /// <summary>
        /// Returns the first history row flagged IsDefault = 1, or null. If several rows carry the
        /// flag, the first one returned by the query wins.
        /// </summary>
        public HistoryAreaModel GetDefaultHistoryArea(int userId)
        {
            string sql = string.Format("{0} WHERE a.userId = {1} AND a.IsDefault = 1", SQL_GET_HISTORY_AREA, userId);
            List<HistoryAreaModel> list = DBAccessor.Query<HistoryAreaModel>(sql, new HistoryAreaDBResultSetProcessor());
            return list == null || list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Adds a history row only when the user/area pair is absent. Because of the IF NOT EXISTS
        /// guard, a duplicate call leaves the existing row, including its IsDefault flag,
        /// unchanged.
        /// </summary>
        public virtual int InsertHistoryArea(int userId, int areaId, bool defaultArea = false)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("").Append(userId).Append(",");
            sb.Append("").Append(areaId).Append(",");
            // The boolean is written as 1 or 0 for the IsDefault column.
            sb.Append("").Append(defaultArea ? 1 : 0).Append(",");
            // One formatted time fills both CDateTime and LMDateTime. SQL Server casts the
            // DateUtil.Format text to datetime, so that text must be in a form the server parses.
            string now = DateUtil.Format(System.DateTime.Now);
            sb.Append("CAST('").Append(now).Append("' AS datetime),");
            sb.Append("CAST('").Append(now).Append("' AS datetime)");
            // Builds the guarded batch. For example, user 5, area 9 and defaultArea true give IF
            // NOT EXISTS(SELECT userId FROM Cat_HistoryArea WHERE UserID=5 AND AreaID=9) followed
            // by the INSERT with VALUES(5,9,1,CAST(... AS datetime),CAST(... AS datetime)).
            string sql = string.Format("IF NOT EXISTS(SELECT userId FROM Cat_HistoryArea WHERE UserID={0} AND AreaID={1}) {2}", userId, areaId, string.Format(SQL_INSERT_HISTORY_AREA, sb));
            return DBAccessor.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Inserts the pair flagged as default, but does not clear other default rows and does not
        /// change the flag of an existing pair. SetDefaultHistoryArea is what moves the flag.
        /// </summary>
        public virtual int AddDefaultHistoryArea(int userId, int areaId)
        {
            return InsertHistoryArea(userId, areaId, true);
        }

        /// <summary>
        /// Runs two statements in one batch: first clear the user's current default, then set the
        /// chosen pair. Reversing them would clear the newly set flag. If the pair has no history
        /// row, the first statement still runs and the user is left with no default. LMDateTime
        /// comes from the server's GETDATE(), not the application clock.
        /// </summary>
        public virtual int SetDefaultHistoryArea(int userId, int areaId)
        {
            string sql = string.Format("UPDATE Cat_HistoryArea SET IsDefault = 0, LMDateTime = GETDATE() WHERE userId = {0} AND IsDefault = 1;" + "UPDATE Cat_HistoryArea SET IsDefault = 1, LMDateTime = GETDATE() WHERE userId = {0} AND areaId = {1};", userId, areaId);
            return DBAccessor.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// Runs the full area SELECT with no WHERE clause, so back areas are included. The
        /// lightweight processor keeps only id, key and secret, so none of the related lookups in
        /// ProcessResultSet run.
        /// </summary>
        public List<AppUserInfo> GetAppUserList()
        {
            string sql = SQL_GET_AREA;
            return DBAccessor.Query<AppUserInfo>(sql, new AppUserDBResultSetProcessor());
        }

        /// <summary>
        /// Maps one SQL_GET_HISTORY_AREA join row to a HistoryAreaModel, combining history fields
        /// with the area's visitor, invoice and booking settings.
        /// </summary>
        private class HistoryAreaDBResultSetProcessor : DBResultSetProcessor
        {
            /// <summary>
            /// Lazily created on the first row, then reused for the remaining rows of the same
            /// query.
            /// </summary>
            private ParkBookingConfigDao _bookingConfigDao;

            protected ParkBookingConfigDao ParkBookingConfigDao
            {
                get
                {
                    if (_bookingConfigDao == null)
                    {
                        _bookingConfigDao = ObjectFactory.GetDao<ParkBookingConfigDao>();
                    }
                    return _bookingConfigDao;
                }
            }

            /// <summary>
            /// Applies the same defaults as the main mapper: DelayedAccessTime 5 when null, and
            /// ParkBookingDays 3 when null or 0. It then adds one booking config query per row.
            /// </summary>
            public object ProcessResultSet(DataRow row)
            {
                HistoryAreaModel model = new HistoryAreaModel();
                model.UserID = Convert.ToInt32(row["UserID"]);
                model.AreaID = Convert.ToInt32(row["AreaID"]);
                // In this model the area name is stored as AreaName, while the main mapper uses
                // AreaNo.
                model.AreaName = row["AreaName"].ToString();
                model.Address = Convert.ToString(row["Address"]);
                // IsDefault comes from the history row, and is written as 1 or 0 by
                // InsertHistoryArea and SetDefaultHistoryArea.
                if (DBNull.Value != row["IsDefault"])
                {
                    model.IsDefault = Convert.ToBoolean(row["IsDefault"]);
                }
                if (DBNull.Value != row["EnableGuestFaceRecognition"])
                {
                    model.EnableGuestFaceRecognition = Convert.ToBoolean(row["EnableGuestFaceRecognition"]);
                }
                if (DBNull.Value != row["NeedGuestFace"])
                {
                    model.NeedGuestFace = Convert.ToBoolean(row["NeedGuestFace"]);
                }
                if (DBNull.Value != row["VisitorRetentionTime"])
                {
                    model.VisitorRetentionTime = Convert.ToInt32(row["VisitorRetentionTime"]);
                }
                if (DBNull.Value != row["VisitorApprovalType"])
                {
                    model.VisitorApprovalType = Convert.ToInt32(row["VisitorApprovalType"]);
                }
                if (DBNull.Value != row["VisitorRequestRight"])
                {
                    model.VisitorRequestRight = Convert.ToInt32(row["VisitorRequestRight"]);
                }
                if (DBNull.Value != row["EnableVisitedCell"])
                {
                    model.EnableVisitedCell = Convert.ToBoolean(row["EnableVisitedCell"]);
                }
                if (DBNull.Value != row["EnableVisitedCompany"])
                {
                    model.EnableVisitedCompany = Convert.ToBoolean(row["EnableVisitedCompany"]);
                }
                if (DBNull.Value != row["PushWxRecoveryInfoToCarowners"])
                {
                    model.PushWxRecoveryInfoToCarowners = Convert.ToBoolean(row["PushWxRecoveryInfoToCarowners"]);
                }
                if (DBNull.Value != row["PushMessageRecoveryInfoToCarowners"])
                {
                    model.PushMessageRecoveryInfoToCarowners = Convert.ToBoolean(row["PushMessageRecoveryInfoToCarowners"]);
                }
                if (DBNull.Value != row["PushWxRecoveryInfoToCarowners"])
                {
                    model.PushWxRecoveryInfoToCarowners = Convert.ToBoolean(row["PushWxRecoveryInfoToCarowners"]);
                }
                if (DBNull.Value != row["PopRecoveryInfoAfterPay"])
                {
                    model.PopRecoveryInfoAfterPay = Convert.ToBoolean(row["PopRecoveryInfoAfterPay"]);
                }
                if (DBNull.Value != row["EnableFixedVisitedUser"])
                {
                    model.EnableFixedVisitedUser = Convert.ToBoolean(row["EnableFixedVisitedUser"]);
                }
                if (DBNull.Value != row["VisitedUserMobile"])
                {
                    model.VisitedUserMobile = Convert.ToString(row["VisitedUserMobile"]);
                }
                if (DBNull.Value != row["VisitedUserName"])
                {
                    model.VisitedUserName = Convert.ToString(row["VisitedUserName"]);
                }
                if (DBNull.Value != row["InputVisitedCompany"])
                {
                    model.InputVisitedCompany = Convert.ToBoolean(row["InputVisitedCompany"]);
                }
                if (DBNull.Value != row["EnableVisitorMobileVerifyCode"])
                {
                    model.EnableVisitorMobileVerifyCode = Convert.ToBoolean(row["EnableVisitorMobileVerifyCode"]);
                }
                if (DBNull.Value != row["EnableSimpleVisitorMsgTemplate"])
                {
                    model.EnableSimpleVisitorMsgTemplate = Convert.ToBoolean(row["EnableSimpleVisitorMsgTemplate"]);
                }
                if (DBNull.Value != row["EnableVisitorNotice"])
                {
                    model.EnableVisitorNotice = Convert.ToBoolean(row["EnableVisitorNotice"]);
                }
                if (DBNull.Value != row["ReadTimeForVisitorNotice"])
                {
                    model.ReadTimeForVisitorNotice = Convert.ToInt32(row["ReadTimeForVisitorNotice"]);
                }
                // Read unguarded, so a null notice becomes an empty string, matching the main
                // mapper.
                model.VisitorNotice = Convert.ToString(row["VisitorNotice"]);
                if (DBNull.Value != row["EnableVisitorRelateParkBooking"])
                {
                    model.EnableVisitorRelateParkBooking = Convert.ToBoolean(row["EnableVisitorRelateParkBooking"]);
                }
                if (DBNull.Value != row["VisitOnCurrentDay"])
                {
                    model.VisitOnCurrentDay = Convert.ToBoolean(row["VisitOnCurrentDay"]);
                }
                if (DBNull.Value != row["VisitorSingleDayBooking"])
                {
                    model.VisitorSingleDayBooking = Convert.ToBoolean(row["VisitorSingleDayBooking"]);
                }
                if (DBNull.Value != row["EnableQtbpmVisitor"])
                {
                    model.EnableQtbpmVisitor = Convert.ToBoolean(row["EnableQtbpmVisitor"]);
                }
                if (DBNull.Value != row["AutoInvoiceIsEnabled"])
                {
                    model.AutoInvoiceIsEnabled = Convert.ToBoolean(row["AutoInvoiceIsEnabled"]);
                }
                if (DBNull.Value != row["CarOwnerRedInvoiceIsEnabled"])
                {
                    model.CarOwnerRedInvoiceIsEnabled = Convert.ToBoolean(row["CarOwnerRedInvoiceIsEnabled"]);
                }
                if (DBNull.Value != row["AutoTiming"])
                {
                    model.AutoTiming = Convert.ToInt32(row["AutoTiming"]);
                }
                model.AutoMobile = Convert.ToString(row["AutoMobile"]);
                model.AutoEmail = Convert.ToString(row["AutoEmail"]);
                if (DBNull.Value != row["RechargeCardInvoiceType"])
                {
                    model.RechargeCardInvoiceType = Convert.ToInt32(row["RechargeCardInvoiceType"]);
                }
                if (DBNull.Value != row["VisitorDoubleLang"])
                {
                    model.VisitorDoubleLang = Convert.ToBoolean(row["VisitorDoubleLang"]);
                }
                if (DBNull.Value != row["VisitorHideIDType"])
                {
                    model.VisitorHideIDType = Convert.ToBoolean(row["VisitorHideIDType"]);
                }
                if (DBNull.Value != row["VisitorHideID"])
                {
                    model.VisitorHideID = Convert.ToBoolean(row["VisitorHideID"]);
                }
                // A null column gives 5 and a stored 0 is kept, mirroring the main mapper.
                if (DBNull.Value != row["DelayedAccessTime"])
                {
                    model.DelayedAccessTime = Convert.ToInt32(row["DelayedAccessTime"]);
                }
                else {
                    model.DelayedAccessTime = 5;
                }
                // The same 0-to-3 fallback as the main mapper runs before the booking config
                // fallback, which copies the result.
                if (DBNull.Value != row["ParkBookingDays"])
                {
                    model.ParkBookingDays = Convert.ToInt32(row["ParkBookingDays"]);
                }
                if (model.ParkBookingDays == 0)
                {
                    model.ParkBookingDays = 3;
                }
                // One booking config lookup per history row. Without a config, a default model
                // carries the area's resolved day count.
                model.BookingConfig = ParkBookingConfigDao.GetParkBookingConfig(model.AreaID);
                if (model.BookingConfig == null)
                {
                    model.BookingConfig = new BookingConfigModel();
                    model.BookingConfig.ParkBookingDays = model.ParkBookingDays;
                }
                // These are the history row's own timestamps (alias a), not the area's audit
                // dates.
                if (DBNull.Value != row["CDateTime"])
                {
                    model.CreateDate = Convert.ToDateTime(row["CDateTime"]);
                }
                if (DBNull.Value != row["LMDateTime"])
                {
                    model.UpdateDate = Convert.ToDateTime(row["LMDateTime"]);
                }
                if (DBNull.Value != row["PopRecoveryInfoAfterPay"])
                {
                    model.PopRecoveryInfoAfterPay = Convert.ToBoolean(row["PopRecoveryInfoAfterPay"]);
                }
                return model;
            }
        }

        /// <summary>
        /// Maps rows from the full area SELECT to AppUserInfo, reading only three of its columns.
        /// </summary>
        private class AppUserDBResultSetProcessor : DBResultSetProcessor
        {
            public object ProcessResultSet(DataRow row)
            {
                // AreaID becomes AppID, and AppKey and AppSecret are copied as text.
                // Convert.ToString gives an empty string for a null key or secret.
                return new AppUserInfo
                {
                    AppID = Convert.ToInt32(row["AreaID"]),
                    AppKey = Convert.ToString(row["AppKey"]),
                    AppSecret = Convert.ToString(row["AppSecret"])
                };
            }
        }
    }
}
