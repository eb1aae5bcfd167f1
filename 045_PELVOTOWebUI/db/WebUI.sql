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
-- ===== the PELVOTO site's own tables its services read (045's ParkCtrlGroup, ParkEntryCharge, ParkGuests, ParkCoupon and
-- Report/Customization/Charge), and on this database only (the Park database has 005's and 085's) the centre-charge tables
-- the data-clearing service (Business/ParkData) lists and deletes, with their _Bak tables
-- the controller groups (045's ParkCtrlGroup service, the controller form's group list)
CREATE TABLE [dbo].[Park_CtrlGroup](
	[GroupID] int NOT NULL PRIMARY KEY,
	[GroupName] varchar(100) NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[Remark] varchar(100) NULL
)
GO
-- the entry charges (045's ParkEntryCharge service)
CREATE TABLE [dbo].[Park_EntryCharge](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EntryChargeName] varchar(100) NULL,
	[StartDateTime] datetime NULL,
	[EndDateTime] datetime NULL,
	[Charge] decimal(18,2) NULL,
	[StatusFlag] int NULL,
	[Remark] varchar(100) NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[COperName] varchar(100) NULL,
	[LMOperName] varchar(100) NULL,
	[ControllerNoCombination] varchar(100) NULL,
	[ControllerNoCombinationName] varchar(100) NULL
)
GO
-- the merchant tolls of cars that left (045's ParkCoupon service reads them beside Park_TollData)
CREATE TABLE [dbo].[Park_OutTollData](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BusinessID] int NULL,
	[BarCode] varchar(50) NULL,
	[TollDateTime] datetime NULL,
	[LicensePlate] varchar(20) NULL,
	[CardID] varchar(30) NULL
)
GO
-- the state of the charge totals (045's Report/Customization/Charge service)
CREATE TABLE [dbo].[Park_TotalStatus](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Type] varchar(50) NULL,
	[TotalTime] datetime NULL,
	[FinishTime] datetime NULL,
	[TotalStatus] int NULL
)
GO
CREATE TABLE [dbo].[Park_InChargeCenter](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInID] [bigint] NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [smallint] NULL,
	[CardNo] [varchar](100) NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](100) NULL,
	[CenterCharge] [bit] NULL,
	[DeviceCharge] [bit] NULL,
	[ParkTime] [bigint] NULL,
	[ChargeInDateTime] [datetime] NULL,
	[ChargeOutDateTime] [datetime] NULL,
	[ChargeTime] [bigint] NULL,
	[Charge] [decimal](18, 2) NULL,
	[DiscountParktime] [int] NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[IsFree] [bit] NULL,
	[BusinessNumber] [varchar](100) NULL,
	[POSNumber] [varchar](100) NULL,
	[ExchangeId] [varchar](100) NULL,
	[AdjustDiscount] [bit] NULL,
	[AdjustGap] [decimal](18, 2) NULL,
	[PrintBill] [bit] NULL,
	[AdjustFreeType] [int] NULL,
	[AdjustRcv] [decimal](18, 2) NULL,
	[AdjustFact] [decimal](18, 2) NULL,
	[ScoreDiscountMoney] [decimal](18, 2) NULL,
	[ScoreDiscount] [decimal](18, 2) NULL,
	[ShoppingBillDiscountMoney] [decimal](18, 2) NULL,
	[ShoppingBillDiscount] [decimal](18, 2) NULL,
	[CarType] [int] NULL,
	[MobileChargeType] [int] NULL,
	[ChargeType] [int] NULL,
	[Remark] [varchar](100) NULL,
	[PayDateTime] [datetime] NULL,
	[BillSN] [varchar](100) NULL,
	[ThirdBusinessId] [varchar](100) NULL,
	[LicensePlate] [varchar](100) NULL,
	[EInvoiceID] [bigint] NULL,
	[OutRemarkID] [int] NULL,
	[CyveLiaCalcCharge] [bit] NULL,
	[CalcChargeType] [int] NULL,
	[UpLoaded] [int] NULL,
	[TempPayName] [nvarchar](50) NULL
)
GO
CREATE TABLE [dbo].[Park_InOutChargeCenter](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[CardInId] [bigint] NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[ParkTime] [int] NULL,
	[ChargeInDateTime] [datetime] NULL,
	[ChargeOutDateTime] [datetime] NULL,
	[Charge] [decimal](18,2) NULL,
	[Amount] [decimal](18,2) NULL,
	[Discount] [decimal](18,2) NULL,
	[Aeceivable] [decimal](18,2) NULL,
	[PayType] [int] NULL,
	[BillSN] [varchar](50) NULL,
	[PayDateTime] [datetime] NULL,
	[UpLoaded] [int] NULL,
	[CardID] [varchar](20) NULL,
	[CenterCharge] [bit] NULL,
	[DeviceCharge] [bit] NULL,
	[ChargeTime] [int] NULL,
	[DiscountParktime] [int] NULL,
	[DiscountMoney] [decimal](18,2) NULL,
	[Charger] [int] NULL,
	[IsFree] [bit] NULL,
	[BusinessNumber] [varchar](50) NULL,
	[POSNumber] [varchar](50) NULL,
	[ExchangeId] [varchar](50) NULL,
	[AdjustDiscount] [bit] NULL,
	[AdjustGap] [decimal](18,2) NULL,
	[PrintBill] [bit] NULL,
	[AdjustFreeType] [int] NULL,
	[AdjustRcv] [decimal](18,2) NULL,
	[AdjustFact] [decimal](18,2) NULL,
	[ScoreDiscountMoney] [decimal](18,2) NULL,
	[ScoreDiscount] [decimal](18,2) NULL,
	[ShoppingBillDiscountMoney] [decimal](18,2) NULL,
	[ShoppingBillDiscount] [decimal](18,2) NULL,
	[CarType] [int] NULL,
	[MobileChargeType] [int] NULL,
	[OutRemarkID] [int] NULL,
	[CyveLiaCalcCharge] [bit] NULL,
	[CalcChargeType] [int] NULL
)
GO
-- the exit charges moved out of Park_InOutDataDetail (as 005 keeps them in the Park database), which the day report by
-- payment type (050's VW_Park_InOutDataList.DayDalroVia) adds in
CREATE TABLE [dbo].[Park_InOutDataDetail2](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Amount] [decimal](18,2) NULL,
	[PayType] [smallint] NULL,
	[ChargeDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_InChargeCenter_Bak](
	[AutoID] [bigint] NULL,
	[CardInID] [bigint] NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [smallint] NULL,
	[CardNo] [varchar](100) NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](100) NULL,
	[CenterCharge] [bit] NULL,
	[DeviceCharge] [bit] NULL,
	[ParkTime] [bigint] NULL,
	[ChargeInDateTime] [datetime] NULL,
	[ChargeOutDateTime] [datetime] NULL,
	[ChargeTime] [bigint] NULL,
	[Charge] [decimal](18, 2) NULL,
	[DiscountParktime] [int] NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[IsFree] [bit] NULL,
	[BusinessNumber] [varchar](100) NULL,
	[POSNumber] [varchar](100) NULL,
	[ExchangeId] [varchar](100) NULL,
	[AdjustDiscount] [bit] NULL,
	[AdjustGap] [decimal](18, 2) NULL,
	[PrintBill] [bit] NULL,
	[AdjustFreeType] [int] NULL,
	[AdjustRcv] [decimal](18, 2) NULL,
	[AdjustFact] [decimal](18, 2) NULL,
	[ScoreDiscountMoney] [decimal](18, 2) NULL,
	[ScoreDiscount] [decimal](18, 2) NULL,
	[ShoppingBillDiscountMoney] [decimal](18, 2) NULL,
	[ShoppingBillDiscount] [decimal](18, 2) NULL,
	[CarType] [int] NULL,
	[MobileChargeType] [int] NULL,
	[ChargeType] [int] NULL,
	[Remark] [varchar](100) NULL,
	[PayDateTime] [datetime] NULL,
	[BillSN] [varchar](100) NULL,
	[ThirdBusinessId] [varchar](100) NULL,
	[LicensePlate] [varchar](100) NULL,
	[EInvoiceID] [bigint] NULL,
	[OutRemarkID] [int] NULL,
	[CyveLiaCalcCharge] [bit] NULL,
	[CalcChargeType] [int] NULL,
	[UpLoaded] [int] NULL,
	[TempPayName] [nvarchar](50) NULL,
	[BakOperID] [int] NULL,
	[BakDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Park_InChargeCenter_DeleteAndBackup]
	@autoId bigint,
	@operId int
AS
	INSERT INTO [Park_InChargeCenter_Bak]([AutoID], [CardInID], [Amount], [PayType], [CardNo], [ChargeDateTime], [ChargeWorkStationNo], [CenterCharge], [DeviceCharge], [ParkTime], [ChargeInDateTime], [ChargeOutDateTime], [ChargeTime], [Charge], [DiscountParktime], [DiscountMoney], [Discount], [Aeceivable], [Charger], [IsFree], [BusinessNumber], [POSNumber], [ExchangeId], [AdjustDiscount], [AdjustGap], [PrintBill], [AdjustFreeType], [AdjustRcv], [AdjustFact], [ScoreDiscountMoney], [ScoreDiscount], [ShoppingBillDiscountMoney], [ShoppingBillDiscount], [CarType], [MobileChargeType], [ChargeType], [Remark], [PayDateTime], [BillSN], [ThirdBusinessId], [LicensePlate], [EInvoiceID], [OutRemarkID], [CyveLiaCalcCharge], [CalcChargeType], [UpLoaded], [TempPayName], [BakOperID], [BakDateTime])
	SELECT [AutoID], [CardInID], [Amount], [PayType], [CardNo], [ChargeDateTime], [ChargeWorkStationNo], [CenterCharge], [DeviceCharge], [ParkTime], [ChargeInDateTime], [ChargeOutDateTime], [ChargeTime], [Charge], [DiscountParktime], [DiscountMoney], [Discount], [Aeceivable], [Charger], [IsFree], [BusinessNumber], [POSNumber], [ExchangeId], [AdjustDiscount], [AdjustGap], [PrintBill], [AdjustFreeType], [AdjustRcv], [AdjustFact], [ScoreDiscountMoney], [ScoreDiscount], [ShoppingBillDiscountMoney], [ShoppingBillDiscount], [CarType], [MobileChargeType], [ChargeType], [Remark], [PayDateTime], [BillSN], [ThirdBusinessId], [LicensePlate], [EInvoiceID], [OutRemarkID], [CyveLiaCalcCharge], [CalcChargeType], [UpLoaded], [TempPayName], @operId, GETDATE() FROM [Park_InChargeCenter] WHERE [AutoID] = @autoId
	DELETE FROM [Park_InChargeCenter] WHERE [AutoID] = @autoId
GO
CREATE TABLE [dbo].[Park_InOutChargeCenter_Bak](
	[AutoID] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[CardInId] [bigint] NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[ParkTime] [int] NULL,
	[ChargeInDateTime] [datetime] NULL,
	[ChargeOutDateTime] [datetime] NULL,
	[Charge] [decimal](18,2) NULL,
	[Amount] [decimal](18,2) NULL,
	[Discount] [decimal](18,2) NULL,
	[Aeceivable] [decimal](18,2) NULL,
	[PayType] [int] NULL,
	[BillSN] [varchar](50) NULL,
	[PayDateTime] [datetime] NULL,
	[UpLoaded] [int] NULL,
	[CardID] [varchar](20) NULL,
	[CenterCharge] [bit] NULL,
	[DeviceCharge] [bit] NULL,
	[ChargeTime] [int] NULL,
	[DiscountParktime] [int] NULL,
	[DiscountMoney] [decimal](18,2) NULL,
	[Charger] [int] NULL,
	[IsFree] [bit] NULL,
	[BusinessNumber] [varchar](50) NULL,
	[POSNumber] [varchar](50) NULL,
	[ExchangeId] [varchar](50) NULL,
	[AdjustDiscount] [bit] NULL,
	[AdjustGap] [decimal](18,2) NULL,
	[PrintBill] [bit] NULL,
	[AdjustFreeType] [int] NULL,
	[AdjustRcv] [decimal](18,2) NULL,
	[AdjustFact] [decimal](18,2) NULL,
	[ScoreDiscountMoney] [decimal](18,2) NULL,
	[ScoreDiscount] [decimal](18,2) NULL,
	[ShoppingBillDiscountMoney] [decimal](18,2) NULL,
	[ShoppingBillDiscount] [decimal](18,2) NULL,
	[CarType] [int] NULL,
	[MobileChargeType] [int] NULL,
	[OutRemarkID] [int] NULL,
	[CyveLiaCalcCharge] [bit] NULL,
	[CalcChargeType] [int] NULL,
	[BakOperID] [int] NULL,
	[BakDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Park_InOutChargeCenter_DeleteAndBackup]
	@autoId bigint,
	@operId int
AS
	INSERT INTO [Park_InOutChargeCenter_Bak]([AutoID], [CardNo], [CardInId], [ChargeDateTime], [ChargeWorkStationNo], [ParkTime], [ChargeInDateTime], [ChargeOutDateTime], [Charge], [Amount], [Discount], [Aeceivable], [PayType], [BillSN], [PayDateTime], [UpLoaded], [CardID], [CenterCharge], [DeviceCharge], [ChargeTime], [DiscountParktime], [DiscountMoney], [Charger], [IsFree], [BusinessNumber], [POSNumber], [ExchangeId], [AdjustDiscount], [AdjustGap], [PrintBill], [AdjustFreeType], [AdjustRcv], [AdjustFact], [ScoreDiscountMoney], [ScoreDiscount], [ShoppingBillDiscountMoney], [ShoppingBillDiscount], [CarType], [MobileChargeType], [OutRemarkID], [CyveLiaCalcCharge], [CalcChargeType], [BakOperID], [BakDateTime])
	SELECT [AutoID], [CardNo], [CardInId], [ChargeDateTime], [ChargeWorkStationNo], [ParkTime], [ChargeInDateTime], [ChargeOutDateTime], [Charge], [Amount], [Discount], [Aeceivable], [PayType], [BillSN], [PayDateTime], [UpLoaded], [CardID], [CenterCharge], [DeviceCharge], [ChargeTime], [DiscountParktime], [DiscountMoney], [Charger], [IsFree], [BusinessNumber], [POSNumber], [ExchangeId], [AdjustDiscount], [AdjustGap], [PrintBill], [AdjustFreeType], [AdjustRcv], [AdjustFact], [ScoreDiscountMoney], [ScoreDiscount], [ShoppingBillDiscountMoney], [ShoppingBillDiscount], [CarType], [MobileChargeType], [OutRemarkID], [CyveLiaCalcCharge], [CalcChargeType], @operId, GETDATE() FROM [Park_InOutChargeCenter] WHERE [AutoID] = @autoId
	DELETE FROM [Park_InOutChargeCenter] WHERE [AutoID] = @autoId
GO
-- the generated procedures of the families whose tables stand in this script (050's DAL runs them)
-- Park_BusinessSet (050's PELVOTO.DAL.Park_BusinessSet, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_BusinessSet_ADD]
	@BusinessID smallint OUTPUT,
	@BusinessName varchar(40),
	@IfConsume bit,
	@IfScore bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ResetFlag bit,
	@ResetTimeValue int,
	@ResetMoneyValue int,
	@DiscountPeriodBegin datetime,
	@DiscountPeriodEnd datetime,
	@ResetCycle varchar(2),
	@ResetData int
AS
	INSERT INTO [Park_BusinessSet]([BusinessName], [IfConsume], [IfScore], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime], [ResetFlag], [ResetTimeValue], [ResetMoneyValue], [DiscountPeriodBegin], [DiscountPeriodEnd], [ResetCycle], [ResetData])
	VALUES (@BusinessName, @IfConsume, @IfScore, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime, @ResetFlag, @ResetTimeValue, @ResetMoneyValue, @DiscountPeriodBegin, @DiscountPeriodEnd, @ResetCycle, @ResetData)
	SET @BusinessID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_BusinessSet_Update]
	@BusinessID smallint,
	@BusinessName varchar(40),
	@IfConsume bit,
	@IfScore bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ResetFlag bit,
	@ResetTimeValue int,
	@ResetMoneyValue int,
	@DiscountPeriodBegin datetime,
	@DiscountPeriodEnd datetime,
	@ResetCycle varchar(2),
	@ResetData int
AS
	UPDATE [Park_BusinessSet] SET [BusinessName] = @BusinessName, [IfConsume] = @IfConsume, [IfScore] = @IfScore, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [ResetFlag] = @ResetFlag, [ResetTimeValue] = @ResetTimeValue, [ResetMoneyValue] = @ResetMoneyValue, [DiscountPeriodBegin] = @DiscountPeriodBegin, [DiscountPeriodEnd] = @DiscountPeriodEnd, [ResetCycle] = @ResetCycle, [ResetData] = @ResetData
	WHERE [BusinessID] = @BusinessID
GO
CREATE PROCEDURE [dbo].[Park_BusinessSet_Delete]
	@BusinessID smallint
AS
	DELETE FROM [Park_BusinessSet] WHERE [BusinessID] = @BusinessID
GO
CREATE PROCEDURE [dbo].[Park_BusinessSet_GetModel]
	@BusinessID smallint
AS
	SELECT * FROM [Park_BusinessSet] WHERE [BusinessID] = @BusinessID
GO
CREATE PROCEDURE [dbo].[Park_BusinessSet_GetList]
AS
	SELECT * FROM [Park_BusinessSet]
GO
-- Park_OutRemark (050's PELVOTO.DAL.Park_OutRemark, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_OutRemark_ADD]
	@OutRemID smallint OUTPUT,
	@OutRemark varchar(50),
	@Remark varchar(100),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Park_OutRemark]([OutRemark], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@OutRemark, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime)
	SET @OutRemID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_OutRemark_Update]
	@OutRemID smallint,
	@OutRemark varchar(50),
	@Remark varchar(100),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Park_OutRemark] SET [OutRemark] = @OutRemark, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [OutRemID] = @OutRemID
