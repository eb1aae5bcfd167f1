-- databases: PELVOTO
-- PELVOTO site (045): the tables and views its handlers query beside the PELVOTO schema (050/db) and the roles
-- schema (079/db): black and red lists, merchants, type lists. Loaded by stubs/SqlServer; plain T-SQL.
CREATE TABLE [dbo].[Sys_TypeList](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](50) NOT NULL,
	[ItemID] [int] NOT NULL,
	[ItemName] [varchar](50) NULL,
	[ItemValue] [nvarchar](100) NULL,
	[LangID] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_BlackRemark](
	[BlackRemID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BlackRemark] [varchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_BlackHint](
	[BlackHintID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BlackHint] [varchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the black list with the names of its type (a black remark) and of its hint
CREATE VIEW [dbo].[VW_Park_InOutBlackList] AS
	SELECT A.AutoID, A.PlateNo, A.BlackType, R.BlackRemark AS BlackTypeName, A.StartDateTime, A.EndDateTime,
	       A.BlackHintID, H.BlackHint AS BlackHintName, A.Remark, A.IsDelete, A.COperID, A.CDateTime,
	       A.LMOperID, A.LMDateTime, A.DelOperID, A.DelDateTime
	FROM Park_InOutBlackList A
	LEFT JOIN Park_BlackRemark R ON R.BlackRemID = A.BlackType
	LEFT JOIN Park_BlackHint H ON H.BlackHintID = A.BlackHintID
GO
CREATE TABLE [dbo].[Park_InOutRedList](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PlateNo] [varchar](100) NOT NULL,
	[Remark] [varchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- merchants: their discount balances are kept in the smallest currency unit (Sys_InfoSet Parking/TariffCur)
CREATE TABLE [dbo].[Park_BusinessSet](
	[BusinessID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BusinessName] [varchar](50) NOT NULL,
	[IfConsume] [bit] NULL,
	[IfScore] [bit] NULL,
	[Remark] [varchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[DiscountPeriodBegin] [datetime] NULL,
	[DiscountPeriodEnd] [datetime] NULL,
	[Psw] [varchar](50) NULL,
	[DiscountAmountBalance] [int] NULL,
	[DiscountTimeBalance] [int] NULL,
	[NeedPurchaseDiscount] [bit] NULL,
	[Status] [int] NOT NULL DEFAULT (0),
	[AllowSetFreePeriodOnDiscount] [bit] NULL,
	[ResetFlag] [tinyint] NULL,
	[ResetTimeValue] [int] NULL,
	[ResetMoneyValue] [int] NULL,
	[ResetCycle] [varchar](20) NULL,
	[ResetData] [int] NULL
)
GO
-- card-order audit: the orders (cards applied for) and the checks each order waits for
CREATE TABLE [dbo].[Pub_AudioOrder](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](50) NOT NULL,
	[CardId] [varchar](30) NULL,
	[PlateNo] [varchar](20) NULL,
	[ApplyPerson] [varchar](50) NULL,
	[ApplyComp] [varchar](100) NULL,
	[ApplyCausation] [varchar](200) NULL,
	[ApplyDate] [datetime] NULL,
	[CertificateType] [varchar](20) NULL,
	[CertificateNo] [varchar](50) NULL,
	[Driver] [varchar](50) NULL,
	[Telphone] [varchar](30) NULL,
	[Destination] [varchar](100) NULL,
	[LinkType] [int] NULL,
	[UsefulDate] [datetime] NULL,
	[InvaliDate] [datetime] NULL,
	[CheckPass] [bit] NULL,
	[CheckPressNo] [varchar](50) NULL,
	[OrderClose] [bit] NULL,
	[SendHRSms] [bit] NULL,
	[InCheckCode] [int] NULL,
	[InCheckRemark] [varchar](200) NULL,
	[InControlNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InOperName] [varchar](50) NULL,
	[OutCheckCode] [int] NULL,
	[OutCheckRemark] [varchar](200) NULL,
	[OutControlNo] [varchar](20) NULL,
	[OutDateTime] [datetime] NULL,
	[OutOperName] [varchar](50) NULL,
	[Remark] [varchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_AudioCheck](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](50) NOT NULL,
	[CheckPortNo] [varchar](20) NULL,
	[CheckPerson] [int] NULL,
	[CheckPass] [bit] NULL,
	[CheckMemo] [varchar](200) NULL,
	[HasChecked] [bit] NULL,
	[HasSendSms] [bit] NULL,
	[HasGetSms] [bit] NULL,
	[Sms] [varchar](200) NULL,
	[SmsTime] [varchar](30) NULL
)
GO
-- the second order table (Pub_AudioOrder2 DAL), of Pub_AudioOrder's columns: the audit receipt reads both as one
CREATE TABLE [dbo].[Pub_AudioOrder2](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](50) NOT NULL,
	[CardId] [varchar](30) NULL,
	[PlateNo] [varchar](20) NULL,
	[ApplyPerson] [varchar](50) NULL,
	[ApplyComp] [varchar](100) NULL,
	[ApplyCausation] [varchar](200) NULL,
	[ApplyDate] [datetime] NULL,
	[CertificateType] [varchar](20) NULL,
	[CertificateNo] [varchar](50) NULL,
	[Driver] [varchar](50) NULL,
	[Telphone] [varchar](30) NULL,
	[Destination] [varchar](100) NULL,
	[LinkType] [int] NULL,
	[UsefulDate] [datetime] NULL,
	[InvaliDate] [datetime] NULL,
	[CheckPass] [bit] NULL,
	[CheckPressNo] [varchar](50) NULL,
	[OrderClose] [bit] NULL,
	[SendHRSms] [bit] NULL,
	[InCheckCode] [int] NULL,
	[InCheckRemark] [varchar](200) NULL,
	[InControlNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InOperName] [varchar](50) NULL,
	[OutCheckCode] [int] NULL,
	[OutCheckRemark] [varchar](200) NULL,
	[OutControlNo] [varchar](20) NULL,
	[OutDateTime] [datetime] NULL,
	[OutOperName] [varchar](50) NULL,
	[Remark] [varchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the stays that have left (one row a stay; its lane passes in Park_InOutDataDetail, 050), with the lanes the car came
-- in and left by, as the traffic and hour analyses read them
CREATE TABLE [dbo].[Park_InOutData](
	[CardInOutID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LeaveDateTime] [datetime] NULL,
	[Park_InDataID] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](30) NULL,
	[LicensePlate] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[AreaID] [int] NULL,
	[Charge] [decimal](18,2) NULL,
	[Amount] [decimal](18,2) NULL,
	[InControllerNo] [varchar](20) NULL,
	[OutControllerNo] [varchar](20) NULL
)
GO
CREATE VIEW [dbo].[vw_Park_InOutData] AS
	SELECT * FROM Park_InOutData
GO
CREATE VIEW [dbo].[vw_Park_InOutDataDetail] AS
	SELECT * FROM Park_InOutDataDetail
GO
-- the entries of the cars in the park, one row a lane pass in
CREATE VIEW [dbo].[VW_Park_InDataRecord] AS
	SELECT B.CardInID, B.CardNo, B.LicensePlate, B.ThirdBusinessId, A.InDateTime, A.InControllerNo, A.InControllerName, A.AreaID
	FROM Park_InDataDetail A
	INNER JOIN Park_InData B ON B.CardInID = A.CardInID
GO
-- the guidance terminals the self-service list names beside its stations
CREATE TABLE [dbo].[PLS_Terminal](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalNo] [varchar](20) NOT NULL,
	[FullName] [nvarchar](50) NULL
)
GO
-- the monitored devices (the device monitor and 050's Park_MonitoredDevice DAL; here, as the park server's Park_Controller
-- of 005 has no IsMonitored): the controllers marked monitored, with their workstation
CREATE VIEW [dbo].[VW_Park_MonitoredDevice] AS
	SELECT D.DeviceTypeID AS DeviceType, C.DeviceID, C.ControllerNo, C.FullName, C.WorkStationNo, W.FullName AS WorkStationName
	FROM Park_Controller C
	INNER JOIN Pub_DeviceInfo D ON D.DeviceID = C.DeviceID
	LEFT JOIN Park_WorkStation W ON W.WorkStationNo = C.WorkStationNo
	WHERE C.IsMonitored = 1
GO
-- the day brief on this database (050's VW_Park_InOutDataList.DayBriefQuery for the day brief print page), figured as
-- 005's Park script figures it for the Park database (050's script, which both databases load, cannot hold it beside
-- that one); 050 reads every figure as a number, so those the tables hold no column for come back 0
CREATE PROCEDURE [dbo].[VW_Park_Day_Brief_Query]
	@Begin datetime,
	@End datetime
AS
	SELECT CONVERT(varchar(10), @Begin, 120) AS stat_date
		,ISNULL(SUM(CASE WHEN PayType = 2 THEN Amount ELSE 0 END), 0) AS cash
		,0 AS DiscountRate
		,ISNULL(SUM(Discount), 0) AS Discount
		,0 AS ScoreDiscount
		,0 AS MobileTimeAmount
		,0 AS MobileScoreAmount
		,ISNULL(SUM(CASE WHEN PayType = 7 THEN Amount ELSE 0 END), 0) AS MobileWXAmount
		,ISNULL(SUM(CASE WHEN PayType = 5 THEN Amount ELSE 0 END), 0) AS MobileAlipayAmount
		,ISNULL(SUM(CASE WHEN PayType IN (13, 14) THEN Amount ELSE 0 END), 0) AS POSAmount
		,0 AS LastPaidAmount
		,0 AS SelfPayCount
		,(SELECT COUNT(*) FROM Park_InData WHERE InDateTime BETWEEN @Begin AND @End)
			+ (SELECT COUNT(*) FROM Park_InOutDataDetail WHERE InDateTime BETWEEN @Begin AND @End) AS InCount
		,COUNT(*) AS OutCount
		,ISNULL(SUM(DiscountMoney), 0) AS DiscountAmount
		,ISNULL(SUM(CASE WHEN IsFree = 1 THEN Charge ELSE 0 END), 0) AS FreeAmount
		,ISNULL(SUM(Amount), 0) AS Total
		,0 AS LcdInCount
	FROM Park_InOutDataDetail
	WHERE OutDateTime BETWEEN @Begin AND @End
GO
-- the plates watched for (ParkArming): each entry of a plate containing one is reported by the monitor service
CREATE TABLE [dbo].[Park_ArmingSet](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LicensePlate] [nvarchar](20) NULL,
	[Phone] [varchar](30) NULL,
	[Remark] [nvarchar](200) NULL,
	[OperID] [int] NULL,
	[OperDate] [datetime] NULL
)
GO
-- the exit remarks (Park_OutRemark DAL of 050; the Park database has 005's)
CREATE TABLE [dbo].[Park_OutRemark](
	[OutRemID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OutRemark] [int] NULL,
	[Remark] [nvarchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the vehicle ledger the ledger service imports (005's LedgerLasterDao reads it in the Park database)
CREATE TABLE [dbo].[Park_LedgerLaster](
	[LicensePlate] [nvarchar](20) NOT NULL,
	[EnvironmentalCode] [nvarchar](50) NULL,
	[RegisterDate] [datetime] NULL,
	[VIN] [varchar](50) NULL,
	[EngineNO] [varchar](50) NULL,
	[DischargeStage] [varchar](10) NULL,
	[AccompanyList] [nvarchar](100) NULL,
	[DrivingLicense] [nvarchar](100) NULL,
	[ShipmentName] [nvarchar](100) NULL,
	[FreightVolume] [decimal](18, 2) NULL,
	[MotorcadeName] [nvarchar](100) NULL,
	[CDateTime] [datetime] NULL,
	[PlateColor] [int] NULL,
	[FuelType] [varchar](10) NULL,
	[CarType] [varchar](10) NULL
)
GO
-- the speeding-alarm rules, one speed band each
CREATE TABLE [dbo].[Park_Overspeed](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OverspeedStart] [int] NULL,
	[OverspeedEnd] [int] NULL,
	[OverspeedNumber] [int] NULL,
	[BlackNumber] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- ==== issue 48 (045 Business/ services served from their plainly named classes): the tables and views their plain SQL reads
-- the controller groups (ParkCtrlGroup/Service: the number is given by the operator)
CREATE TABLE [dbo].[Park_CtrlGroup](
	[GroupID] [int] NOT NULL PRIMARY KEY,
	[GroupName] [nvarchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[Remark] [nvarchar](200) NULL
)
GO
-- the entry charges by name (ParkEntryCharge/Service)
CREATE TABLE [dbo].[Park_EntryCharge](
	[EntryChargeName] [nvarchar](50) NOT NULL PRIMARY KEY,
	[StartDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[Charge] [decimal](18, 2) NULL,
	[StatusFlag] [int] NULL,
	[Remark] [nvarchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[COperName] [nvarchar](50) NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[LMOperName] [nvarchar](50) NULL,
	[ControllerNoCombination] [varchar](500) NULL,
	[ControllerNoCombinationName] [nvarchar](1000) NULL
)
GO
-- the release (exception) types (ParkExceptType/Service)
CREATE TABLE [dbo].[Park_ExceptType](
	[TypeID] [int] NOT NULL PRIMARY KEY,
	[TypeName] [nvarchar](50) NULL,
	[Remark] [nvarchar](100) NULL
)
GO
-- the plate-recognition units and the controller channels they serve (ParkNRUDevice/service)
CREATE TABLE [dbo].[Park_NRUDeviceMap](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IP] [varchar](50) NULL,
	[Channel0] [smallint] NULL,
	[Channel1] [smallint] NULL,
	[Type] [smallint] NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[ServerIp] [varchar](50) NULL,
	[Port] [int] NULL,
	[SharePlate0] [bit] NULL,
	[SharePlate1] [bit] NULL,
	[ShareChannel02] [smallint] NULL,
	[ShareChannel03] [smallint] NULL,
	[ShareChannel04] [smallint] NULL,
	[ShareChannel12] [smallint] NULL,
	[ShareChannel13] [smallint] NULL,
	[ShareChannel14] [smallint] NULL
)
GO
-- the estate structure the guests' village and building name (ParkGuests/Service)
CREATE TABLE [dbo].[Pub_UptownStruct](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PID] [int] NULL,
	[ObjectID] [varchar](50) NULL,
	[ModuleID] [varchar](50) NULL,
	[Name] [varchar](50) NULL,
	[FullName] [varchar](200) NULL
)
GO
-- the registered guests' cars (ParkGuests/Service), listed with their village and building names
CREATE TABLE [dbo].[Park_Visitor](
	[CardInId] [bigint] NOT NULL PRIMARY KEY,
	[PlateNo] [nvarchar](20) NULL,
	[IdCardNo] [varchar](50) NULL,
	[IdCardId] [varchar](50) NULL,
	[VisitorName] [nvarchar](50) NULL,
	[VisitorTel] [varchar](50) NULL,
	[Interviewee] [nvarchar](50) NULL,
	[VillageId] [int] NULL,
	[BuildId] [int] NULL
)
GO
CREATE VIEW [dbo].[V_GUESTS_PARKGUESTS] AS
	SELECT V.CardInId, V.PlateNo, V.IdCardNo, V.IdCardId, V.VisitorName, V.VisitorTel, V.Interviewee,
		U.FullName Village, B.FullName Build, V.VillageId VillageID, V.BuildId BuildID
	FROM Park_Visitor V
	LEFT JOIN Pub_UptownStruct U ON U.AutoID = V.VillageId
	LEFT JOIN Pub_UptownStruct B ON B.AutoID = V.BuildId
GO
-- the entries of the access-grant groups, an area's or a controller's (ParkGrant/Service; deleting sets IsDeleted)
CREATE TABLE [dbo].[Park_GrantD](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantID] [int] NULL,
	[TimeGroupID] [int] NULL,
	[AreaID] [int] NULL,
	[ControllerNo] [varchar](50) NULL,
	[IsDeleted] [int] NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL
)
GO
-- the receipt and VIP settings, each naming a discount (ParkToll/ParkReceiptSet, ParkToll/ParkVipSet)
CREATE TABLE [dbo].[Park_ReceiptSet](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DiscountAutoID] [int] NULL,
	[Threshold] [decimal](18, 2) NULL,
	[Name] [nvarchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_VipSet](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DiscountAutoID] [int] NULL,
	[Type] [int] NULL,
	[Name] [nvarchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the merchants' coupon purchases (ParkPurchaseCoupon/Service)
CREATE TABLE [dbo].[Park_PurchaseCoupon](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BusinessID] [int] NULL,
	[PresentType] [int] NULL,
	[DiscountRate] [int] NULL,
	[ExpireTime] [datetime] NULL,
	[BeforePurchaseTime] [int] NULL,
	[BeforePurchaseMoney] [decimal](18, 2) NULL,
	[AfterPurchaseTime] [int] NULL,
	[AfterPurchaseMoney] [decimal](18, 2) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[Remark] [nvarchar](200) NULL
)
GO
-- the booking time slots (ParkBooking/Service through 050's Park_BookingTimeInterval, plain SQL and Pageation)
CREATE TABLE [dbo].[Park_BookingTimeInterval](
	[AutoID] [int] IDENTITY(1,1) NOT NULL,
	[TimeInterval] [varchar](50) NOT NULL PRIMARY KEY,
	[BeginTime] [datetime] NULL,
	[EndTime] [datetime] NULL,
	[AvailibleCount] [int] NULL,
	[CreateDate] [datetime] NULL,
	[CreateUserID] [int] NULL,
	[ModifyDate] [datetime] NULL,
	[ModifyUserID] [int] NULL,
	[Remark] [nvarchar](200) NULL
)
GO
-- the month cards paid online, waiting for a check (ParkMCardOnlineCheck/Service), as 085's Pub.sql has them in the Park database
CREATE TABLE [dbo].[Park_MonthlyCardOnlinePay](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaID] [int] NULL,
	[CardNo] [varchar](20) NULL,
	[Name] [nvarchar](50) NULL,
	[TariffID] [int] NULL,
	[TariffName] [nvarchar](50) NULL,
	[Mobile] [varchar](20) NULL,
	[Status] [int] NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[CDateTime] [datetime] NULL,
	[UploadStatus] [int] NULL
)
GO
-- ==== end issue 48
