-- databases: Park
-- Tables of the CATone platform (cat_*) that 076 tordenia.os.CATone's DAOs read and write, with the columns
-- their statements and row readers name. Plain T-SQL, loaded by stubs/SqlServer.

CREATE TABLE [dbo].[Cat_AcssInOut](
	[AreaID] int NULL,
	[CardInId] int NULL,
	[CardNo] nvarchar(1000) NULL,
	[IODate] datetime NULL,
	[IOFlag] int NULL,
	[UserID] int NULL,
	[UserName] nvarchar(1000) NULL,
	[Mobile] nvarchar(1000) NULL,
	[GateName] nvarchar(1000) NULL,
	[AutoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_AdConfig](
	[AreaID] int NULL,
	[Page] nvarchar(1000) NULL,
	[Position] nvarchar(1000) NULL,
	[ShowType] int NULL,
	[ShowTime] datetime NULL,
	[OriginalAdHeight] nvarchar(1000) NULL,
	[OriginalAdWidth] nvarchar(1000) NULL,
	[MinPopMargin] nvarchar(1000) NULL,
	[VendorPositionID] int NULL,
	[Vendor] nvarchar(1000) NULL,
	[PlayInMp] bit NULL,
	[PlayInMini] bit NULL,
	[PlayInApp] bit NULL,
	[PlayInFuwu] bit NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_AdVendor](
	[AreaID] int NULL,
	[Vendor] nvarchar(1000) NULL,
	[AppID] nvarchar(1000) NULL,
	[Secret] nvarchar(1000) NULL,
	[ProvinceID] int NULL,
	[CityID] int NULL,
	[DistrictID] int NULL,
	[ParkAddress] nvarchar(1000) NULL,
	[ParkID] int NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_ApplePushMessage](
	[MsgID] int NULL,
	[MsgType] int NULL,
	[DeviceSN] nvarchar(1000) NULL,
	[PushResult] nvarchar(1000) NULL,
	[PushDate] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_AppleUser](
	[DeviceSN] nvarchar(1000) NULL,
	[DeviceToken] nvarchar(1000) NULL,
	[UserID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_AreaParams](
	[AreaId] int NULL,
	[UserID] int NULL,
	[AreaName] nvarchar(1000) NULL,
	[ServiceUrl] nvarchar(1000) NULL,
	[ServicePort] nvarchar(1000) NULL,
	[Protocol] nvarchar(1000) NULL,
	[AppKey] nvarchar(1000) NULL,
	[AppSecret] nvarchar(1000) NULL,
	[Position] nvarchar(1000) NULL,
	[Address] nvarchar(1000) NULL,
	[ScanQRCodeUrl] nvarchar(1000) NULL,
	[FreeLeaveMinutes] int NULL,
	[BlueSecret] nvarchar(1000) NULL,
	[DisableStaticParkInQrcode] bit NULL,
	[DisableStaticParkOutQrcode] bit NULL,
	[CloseAuth4StaticParkInQrcode] bit NULL,
	[NeedApproveOnMCardChargeMulYears] bit NULL,
	[EnterParkPayAfterParkDiscount] int NULL,
	[Countdown4Pay] nvarchar(1000) NULL,
	[DisablePayOnZero] bit NULL,
	[Organization] nvarchar(1000) NULL,
	[OutParkMCardChargeDateAsEffectiveDate] bit NULL,
	[MCardChargeDateAsEffectiveDate] bit NULL,
	[AllowInParkByEmptyLP] bit NULL,
	[EmptyLPPrev] nvarchar(1000) NULL,
	[ParkInTip] nvarchar(1000) NULL,
	[AllowInParkByInputtingLP] bit NULL,
	[NoFindCloudInDataOnScanOutQrcode] bit NULL,
	[WxAppletsUrlWithPlate] bit NULL,
	[ParkBookingDays] int NULL,
	[NeedInputLpOnScanOutQrcode] bit NULL,
	[DisableInputLpOnScanOutQrcode] bit NULL,
	[EnableBusinessDiscount] int NULL,
	[DiscountByTollDevice] bit NULL,
	[EnableBusinessFixedQrcode] bit NULL,
	[NeedLoginCat] bit NULL,
	[AllowSetFreePeriodOnDiscount] int NULL,
	[HideChoiceOfDefaultLP] bit NULL,
	[ShowAtBerthFindPage] bit NULL,
	[UseC2BQrcode] bit NULL,
	[NewOrderForUnifiedReceivablesQrcode] bit NULL,
	[IsBack] bit NULL,
	[MasterAreaID] int NULL,
	[TaxPayerID] int NULL,
	[StopUploadInData] bit NULL,
	[StopUploadOutData] bit NULL,
	[UseMultNopswPay] bit NULL,
	[EnableParkOrderLock] bit NULL,
	[EnableGuestFaceRecognition] bit NULL,
	[NeedGuestFace] bit NULL,
	[VisitorRetentionTime] int NULL,
	[VisitorApprovalType] int NULL,
	[VisitorOSApprovalAddress] nvarchar(1000) NULL,
	[VisitorRequestRight] nvarchar(1000) NULL,
	[EnableVisitorSms] bit NULL,
	[EnableVisitedCell] bit NULL,
	[EnableVisitedCompany] bit NULL,
	[EnableFixedVisitedUser] bit NULL,
	[VisitedUserMobile] nvarchar(1000) NULL,
	[VisitedUserName] nvarchar(1000) NULL,
	[InputVisitedCompany] bit NULL,
	[EnableVisitorMobileVerifyCode] bit NULL,
	[EnableSimpleVisitorMsgTemplate] bit NULL,
	[EnableVisitorNotice] bit NULL,
	[ReadTimeForVisitorNotice] nvarchar(1000) NULL,
	[VisitorNotice] nvarchar(1000) NULL,
	[EnableVisitorRelateParkBooking] bit NULL,
	[VisitOnCurrentDay] bit NULL,
	[VisitorSingleDayBooking] bit NULL,
	[VisitorDoubleLang] bit NULL,
	[VisitorHideIDType] int NULL,
	[DelayedAccessTime] int NULL,
	[IgnoreSubscribeOnSendWXMsg] bit NULL,
	[EnableWxMini] bit NULL,
	[WxMiniAppID] nvarchar(1000) NULL,
	[WxMiniAppSecret] nvarchar(1000) NULL,
	[WxMiniAppOriginalID] int NULL,
	[EnableWxMiniShake] bit NULL,
	[OSServerIP] nvarchar(1000) NULL,
	[OSServerPort] nvarchar(1000) NULL,
	[MiniHomeQRCodeTip] nvarchar(1000) NULL,
	[AutoRefundOnRepeatPay] bit NULL,
	[Remark] nvarchar(1000) NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[IsNeedApprove] bit NULL,
	[NeedSubscribeBeforeParkInByQrcode] bit NULL,
	[AllowUseFixExpirationDate] bit NULL,
	[CouponDay] nvarchar(1000) NULL,
	[CouponHour] nvarchar(1000) NULL,
	[RechargeCardType] int NULL,
	[RechargeFreeAmount] int NULL,
	[YunZongParkId] int NULL,
	[YunZongIsEnable] bit NULL,
	[WxAppletsUrl] nvarchar(1000) NULL,
	[QualatiaPowerStationId] int NULL,
	[PushWxRecoveryInfoToCarowners] bit NULL,
	[PushMessageRecoveryInfoToCarowners] bit NULL,
	[PopRecoveryInfoAfterPay] bit NULL,
	[VisitorHideID] int NULL,
	[EnableQtbpmVisitor] bit NULL,
	[AutoInvoiceIsEnabled] bit NULL,
	[AutoTiming] nvarchar(1000) NULL,
	[AutoMobile] nvarchar(1000) NULL,
	[AutoEmail] nvarchar(1000) NULL,
	[RechargeCardInvoiceType] int NULL,
	[CarOwnerRedInvoiceIsEnabled] bit NULL
)
GO
CREATE TABLE [dbo].[Cat_BaiduConfig](
	[AreaID] int NULL,
	[EnableBaiduMapPark4Guest] bit NULL,
	[ShowBaiduMapBtn4Guest] bit NULL,
	[BaiduMapAddress4Guest] nvarchar(1000) NULL,
	[BaiduAppKey] nvarchar(1000) NULL,
	[BaiduAppSecret] nvarchar(1000) NULL,
	[BaiduPartnerID] nvarchar(1000) NULL,
	[BaiduPartnerSecret] nvarchar(1000) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_BerthMapInfo](
	[AreaID] int NULL,
	[MapNo] nvarchar(1000) NULL,
	[MapPath] nvarchar(1000) NULL,
	[MapName] nvarchar(1000) NULL,
	[ImgData] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_BerthStatus](
	[AreaID] int NULL,
	[ParkLotNo] nvarchar(1000) NULL,
	[Status] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[InDate] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_BookingOrder](
	[AreaId] int NULL,
	[OrderNo] nvarchar(1000) NULL,
	[Type] int NULL,
	[StoreNo] nvarchar(1000) NULL,
	[Credential] nvarchar(1000) NULL,
	[CredentialType] int NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[Receivable] nvarchar(1000) NULL,
	[PayAmount] decimal(18,2) NULL,
	[CardInId] int NULL,
	[Status] int NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[TimeInterval] nvarchar(1000) NULL,
	[BookingPerson] nvarchar(1000) NULL,
	[BookingPersonTel] nvarchar(1000) NULL,
	[CertificateType] int NULL,
	[CertificateNo] nvarchar(1000) NULL,
	[PersonPhoto] nvarchar(1000) NULL,
	[PersonPhotoType] int NULL,
	[PersonOpenID] nvarchar(1000) NULL,
	[NeedLock] bit NULL,
	[ApproveCatoneNo] nvarchar(1000) NULL,
	[VisitReason] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_CardBind](
	[AreaID] int NULL,
	[CardNo] nvarchar(1000) NULL,
	[CardType] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[UserID] int NULL,
	[CardFuncType] int NOT NULL DEFAULT 0,
	[AuthType] int NULL,
	[AuthMobile] nvarchar(1000) NULL,
	[AuthPassword] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_ChargingConfig](
	[AreaID] int NULL,
	[PlatformType] int NULL,
	[ParkCode] nvarchar(1000) NULL,
	[Secret] nvarchar(1000) NULL,
	[Remark] nvarchar(1000) NULL,
	[Enabled] bit NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_ChargingLog](
	[AreaID] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[OrderNo] nvarchar(1000) NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[CharingTime] datetime NULL,
	[StationId] int NULL,
	[StationNo] nvarchar(1000) NULL,
	[StationName] nvarchar(1000) NULL,
	[Power] nvarchar(1000) NULL,
	[ElecMoney] decimal(18,2) NULL,
	[ServiceMoney] decimal(18,2) NULL,
	[ParkOverTime] datetime NULL,
	[DiscountName] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_ChargingLogHistory](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaID] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[OrderNo] nvarchar(1000) NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[CharingTime] datetime NULL,
	[StationId] int NULL,
	[StationNo] nvarchar(1000) NULL,
	[StationName] nvarchar(1000) NULL,
	[Power] nvarchar(1000) NULL,
	[ElecMoney] decimal(18,2) NULL,
	[ServiceMoney] decimal(18,2) NULL,
	[ParkOverTime] datetime NULL,
	[DiscountName] nvarchar(1000) NULL,
	[CDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_Comment](
	[AreaID] int NULL,
	[CommentType] int NULL,
	[Title] nvarchar(1000) NULL,
	[Content] nvarchar(1000) NULL,
	[ImgPath] nvarchar(1000) NULL,
	[Status] int NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[AutoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_CommentReply](
	[CommentId] int NULL,
	[ReplyTo] nvarchar(1000) NULL,
	[ImgPath] nvarchar(1000) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_Controller](
	[AreaID] int NULL,
	[ControllerNo] nvarchar(1000) NULL,
	[ControllerName] nvarchar(1000) NULL,
	[DeviceID] nvarchar(1000) NULL,
	[IntercomStatus] int NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_Coupon](
	[AreaID] int NULL,
	[MainId] bigint NULL,
	[CouponNumber] nvarchar(1000) NULL,
	[CouponType] int NULL,
	[Used] bit NULL,
	[ExpiryDate] datetime NULL,
	[BusinessId] int NULL,
	[EveryDayMaxNo] int NULL,
	[MaxNo] int NULL,
	[PrintTime] datetime NULL,
	[HeadText] nvarchar(1000) NULL,
	[DiscountName] nvarchar(1000) NULL,
	[FooterText] nvarchar(1000) NULL,
	[PrintPCName] nvarchar(1000) NULL,
	[OperId] int NULL,
	[UsageCount] int NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_DogDelay](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DogID] int NULL,
	[PExpiryDateBefore] datetime NULL,
	[PExpiryDateAfter] datetime NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_DogInfo](
	[AreaID] int NULL,
	[HardSerialNumber] nvarchar(1000) NULL,
	[PValid] int NULL,
	[PExpiryDate] datetime NULL,
	[NoticeMobile] nvarchar(1000) NULL,
	[ReminderTime] datetime NULL,
	[ReminderInterval] nvarchar(1000) NULL,
	[Remark] nvarchar(1000) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_DynamicCode](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaID] int NULL,
	[DynamicCode] nvarchar(1000) NULL,
	[CtrlDeviceID] int NULL,
	[UseDate] datetime NULL,
	[ExpireDate] datetime NULL,
	[CreateDate] datetime NULL
)
GO
-- the area names the dynamic-code list joins
CREATE TABLE [dbo].[Cat_Parking](
	[AreaId] int NULL,
	[Name] nvarchar(200) NULL
)
GO
CREATE TABLE [dbo].[Cat_FaceDeviceInfo](
	[AreaID] int NULL,
	[DeviceNo] nvarchar(1000) NULL,
	[DeviceName] nvarchar(1000) NULL,
	[Address] nvarchar(1000) NULL,
	[SerialNo] nvarchar(1000) NULL,
	[IOFlag] int NULL,
	[ModuleType] int NULL,
	[UnifiedCode] nvarchar(1000) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_GuestInfo](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserName] nvarchar(1000) NULL,
	[Gender] nvarchar(1000) NULL,
	[Mobile] nvarchar(1000) NULL,
	[IdentityType] int NULL,
	[IdentityNo] nvarchar(1000) NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[FacePhotoUrl] nvarchar(1000) NULL,
	[FacePhoto] nvarchar(1000) NULL,
	[IdentityPhoto] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_GuestOrder](
	[AreaID] int NULL,
	[OrderNo] nvarchar(1000) NULL,
	[ApplyDate] datetime NULL,
	[GuestCompany] nvarchar(1000) NULL,
	[ApplyCausation] nvarchar(1000) NULL,
	[UsefulDate] datetime NULL,
	[InvaliDate] datetime NULL,
	[GuestedCompanyID] int NULL,
	[GuestedCompanyName] nvarchar(1000) NULL,
	[VisitedCellID] int NULL,
	[VisitedCellName] nvarchar(1000) NULL,
	[DeptNo] nvarchar(1000) NULL,
	[DeptName] nvarchar(1000) NULL,
	[GuestedUserID] int NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[IsNeedApprove] bit NULL,
	[OrderStatus] int NULL,
	[VisitByCar] bit NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[ParkBookingOrderNo] nvarchar(1000) NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_HistoryArea](
	[IsDefault] bit NULL,
	[LMDateTime] datetime NULL,
	[UserID] int NULL,
	[AreaID] int NULL,
	[CDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_HistoryLP](
	[OpenID] nvarchar(1000) NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[IsDefault] bit NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LicenseColor] nvarchar(1000) NULL,
	[LockStatus] int NULL,
	[NoPswPayStatus] int NULL
)
GO
-- monthly cards' cross-year renewals waiting for approval, and those done (076's MCardChargeApprovalDao, Card/MCardChargeApprovalSearch)
CREATE TABLE [dbo].[MCardChargeApproval](
	[autoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaID] int NULL,
	[CardNo] nvarchar(1000) NULL,
	[ExpireDate] datetime NULL,
	[ChargeYears] int NULL,
	[Status] int NULL,
	[ApproveTime] datetime NULL,
	[UpdateDate] datetime NULL
)
GO
CREATE TABLE [dbo].[MCardChargeApprovalHistory](
	[autoId] bigint NULL,
	[AreaID] int NULL,
	[CardNo] nvarchar(1000) NULL,
	[ExpireDate] datetime NULL,
	[ChargeYears] int NULL,
	[Status] int NULL,
	[ApproveTime] datetime NULL,
	[UpdateDate] datetime NULL
)
GO
-- the car owners' plates, 076's LicensePlateDao (the admin plate list, LP/LicensePlateManage)
CREATE TABLE [dbo].[Pay_LicensePlate](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OpenID] nvarchar(1000) NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[IsDefault] bit NULL,
	[LockStatus] int NULL,
	[NoPswPayStatus] int NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL,
	[LicenseColor] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_IntercomAdminDevice](
	[DeviceNo] nvarchar(1000) NULL,
	[RequestID] int NULL,
	[Status] int NULL,
	[UserID] int NULL,
	[AreaID] int NULL,
	[DeviceName] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_IntercomAdminRight](
	[UserID] int NULL,
	[AreaID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_IntercomRecord](
	[RequestID] int NULL,
	[Status] int NULL,
	[ResponseUserID] int NULL,
	[ResponseDateTime] datetime NULL,
	[FinishDateTime] datetime NULL,
	[RoomID] int NULL,
	[Remark] nvarchar(1000) NULL,
	[RecordID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_IntercomRequest](
	[DeviceNo] nvarchar(1000) NULL,
	[AreaID] int NULL,
	[RequestSource] nvarchar(1000) NULL,
	[RequestDateTime] datetime NULL,
	[Status] int NULL,
	[ResponseUserID] int NULL,
	[ResponseDateTime] datetime NULL,
	[FinishDateTime] datetime NULL,
	[RoomID] int NULL,
	[RequestID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_IntercomSubscribe](
	[AreaID] int NULL,
	[DeviceNo] nvarchar(1000) NULL,
	[RequestSource] nvarchar(1000) NULL,
	[RequestDateTime] datetime NULL,
	[Status] int NULL,
	[ResponseUserID] int NULL,
	[ResponseDateTime] datetime NULL,
	[FinishDateTime] datetime NULL,
	[RoomID] int NULL,
	[RequestID] int NULL,
	[RecordID] int NULL,
	[DeviceName] nvarchar(1000) NULL,
	[Remark] nvarchar(1000) NULL,
	[Subscriber] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_LockCar](
	[Status] int NULL,
	[LockDate] datetime NULL,
	[ConfirmDate] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LicensePlate] nvarchar(1000) NULL,
	[AreaID] int NULL,
	[UserID] int NULL,
	[UnlockDate] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_LockCarHistory](
	[Status] int NULL,
	[UnlockDate] datetime NULL,
	[ConfirmDate] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaID] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[UserID] int NULL,
	[LockDate] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_ManageUser](
	[AreaID] int NULL,
	[UserID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_Messages](
	[ToUserType] int NULL,
	[ToUserName] nvarchar(1000) NULL,
	[MsgType] int NULL,
	[Header] nvarchar(1000) NULL,
	[FieldName1] nvarchar(1000) NULL,
	[FieldValue1] nvarchar(1000) NULL,
	[FieldName2] nvarchar(1000) NULL,
	[FieldValue2] nvarchar(1000) NULL,
	[FieldName3] nvarchar(1000) NULL,
	[FieldValue3] nvarchar(1000) NULL,
	[FieldName4] nvarchar(1000) NULL,
	[FieldValue4] nvarchar(1000) NULL,
	[FieldName5] nvarchar(1000) NULL,
	[FieldValue5] nvarchar(1000) NULL,
	[FieldName6] nvarchar(1000) NULL,
	[FieldValue6] nvarchar(1000) NULL,
	[FieldName7] nvarchar(1000) NULL,
	[FieldValue7] nvarchar(1000) NULL,
	[FieldName8] nvarchar(1000) NULL,
	[FieldValue8] nvarchar(1000) NULL,
	[FieldName9] nvarchar(1000) NULL,
	[FieldValue9] nvarchar(1000) NULL,
	[Remark] nvarchar(1000) NULL,
	[SourceKey] nvarchar(1000) NULL,
	[SourceStatus] int NULL,
	[AreaID] int NULL,
	[AreaAuditor] nvarchar(1000) NULL,
	[Status] int NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL,
	[autoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[To] nvarchar(1000) NULL,
	[FieldName10] nvarchar(1000) NULL,
	[FieldValue10] nvarchar(1000) NULL,
	[From] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_MessagesHistory](
	[AutoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ToUserType] int NULL,
	[ToUserName] nvarchar(1000) NULL,
	[MsgType] int NULL,
	[Header] nvarchar(1000) NULL,
	[FieldName1] nvarchar(1000) NULL,
	[FieldValue1] nvarchar(1000) NULL,
	[FieldName2] nvarchar(1000) NULL,
	[FieldValue2] nvarchar(1000) NULL,
	[FieldName3] nvarchar(1000) NULL,
	[FieldValue3] nvarchar(1000) NULL,
	[FieldName4] nvarchar(1000) NULL,
	[FieldValue4] nvarchar(1000) NULL,
	[FieldName5] nvarchar(1000) NULL,
	[FieldValue5] nvarchar(1000) NULL,
	[FieldName6] nvarchar(1000) NULL,
	[FieldValue6] nvarchar(1000) NULL,
	[FieldName7] nvarchar(1000) NULL,
	[FieldValue7] nvarchar(1000) NULL,
	[FieldName8] nvarchar(1000) NULL,
	[FieldValue8] nvarchar(1000) NULL,
	[FieldName9] nvarchar(1000) NULL,
	[FieldValue9] nvarchar(1000) NULL,
	[Remark] nvarchar(1000) NULL,
	[SourceKey] nvarchar(1000) NULL,
	[SourceStatus] int NULL,
	[AreaID] int NULL,
	[AreaAuditor] nvarchar(1000) NULL,
	[Status] int NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL,
	[To] nvarchar(1000) NULL,
	[FieldName10] nvarchar(1000) NULL,
	[FieldValue10] nvarchar(1000) NULL,
	[From] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_NoPswPayOpen](
	[UserID] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[AreaID] int NULL,
	[WxOpenID] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_OperLog](
	[OperID] int NULL,
	[OperDateTime] datetime NULL,
	[LogID1] nvarchar(1000) NULL,
	[LogID2] nvarchar(1000) NULL,
	[Description] nvarchar(1000) NULL,
	[OperResult] nvarchar(1000) NULL,
	[Level] int NULL,
	[ErrorID] int NULL,
	[ErrorDesc] nvarchar(1000) NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_OutdoorDetectionDev](
	[DevNo] nvarchar(1000) NULL,
	[Mac] nvarchar(1000) NULL,
	[AreaID] int NULL,
	[FullName] nvarchar(1000) NULL,
	[MapNo] nvarchar(1000) NULL,
	[AreaNo] nvarchar(1000) NULL,
	[DevType] int NULL,
	[Remark] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_ParkBookingConfig](
	[AreaID] int NULL,
	[ParkBookingDays] int NULL,
	[NeedOtherApprove] bit NULL,
	[NeedAdminApprove] bit NULL,
	[AdminCatoneNo] nvarchar(1000) NULL,
	[AdminTel] nvarchar(1000) NULL,
	[InputBookingPerson] bit NULL,
	[InputBookingPersonTel] bit NULL,
	[InputCertificateNo] bit NULL,
	[CertificateType] int NULL,
	[InputPersonPhoto] bit NULL,
	[PersonPhotoType] int NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[OtherApprovedAddress] nvarchar(1000) NULL,
	[EnableSMS] bit NULL,
	[CarType] int NULL,
	[VisitReason] bit NULL
)
GO
CREATE TABLE [dbo].[Cat_ParkInEvent](
	[AreaID] int NULL,
	[ControllerNo] nvarchar(1000) NULL,
	[ControllerName] nvarchar(1000) NULL,
	[DeviceID] nvarchar(1000) NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[EventID] int NULL,
	[EventTime] datetime NULL,
	[EventType] int NULL,
	[EventValue] nvarchar(1000) NULL,
	[CardInID] int NULL,
	[Remark] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_ParkInOut](
	[AreaID] int NULL,
	[CardInId] int NULL,
	[CardNo] nvarchar(1000) NULL,
	[CardType] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[InDate] datetime NULL,
	[OutDate] datetime NULL,
	[Status] int NULL,
	[UserID] int NULL,
	[PlateColor] nvarchar(1000) NULL,
	[FreeTime] datetime NULL,
	[ParkingId] int NULL
)
GO
CREATE TABLE [dbo].[Cat_ParkInOutHistory](
	[AreaID] int NULL,
	[CardInId] int NULL,
	[CardNo] nvarchar(1000) NULL,
	[CardType] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[InDate] datetime NULL,
	[OutDate] datetime NULL,
	[Status] int NULL,
	[UserID] int NULL,
	[PlateColor] nvarchar(1000) NULL,
	[ParkingId] int NULL,
	[FreeTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_ParkLocation](
	[UserID] int NULL,
	[AreaID] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[ParkLotNo] nvarchar(1000) NULL,
	[ParkLotName] nvarchar(1000) NULL,
	[InDate] datetime NULL,
	[OutDate] datetime NULL,
	[CreateTime] datetime NULL,
	[AutoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_ParkLotInfo](
	[AreaID] int NULL,
	[ParkLotNo] nvarchar(1000) NULL,
	[ParkLotName] nvarchar(1000) NULL,
	[ParkLotHeight] nvarchar(1000) NULL,
	[ParkLotWidth] nvarchar(1000) NULL,
	[ParkLotX] nvarchar(1000) NULL,
	[ParkLotY] nvarchar(1000) NULL,
	[ParkLotAngle] nvarchar(1000) NULL,
	[MapNo] nvarchar(1000) NULL,
	[AreaNo] nvarchar(1000) NULL,
	[GroupNo] nvarchar(1000) NULL,
	[ProbeNo] nvarchar(1000) NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[DetectionDevType] int NULL,
	[ParkLotType] int NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_ParkOutEvent](
	[AreaID] int NULL,
	[ControllerNo] nvarchar(1000) NULL,
	[ControllerName] nvarchar(1000) NULL,
	[DeviceID] nvarchar(1000) NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[EventID] int NULL,
	[EventTime] datetime NULL,
	[EventType] int NULL,
	[EventValue] nvarchar(1000) NULL,
	[CardInID] int NULL,
	[Remark] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_PayLock](
	[AreaID] int NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[OrderNo] nvarchar(1000) NULL,
	[LockTime] datetime NULL,
	[CDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_PaymentConfig](
	[AreaID] int NULL,
	[PaySystem] nvarchar(1000) NULL,
	[PayAt] nvarchar(1000) NULL,
	[PayAccount] int NULL,
	[PartnerID] nvarchar(1000) NULL,
	[PartnerKey] nvarchar(1000) NULL,
	[PrivateRsaKey] nvarchar(1000) NULL,
	[PublicRsaKey] nvarchar(1000) NULL,
	[PaySysPublicKey] nvarchar(1000) NULL,
	[Option1] bit NULL,
	[Option2] bit NULL,
	[Option3] nvarchar(1000) NULL,
	[Option4] nvarchar(1000) NULL,
	[Option5] nvarchar(1000) NULL,
	[Option6] nvarchar(1000) NULL,
	[SignType] int NULL,
	[Version] nvarchar(1000) NULL,
	[AppID] nvarchar(1000) NULL,
	[CertFile] nvarchar(1000) NULL,
	[CertFilePsw] nvarchar(1000) NULL,
	[IsEnabled] bit NULL,
	[SettlementRate] nvarchar(1000) NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[NopswPayPriority] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_PrintBarcodeDiscount](
	[AreaID] int NULL,
	[ParkMainID] int NULL,
	[BusinessId] int NULL,
	[DiscountId] int NULL,
	[SpaceDay] nvarchar(1000) NULL,
	[EveryDayMaxNo] nvarchar(1000) NULL,
	[ExpiryDate] datetime NULL,
	[PrintTotalPage] nvarchar(1000) NULL,
	[PrintDate] datetime NULL,
	[OperId] int NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MainId] int NULL
)
GO
CREATE TABLE [dbo].[Cat_RalvifenAdConfig](
	[AreaID] int NULL,
	[AppID] nvarchar(1000) NULL,
	[Secret] nvarchar(1000) NULL,
	[CityID] int NULL,
	[ParkID] int NULL,
	[EnableInLicensePlate] bit NULL,
	[EnableInPay] bit NULL,
	[PlayInMp] bit NULL,
	[PlayInMini] bit NULL,
	[PlayInApp] bit NULL,
	[PlayInFuwu] bit NULL,
	[Enabled] bit NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_RechargeFixAmount](
	[AutoId] int IDENTITY(1,1) NOT NULL,
	[AreaID] int NULL,
	[ChargeAmount] decimal(18,2) NULL,
	[CreateDate] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_ShakeAreaList](
	[ShakeID] int NULL,
	[Mobile] nvarchar(1000) NULL,
	[AreaID] int NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_ShakeDevice](
	[BDID] int NULL,
	[DeviceType] int NULL,
	[DeviceNo] nvarchar(1000) NULL,
	[DeviceName] nvarchar(1000) NULL,
	[AreaID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_ShakeInfo](
	[UserID] int NULL,
	[ShakeID] int NULL,
	[DeviceSN] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_Sms](
	[Guid] nvarchar(50) NULL,
	[ProxyServerIP] nvarchar(1000) NULL,
	[ProxyServerPort] int NULL,
	[CompanyCode] nvarchar(1000) NULL,
	[BusinessCode] nvarchar(1000) NULL,
	[ApiUrl] nvarchar(1000) NULL,
	[Message] nvarchar(1000) NULL,
	[CreateDate] datetime NULL,
	[CreateFrom] nvarchar(1000) NULL,
	[State] int NULL,
	[CompleteDate] datetime NULL,
	[Retrytimes] int NULL,
	[PostTimes] int NULL
)
GO
CREATE TABLE [dbo].[Cat_SmsObserve](
	[IPAddress] nvarchar(1000) NULL,
	[SessionID] nvarchar(1000) NULL,
	[Mobile] nvarchar(1000) NULL,
	[SmsType] int NULL,
	[SmsContent] nvarchar(1000) NULL,
	[SmsTime] datetime NULL,
	[AreaID] int NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_SmsObserveHistory](
	[IPAddress] nvarchar(1000) NULL,
	[SessionID] nvarchar(1000) NULL,
	[Mobile] nvarchar(1000) NULL,
	[SmsType] int NULL,
	[SmsContent] nvarchar(1000) NULL,
	[SmsTime] datetime NULL,
	[AreaID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_SmsObserveLockAll](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ObserveInterval] int NULL,
	[SmsCount] int NULL,
	[LastSmsTime] datetime NULL,
	[Status] int NULL,
	[CreateTime] datetime NULL,
	[UserID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_SmsObserveLockSingle](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IPAddress] nvarchar(1000) NULL,
	[ObserveInterval] int NULL,
	[SmsCount] int NULL,
	[LastSmsTime] datetime NULL,
	[Status] int NULL,
	[CreateTime] datetime NULL,
	[UserID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_SmsObserveTotal](
	[IPAddress] nvarchar(1000) NULL,
	[CurrSmsCount] int NULL,
	[LastSmsTime] datetime NULL,
	[Status] int NULL,
	[HistorySmsCount] int NULL,
	[LastLockTime] datetime NULL,
	[UpdateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_SubSystemInfo](
	[Code] nvarchar(1000) NULL,
	[Name] nvarchar(1000) NULL,
	[SiteAddress] nvarchar(1000) NULL,
	[TcpAddress] nvarchar(1000) NULL,
	[ComPassword] nvarchar(1000) NULL,
	[AutoRebootSite] bit NULL,
	[Remark] nvarchar(1000) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Guid] int NULL,
	[ConnectMode] nvarchar(1000) NULL,
	[PhysicsType] int NULL,
	[DataVersion] nvarchar(1000) NULL,
	[SubVersion] nvarchar(1000) NULL,
	[ValidFlag] int NULL,
	[CreateOperID] int NULL,
	[CreateDateTime] datetime NULL,
	[UpdateOperID] datetime NULL,
	[UpdateDatetime] datetime NULL,
	[DBAccessorType] int NULL,
	[CheckOperID] int NULL,
	[CheckDateTime] datetime NULL,
	[Extend] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_SubSystemState](
	[SysID] int NULL,
	[FuncType] int NULL,
	[State] int NULL,
	[Remark] nvarchar(1000) NULL,
	[CDateTime] datetime NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_SubSystemStateHis](
	[SysID] int NULL,
	[FuncType] int NULL,
	[State] int NULL,
	[Remark] nvarchar(1000) NULL,
	[CDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_TempMsgConfig](
	[TempID] int NULL,
	[MsgType] int NULL,
	[PlatformType] int NULL,
	[PlatformTempID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_TempMsgField](
	[TempID] int NULL,
	[FieldName] nvarchar(1000) NULL,
	[Keyword] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Cat_ThirdPlatform](
	[AreaID] int NULL,
	[PlatformNo] nvarchar(1000) NULL,
	[AppID] nvarchar(1000) NULL,
	[AppSecret] nvarchar(1000) NULL,
	[ProductCode] nvarchar(1000) NULL,
	[PublicKey] nvarchar(1000) NULL,
	[PrivateKey] nvarchar(1000) NULL,
	[OtherKey] nvarchar(1000) NULL,
	[Url] nvarchar(1000) NULL,
	[Option1] nvarchar(1000) NULL,
	[AheadOfTimeOnRefreshAccessToken] nvarchar(1000) NULL,
	[IsEnabled] bit NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_Token](
	[TokenOwner] nvarchar(1000) NULL,
	[Token] nvarchar(1000) NULL,
	[CreateDateTime] datetime NULL,
	[ExpireDateTime] datetime NULL,
	[TokenType] int NULL,
	[Remark] nvarchar(1000) NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_TollInfo](
	[InfoType] int NULL,
	[Title] nvarchar(1000) NULL,
	[Content] nvarchar(1000) NULL,
	[CreateUser] nvarchar(1000) NULL,
	[CreateTime] datetime NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[IsValid] bit NULL,
	[PicPath] nvarchar(1000) NULL,
	[AllReceive] bit NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_TollInfoRecipients](
	[TollID] int NULL,
	[UserID] int NULL
)
GO
CREATE TABLE [dbo].[Cat_TotalInfo](
	[AreaId] int NULL,
	[InfoType] int NULL,
	[StartDate] datetime NULL,
	[EndDate] datetime NULL,
	[Total] nvarchar(1000) NULL,
	[AreaViewed] bit NULL,
	[SysViewed] bit NULL,
	[AutoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_UpgradeLog](
	[ProgramName] nvarchar(1000) NULL,
	[StartTime] datetime NULL,
	[EndTime] datetime NULL,
	[UpgradeType] int NULL,
	[UpgradeStatus] int NULL,
	[OldVersion] nvarchar(1000) NULL,
	[NewVersion] nvarchar(1000) NULL,
	[Remark] nvarchar(1000) NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_User](
	[UserID] int NULL,
	[UserName] nvarchar(1000) NULL,
	[UserType] int NULL,
	[Gender] nvarchar(1000) NULL,
	[Birthday] nvarchar(1000) NULL,
	[DeptName] nvarchar(1000) NULL,
	[Mobile] nvarchar(1000) NULL,
	[Email] nvarchar(1000) NULL,
	[HomeAddr] nvarchar(1000) NULL,
	[UserStatus] int NULL,
	[Psw] nvarchar(1000) NULL,
	[LoginFailNum] int NULL,
	[WxUserID] int NULL,
	[WxOpenID] nvarchar(1000) NULL,
	[WxMiniOpenID] nvarchar(1000) NULL,
	[AliUserID] int NULL,
	[BaiduOpenID] nvarchar(1000) NULL,
	[HeadPic] nvarchar(1000) NULL,
	[EverLogin] bit NOT NULL DEFAULT 0,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[WXIsSubscribed] bit NULL,
	[AlipayIsSubscribed] bit NULL,
	[UpdateDate] datetime NULL,
	[status] int NULL
)
GO
CREATE TABLE [dbo].[Cat_UserConfig](
	[UserID] int NULL,
	[IsLockCar] bit NULL,
	[IsSendMsgOnLockCar] bit NULL,
	[IsReceiveMsgInAlipay] bit NULL,
	[IsReceiveMsgInWx] bit NULL,
	[IsReceiveRequestMsg] bit NULL,
	[IsReceiveDiscountMsg] bit NULL,
	[IsPushDayReport] bit NULL,
	[IsPushWeekReport] bit NULL,
	[IsPushMonthReport] bit NULL,
	[AppKey] nvarchar(1000) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_UserRelation](
	[UserID] int NULL,
	[AreaID] int NULL,
	[DeptNo] nvarchar(1000) NULL,
	[DeptName] nvarchar(1000) NULL,
	[UserType] int NULL,
	[UserStatus] int NULL,
	[RelateUserID] int NULL,
	[RelateDate] datetime NULL,
	[UpdateDate] datetime NULL,
	[AutoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_VisitorOrder](
	[AreaID] int NULL,
	[OrderNo] nvarchar(1000) NULL,
	[VisitorName] nvarchar(1000) NULL,
	[VisitorSex] nvarchar(1000) NULL,
	[VisitedUserID] int NULL,
	[VisitedName] nvarchar(1000) NULL,
	[VisitedSex] nvarchar(1000) NULL,
	[VisitorIdentityType] int NULL,
	[VisitorIdentityNo] nvarchar(1000) NULL,
	[VisitorFacePhotoUrl] nvarchar(1000) NULL,
	[VisitorFacePhoto] nvarchar(1000) NULL,
	[VisitorIdentityPhoto] nvarchar(1000) NULL,
	[VisitedPhone] nvarchar(1000) NULL,
	[VisitorPhone] nvarchar(1000) NULL,
	[UsefulDate] datetime NULL,
	[ExpireDate] datetime NULL,
	[Aim] nvarchar(1000) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL,
	[OrderStatus] int NULL,
	[DeptNo] nvarchar(1000) NULL,
	[DeptName] nvarchar(1000) NULL,
	[VisitedCellID] int NULL,
	[VisitedCellName] nvarchar(1000) NULL,
	[VisitedCompanyID] int NULL,
	[VisitedCompanyName] nvarchar(1000) NULL,
	[VisitorApprovalType] int NULL,
	[VisitorApprovalStep] nvarchar(1000) NULL,
	[EnableFixedVisitedUser] bit NULL,
	[VisitByCar] bit NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[ParkBookingOrderNo] nvarchar(1000) NULL,
	[AccompanyNameAndPhone] nvarchar(1000) NULL,
	[Remark] nvarchar(1000) NULL,
	[VisitorWorkUnit] nvarchar(1000) NULL,
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[Cat_WXComponentAccessTokenInfo](
	[AppID] nvarchar(1000) NULL,
	[ComponentAccessToken] nvarchar(1000) NULL,
	[ExpiresIn] nvarchar(1000) NULL,
	[AccessTokenTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_GateInOut](
	[AutoID] int IDENTITY(1,1) NOT NULL,
	[AreaID] int NULL,
	[CardInId] int NULL,
	[CardNo] nvarchar(100) NULL,
	[IODate] datetime NULL,
	[IOFlag] int NULL,
	[UserID] int NULL,
	[UserName] nvarchar(100) NULL,
	[UserNo] nvarchar(100) NULL,
	[Mobile] nvarchar(50) NULL,
	[GateName] nvarchar(100) NULL,
	[GateNo] nvarchar(100) NULL,
	[OpenMode] nvarchar(50) NULL,
	[OpenModeName] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[Cat_Organization](
	[ID] nvarchar(50) NOT NULL,
	[PID] nvarchar(50) NULL,
	[Name] nvarchar(200) NULL,
	[Type] nvarchar(50) NULL,
	[ManageUserID] int NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_WxPlatformInfo](
	[AppId] nvarchar(100) NOT NULL,
	[VerifyTicket] nvarchar(1000) NULL,
	[VerifyTickeTime] datetime NULL,
	[VerifyTicketTimestamp] bigint NULL,
	[InfoType] nvarchar(100) NULL,
	[PreAuthCode] nvarchar(1000) NULL,
	[PreAuthCodeExpiresIn] int NULL,
	[PreAuthCodeTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_WxAuthorizerInfo](
	[AutoID] int IDENTITY(1,1) NOT NULL,
	[AppId] nvarchar(100) NOT NULL,
	[AuthorizerAppId] nvarchar(100) NULL,
	[PreAuthCode] nvarchar(1000) NULL,
	[AuthStatus] int NULL,
	[AuthCreateTimetamp] bigint NULL,
	[AuthCreateTime] datetime NULL,
	[AuthorizationCode] nvarchar(1000) NULL,
	[AuthorizationCodeExpiresIn] int NULL,
	[AuthorizationCodeCTime] datetime NULL,
	[AuthorizerAccessToken] nvarchar(1000) NULL,
	[AuthorizerAccessTokenExpiresIn] int NULL,
	[AuthorizerRefreshToken] nvarchar(1000) NULL,
	[AuthorizerAccessTokenTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Cat_WXPublicAccount](
	[AutoId] int IDENTITY(1,1) NOT NULL,
	[AppId] nvarchar(100) NOT NULL,
	[NickName] nvarchar(200) NULL,
	[HeadImg] nvarchar(1000) NULL,
	[ServiceTypeInfo] int NULL,
	[VerifyTypeInfo] int NULL,
	[UserName] nvarchar(200) NULL,
	[PrincipalName] nvarchar(200) NULL,
	[Alias] nvarchar(200) NULL,
	[OpenStore] int NULL,
	[OpenScan] int NULL,
	[OpenPay] int NULL,
	[OpenCard] int NULL,
	[OpenShake] int NULL,
	[QrCodeUrl] nvarchar(1000) NULL
)
GO
CREATE TABLE [dbo].[Park_DodgingToll](
	[AreaID] int NULL,
	[CardInOutId] int NULL,
	[CardNo] nvarchar(1000) NULL,
	[LicensePlate] nvarchar(1000) NULL,
	[InDateTime] datetime NULL,
	[OutDateTime] datetime NULL,
	[Photo_In] nvarchar(1000) NULL,
	[Photo_Out] nvarchar(1000) NULL,
	[InControllerNo] nvarchar(1000) NULL,
	[OutControllerNo] nvarchar(1000) NULL,
	[ParkTime] int NULL,
	[TotalAmount] decimal(18,2) NULL,
	[PaidAmount] decimal(18,2) NULL,
	[DodgingTollAmount] decimal(18,2) NULL,
	[PayStatus] int NULL,
	[PayOrder] nvarchar(1000) NULL,
	[PayAmount] decimal(18,2) NULL,
	[PayDateTime] datetime NULL,
	[PayType] int NULL
)
GO

CREATE TABLE [dbo].[Cat_InvoiceRedSource](
	[EInvoiceNumber] nvarchar(50) NULL,
	[Gfmc] nvarchar(200) NULL,
	[Status] int NULL
)
GO
-- the settings SysInfoSetBusiness reads (SysType 'Cat': SMS limits, IsStopSmsService); 006's SysInfoSetDao
CREATE TABLE [dbo].[Sys_InfoSet](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] varchar(20) NOT NULL,
	[ItemName] varchar(100) NOT NULL,
	[ItemValue] varchar(100) NULL
)
GO
-- the cloud's order service locks a payment (OrderBusiness.LockPay, PayLockDaoSqlServer.Lock): a plate whose
-- lock has not run out yet gets no new lock (@AutoID 0, "already paying, try again after a minute"); otherwise the lock
-- holds for @LockTimeM minutes and @AutoID is the new row's key
CREATE PROCEDURE [dbo].[Cat_PayLock_ADD]
	@AutoID bigint OUTPUT,
	@AreaID int,
	@LicensePlate nvarchar(1000),
	@OrderNo nvarchar(1000),
	@LockTimeM int
AS
BEGIN
	SET @AutoID = 0
	IF NOT EXISTS (SELECT 1 FROM Cat_PayLock WHERE AreaID = @AreaID AND LicensePlate = @LicensePlate AND LockTime > GETDATE())
	BEGIN
		INSERT INTO Cat_PayLock (AreaID, LicensePlate, OrderNo, LockTime, CDateTime)
			VALUES (@AreaID, @LicensePlate, @OrderNo, DATEADD(minute, @LockTimeM, GETDATE()), GETDATE())
		SET @AutoID = SCOPE_IDENTITY()
	END
END
GO