GO
CREATE PROCEDURE [dbo].[Park_OutRemark_Delete]
	@OutRemID smallint
AS
	DELETE FROM [Park_OutRemark] WHERE [OutRemID] = @OutRemID
GO
CREATE PROCEDURE [dbo].[Park_OutRemark_GetModel]
	@OutRemID smallint
AS
	SELECT * FROM [Park_OutRemark] WHERE [OutRemID] = @OutRemID
GO
CREATE PROCEDURE [dbo].[Park_OutRemark_GetList]
AS
	SELECT * FROM [Park_OutRemark]
GO
-- Pub_AudioCheck (050's PELVOTO.DAL.Pub_AudioCheck, through 105's BLL)
CREATE PROCEDURE [dbo].[Pub_AudioCheck_ADD]
	@AutoId int OUTPUT,
	@AudioNo varchar(30),
	@CheckPortNo nvarchar(50),
	@CheckPerson int,
	@CheckMemo varchar(1000),
	@HasChecked bit,
	@CheckPass bit,
	@HasSendSms bit,
	@HasGetSms bit,
	@Sms varchar(100),
	@SmsTime varchar(20)
AS
	INSERT INTO [Pub_AudioCheck]([AudioNo], [CheckPortNo], [CheckPerson], [CheckMemo], [HasChecked], [CheckPass], [HasSendSms], [HasGetSms], [Sms], [SmsTime])
	VALUES (@AudioNo, @CheckPortNo, @CheckPerson, @CheckMemo, @HasChecked, @CheckPass, @HasSendSms, @HasGetSms, @Sms, @SmsTime)
	SET @AutoId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_AudioCheck_Update]
	@AutoId int,
	@AudioNo varchar(30),
	@CheckPortNo nvarchar(50),
	@CheckPerson int,
	@CheckMemo varchar(1000),
	@HasChecked bit,
	@CheckPass bit,
	@HasSendSms bit,
	@HasGetSms bit,
	@Sms varchar(100),
	@SmsTime varchar(20)
AS
	UPDATE [Pub_AudioCheck] SET [AudioNo] = @AudioNo, [CheckPortNo] = @CheckPortNo, [CheckPerson] = @CheckPerson, [CheckMemo] = @CheckMemo, [HasChecked] = @HasChecked, [CheckPass] = @CheckPass, [HasSendSms] = @HasSendSms, [HasGetSms] = @HasGetSms, [Sms] = @Sms, [SmsTime] = @SmsTime
	WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioCheck_Delete]
	@AutoId int
AS
	DELETE FROM [Pub_AudioCheck] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioCheck_GetModel]
	@AutoId int
AS
	SELECT * FROM [Pub_AudioCheck] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioCheck_GetList]
AS
	SELECT * FROM [Pub_AudioCheck]
GO
-- Pub_AudioOrder (050's PELVOTO.DAL.Pub_AudioOrder, through 105's BLL)
CREATE PROCEDURE [dbo].[Pub_AudioOrder_ADD]
	@AudioNo varchar(30),
	@ApplyDate smalldatetime,
	@UsefulDate datetime,
	@InvaliDate datetime,
	@ApplyComp varchar(100),
	@ApplyPerson varchar(20),
	@Telphone varchar(40),
	@ApplyCausation varchar(100),
	@CertificateType varchar(20),
	@CertificateNo varchar(40),
	@PlateNo nvarchar(10),
	@CardId varchar(20),
	@LinkType smallint,
	@CheckPressNo varchar(30),
	@CheckPass bit,
	@Remark nvarchar(500),
	@InCheckCode smallint,
	@InCheckRemark nvarchar(500),
	@OutCheckCode smallint,
	@OutCheckRemark nvarchar(500),
	@InControlNo nvarchar(50),
	@InDateTime datetime,
	@OutControlNo nvarchar(50),
	@OutDateTime datetime,
	@InOperName nvarchar(50),
	@OutOperName nvarchar(50),
	@OrderClose bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@Driver varchar(50),
	@Destination varchar(200),
	@SendHRSms bit,
	@AutoId int OUTPUT
AS
	INSERT INTO [Pub_AudioOrder]([AudioNo], [ApplyDate], [UsefulDate], [InvaliDate], [ApplyComp], [ApplyPerson], [Telphone], [ApplyCausation], [CertificateType], [CertificateNo], [PlateNo], [CardId], [LinkType], [CheckPressNo], [CheckPass], [Remark], [InCheckCode], [InCheckRemark], [OutCheckCode], [OutCheckRemark], [InControlNo], [InDateTime], [OutControlNo], [OutDateTime], [InOperName], [OutOperName], [OrderClose], [COperID], [CDateTime], [LMOperID], [LMDateTime], [Driver], [Destination], [SendHRSms])
	VALUES (@AudioNo, @ApplyDate, @UsefulDate, @InvaliDate, @ApplyComp, @ApplyPerson, @Telphone, @ApplyCausation, @CertificateType, @CertificateNo, @PlateNo, @CardId, @LinkType, @CheckPressNo, @CheckPass, @Remark, @InCheckCode, @InCheckRemark, @OutCheckCode, @OutCheckRemark, @InControlNo, @InDateTime, @OutControlNo, @OutDateTime, @InOperName, @OutOperName, @OrderClose, @COperID, @CDateTime, @LMOperID, @LMDateTime, @Driver, @Destination, @SendHRSms)
	SET @AutoId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_AudioOrder_Update]
	@AudioNo varchar(30),
	@ApplyDate smalldatetime,
	@UsefulDate datetime,
	@InvaliDate datetime,
	@ApplyComp varchar(100),
	@ApplyPerson varchar(20),
	@Telphone varchar(40),
	@ApplyCausation varchar(100),
	@CertificateType varchar(20),
	@CertificateNo varchar(40),
	@PlateNo nvarchar(10),
	@CardId varchar(20),
	@LinkType smallint,
	@CheckPressNo varchar(30),
	@CheckPass bit,
	@Remark nvarchar(500),
	@InCheckCode smallint,
	@InCheckRemark nvarchar(500),
	@OutCheckCode smallint,
	@OutCheckRemark nvarchar(500),
	@InControlNo nvarchar(50),
	@InDateTime datetime,
	@OutControlNo nvarchar(50),
	@OutDateTime datetime,
	@InOperName nvarchar(50),
	@OutOperName nvarchar(50),
	@OrderClose bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@Driver varchar(50),
	@Destination varchar(200),
	@SendHRSms bit,
	@AutoId int
AS
	UPDATE [Pub_AudioOrder] SET [AudioNo] = @AudioNo, [ApplyDate] = @ApplyDate, [UsefulDate] = @UsefulDate, [InvaliDate] = @InvaliDate, [ApplyComp] = @ApplyComp, [ApplyPerson] = @ApplyPerson, [Telphone] = @Telphone, [ApplyCausation] = @ApplyCausation, [CertificateType] = @CertificateType, [CertificateNo] = @CertificateNo, [PlateNo] = @PlateNo, [CardId] = @CardId, [LinkType] = @LinkType, [CheckPressNo] = @CheckPressNo, [CheckPass] = @CheckPass, [Remark] = @Remark, [InCheckCode] = @InCheckCode, [InCheckRemark] = @InCheckRemark, [OutCheckCode] = @OutCheckCode, [OutCheckRemark] = @OutCheckRemark, [InControlNo] = @InControlNo, [InDateTime] = @InDateTime, [OutControlNo] = @OutControlNo, [OutDateTime] = @OutDateTime, [InOperName] = @InOperName, [OutOperName] = @OutOperName, [OrderClose] = @OrderClose, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [Driver] = @Driver, [Destination] = @Destination, [SendHRSms] = @SendHRSms
	WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioOrder_Delete]
	@AutoId int
AS
	DELETE FROM [Pub_AudioOrder] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioOrder_GetModel]
	@AutoId int
AS
	SELECT * FROM [Pub_AudioOrder] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioOrder_GetList]
AS
	SELECT * FROM [Pub_AudioOrder]
GO
-- the day brief of the records the operator's query authority shows (VW_Park_InOutDataList.DayBriefQueryHf), as the
-- day brief above: the A or B records (RecordFlag), a record with no mark an A record
CREATE PROCEDURE [dbo].[VW_Park_Day_Brief_Query_HF]
	@Begin datetime,
	@End datetime,
	@QueryAuthority varchar(10)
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
			+ (SELECT COUNT(*) FROM Park_InOutDataDetail WHERE InDateTime BETWEEN @Begin AND @End AND ISNULL(RecordFlag, 'A') = @QueryAuthority) AS InCount
		,COUNT(*) AS OutCount
		,ISNULL(SUM(DiscountMoney), 0) AS DiscountAmount
		,ISNULL(SUM(CASE WHEN IsFree = 1 THEN Charge ELSE 0 END), 0) AS FreeAmount
		,ISNULL(SUM(Amount), 0) AS Total
		,0 AS LcdInCount
	FROM Park_InOutDataDetail
	WHERE OutDateTime BETWEEN @Begin AND @End AND ISNULL(RecordFlag, 'A') = @QueryAuthority
GO
-- on this database too (the Park database has 005's): the merchant tolls 045's ParkCoupon service reads and the abnormal
-- records its Monitor service lists
CREATE TABLE [dbo].[Park_TollData](
	[TollID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardID] [varchar](50) NULL,
	[CardNo] [varchar](50) NULL,
	[BusinessID] [int] NULL,
	[DiscountID] [int] NULL,
	[RecordType] [int] NULL,
	[TollDateTime] [datetime] NULL,
	[CalcAmount] [decimal](18, 2) NULL,
	[RealAmount] [decimal](18, 2) NULL,
	[UsedType] [int] NULL,
	[TollDevID] [int] NULL,
	[BarCode] [varchar](50) NULL,
	[CalcDateTime] [datetime] NULL,
	[WorkStationNo] [varchar](20) NULL,
	[WritecardTime] [datetime] NULL,
	[ChargeSeqNo] [int] NULL,
	[Used] [bit] NULL,
	[CardInId] [bigint] NULL,
	[LicensePlate] [nvarchar](20) NULL
)
GO
-- the abnormal lane events the monitor's service (Monitor/service.ashx) lists with their workstation's kiosk;
-- the columns 005's Park_AbnormalData has in the Park database and 050's Park_AbnormalData data access writes (Park_Kiosk: 050's script)
CREATE TABLE [dbo].[Park_AbnormalData](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WorkStationNo] [varchar](20) NULL,
	[ControlAddr] [int] NULL,
	[OccurDateTime] [datetime] NULL,
	[AbnormalType] [int] NULL,
	[OperID] [int] NULL,
	[Photo] [varchar](260) NULL,
	[Photo2] [varchar](260) NULL,
	[Remark] [nvarchar](200) NULL,
	[ControllerNo] [varchar](20) NULL,
	[OperName] [nvarchar](50) NULL,
	[InOutFlag] [int] NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[UploadStatus] [int] NULL
)
GO
-- 045's Business/ services served from their plainly named classes: the tables and views their plain SQL reads
-- the release (exception) types (ParkExceptType/Service)
CREATE TABLE [dbo].[Park_ExceptType](
	[TypeID] [int] NOT NULL PRIMARY KEY,
	[TypeName] [nvarchar](50) NULL,
	[Remark] [nvarchar](100) NULL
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
-- a guest's car in the park takes the visitors' charge type (ParkGuests/Service1 and ParkVisitingBookCar/Service1 Update):
-- @OperType 0, a visitor registered, sets ch_type '访客' on the plate's Park_InData rows; 1, the visitor deleted while the car
-- is still in, clears it. The callers count the rows changed.
CREATE PROCEDURE [dbo].[spSetChargeType]
	@PlateNo varchar(20),
	@OperType int
AS
	IF @OperType = 0
		UPDATE Park_InData SET ch_type = N'访客' WHERE LicensePlate = @PlateNo
	ELSE IF @OperType = 1
		UPDATE Park_InData SET ch_type = NULL WHERE LicensePlate = @PlateNo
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
