-- databases: Park
-- Tables the tordenia.os.Park card and operator services read beside the card register (Pub_CardInfo, Sys_TypeList and
-- Park_UserGroupM ship with 046): the park card (Park_CardInfo), the car bound to a card (Park_CarInfo) and
-- the monthly tariffs (Park_MonthTariff); the columns are those CardDaoSqlServer reads and writes (and those the shared
-- card service, 085 CardDaoSqlServer, writes when it issues a park card).
-- Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Park_CardInfo](
	[CardNo] [varchar](20) NOT NULL PRIMARY KEY,
	[ParkCardTypeID] [int] NULL,
	[CardGroupType] [int] NULL,
	[UserGroupID] [int] NULL,
	[IsMasterCard] [bit] NULL,
	[Reserved] [bit] NULL,
	[ParkingArea] [varchar](200) NULL,
	[AreaTime] [int] NULL,
	[TimeGroupID] [int] NULL,
	[HasPsw] [bit] NULL,
	[Psw] [varchar](20) NULL,
	[GrantID] [int] NULL,
	[MonthTariff] [int] NULL,
	[IfOwe] [bit] NULL,
	[ExpiryDate] [datetime] NULL,
	[SuspendDateTime] [datetime] NULL,
	[AllGrant] [bit] NULL,
	[HasBasement] [bit] NULL,
	[BasementExpiry] [datetime] NULL,
	[TimeLtdCarTypeID] [int] NULL,
	[SumFree] [int] NULL,
	[CurFree] [int] NULL,
	[ClearDateTime] [datetime] NULL,
	[StoredLtdCarTypeID] [int] NULL,
	[HasSend] [bit] NULL,
	[ItemId] varchar(50) NULL,
	[ParkCardTypeStr] [nvarchar](50) NULL,
	[CardGroupTypeStr] [nvarchar](50) NULL,
	[TariffName] [nvarchar](50) NULL,
	[DiscountSetAutoID] [int] NULL,
	[ParkGrantName] [nvarchar](50) NULL,
	[uploadstatus] [int] NULL
)
GO
-- Park_CarInfo: the columns CarDaoSqlServer and CarInfoDaoSqlServer read and write
CREATE TABLE [dbo].[Park_CarInfo](
	[CarID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[LicensePlateNo] [nvarchar](20) NULL,
	[LicensePlateNo2] [nvarchar](20) NULL,
	[CarType] [smallint] NULL,
	[BrandID] [smallint] NULL,
	[ColorID] [smallint] NULL,
	[GroupID] [smallint] NULL,
	[Description] [nvarchar](200) NULL,
	[Photo] [image] NULL,
	[uploaded] [int] NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[CarDot] [varchar](50) NULL,
	[PlateColor] [nvarchar](10) NULL,
	[PlateColor2] [nvarchar](10) NULL,
	-- the car dot's upload flag (CarDaoSqlServer.UpdatCarDotUploadStatus); its name stands nowhere in the tree
	[DotUploaded] [int] NULL,
	-- the car's charge area (A or B) the client's calc reads when EnableABCharge is on (085 CarService.GetCarRecordFlag)
	[RecordFlag] [varchar](10) NULL
)
GO
-- (CarTypeID, the monthly fee Charge and Remark as TariffDaoSqlServer's monthly rules read them)
CREATE TABLE [dbo].[Park_MonthTariff](
	[TariffID] [int] NOT NULL PRIMARY KEY,
	[TariffName] [nvarchar](50) NULL,
	[CarTypeID] [smallint] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Remark] [nvarchar](200) NULL
)
GO
-- operator sign-ins as the sync reads them (Signin_Date as yyyyMMddHHmmss text)
CREATE TABLE [dbo].[Sync_Signin](
	[Signin_Ls] [bigint] NOT NULL PRIMARY KEY,
	[Park_ID] [varchar](20) NULL,
	[Terminal_ID] [varchar](20) NULL,
	[OperNo] [varchar](20) NULL,
	[OperName] [nvarchar](50) NULL,
	[OperCard] [varchar](20) NULL,
	[Signin_Date] [varchar](14) NULL
)
GO
-- black and white lists as the park's list DAOs (BlackListDaoSqlServer, WhiteListDaoSqlServer) write and read them;
-- the white list's start and end are timestamps (WhiteListModel.startTime/endTime are long)
CREATE TABLE [dbo].[Park_BlackList](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CarNo] [nvarchar](20) NOT NULL,
	[CustCode] [varchar](50) NULL,
	[PropertyCode] [varchar](50) NULL,
	[BlackDescription] [nvarchar](200) NULL,
	[IsAllowEnter] [int] NULL,
	[CarType] [int] NULL,
	[CarNoColor] [int] NULL,
	[CarColor] [int] NULL,
	[CarMaker] [int] NULL,
	[CarMakerType] [nvarchar](50) NULL,
	[CertificateId] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Park_WhiteList](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CarNo] [nvarchar](20) NOT NULL,
	[WhiteDescription] [nvarchar](200) NULL,
	[Visitor] [nvarchar](50) NULL,
	[VisitTypeId] [int] NULL,
	[StartTime] [bigint] NULL,
	[EndTime] [bigint] NULL,
	[IsFree] [int] NULL,
	[CarType] [int] NULL,
	[CarNoColor] [int] NULL,
	[CarColor] [int] NULL,
	[CarMaker] [int] NULL,
	[CarMakerType] [nvarchar](50) NULL,
	[CertificateId] [varchar](50) NULL
)
GO
-- the day brief (TotalDaoSqlServer.DayBriefQuery) over the exit charge rows (Park_InOutDataDetail, as the PELVOTO DAL
-- schema has it) and the cars still in (Park_InData): pay types 2 cash, 5 Alipay, 7 WeChat, 13/14 POS (tordenia.os.Common.PayType).
-- The figures the tables hold no column for (rate, score, mobile time, remembered payment, self-pay count) come back NULL.
CREATE PROCEDURE [dbo].[VW_Park_Day_Brief_Query]
	@Begin datetime,
	@End datetime
AS
	SELECT CONVERT(varchar(10), @Begin, 120) AS stat_date
		,SUM(CASE WHEN PayType = 2 THEN Amount ELSE 0 END) AS cash
		,NULL AS DiscountRate
		,SUM(ISNULL(Discount, 0)) AS Discount
		,NULL AS ScoreDiscount
		,NULL AS MobileTimeAmount
		,NULL AS MobileScoreAmount
		,SUM(CASE WHEN PayType = 7 THEN Amount ELSE 0 END) AS MobileWXAmount
		,SUM(CASE WHEN PayType = 5 THEN Amount ELSE 0 END) AS MobileAlipayAmount
		,SUM(CASE WHEN PayType IN (13, 14) THEN Amount ELSE 0 END) AS POSAmount
		,NULL AS LastPaidAmount
		,NULL AS SelfPayCount
		,(SELECT COUNT(*) FROM Park_InData WHERE InDateTime BETWEEN @Begin AND @End)
			+ (SELECT COUNT(*) FROM Park_InOutDataDetail WHERE InDateTime BETWEEN @Begin AND @End) AS InCount
		,COUNT(*) AS OutCount
		,SUM(ISNULL(DiscountMoney, 0)) AS DiscountAmount
		,SUM(CASE WHEN IsFree = 1 THEN ISNULL(Charge, 0) ELSE 0 END) AS FreeAmount
		,SUM(ISNULL(Amount, 0)) AS Total
	FROM Park_InOutDataDetail
	WHERE OutDateTime BETWEEN @Begin AND @End
GO
-- bookings (BookingOrderDaoSqlServer's columns; Credential is the plate) and the entry detail rows of the cars
-- still in (the columns the in-park queries of CarInDaoSqlServer and AreaDaoSqlServer read, and those of the PELVOTO entity)
CREATE TABLE [dbo].[Park_BookingOrder](
	[OrderNo] [varchar](50) NOT NULL PRIMARY KEY,
	[StoreNo] [varchar](50) NULL,
	[Credential] [nvarchar](50) NULL,
	[CredentialType] [int] NULL,
	[StartTime] [datetime] NULL,
	[EndTime] [datetime] NULL,
	[Type] [int] NULL,
	[Status] [int] NULL,
	[CardInId] [bigint] NULL,
	[CDateTime] [datetime] NULL,
	[LMDateTime] [datetime] NULL,
	[ApplyCausation] [nvarchar](200) NULL,
	[COperID] [int] NULL,
	[MOperId] [int] NULL,
	[InOutCount] [int] NULL,
	[ApplyDate] [datetime] NULL,
	[ApplyComp] [nvarchar](100) NULL,
	[CertificateType] [int] NULL,
	[CertificateNo] [varchar](50) NULL,
	[ApplyPerson] [nvarchar](50) NULL,
	[BookingDeptName] [nvarchar](100) NULL,
	[BookingPerson] [nvarchar](50) NULL,
	[BookingPersonTel] [varchar](30) NULL,
	[Telphone] [varchar](30) NULL,
	[Buffer] [int] NULL,
	[Remark] [nvarchar](200) NULL,
	[OrderClose] [int] NULL,
	[ApplyNo] [varchar](50) NULL,
	[Period] [int] NULL,
	[InTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_InDataDetail](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInID] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InControlAddr] [int] NULL,
	[Photo_In] [varchar](260) NULL,
	[InCanvas_In] [varchar](260) NULL,
	[InLicensePlate] [nvarchar](20) NULL,
	[Watch_In] [int] NULL,
	[InRemark] [nvarchar](200) NULL,
	[InControllerNo] [varchar](20) NULL,
	[InControllerName] [nvarchar](50) NULL,
	[AreaID] [int] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [smallint] NULL,
	[ChargeSeqNo] int NULL,
	[OutDateTime] datetime NULL,
	[OutControlAddr] int NULL,
	[Photo_Out] varchar(260) NULL,
	[InCanvas_Out] varchar(260) NULL,
	[OutLicensePlate] nvarchar(20) NULL,
	[Watch_Out] int NULL,
	[OutRemark] nvarchar(200) NULL,
	[OutRemarkID] int NULL,
	[Photo_Certificate] varchar(260) NULL,
	[ParkTime] int NULL,
	[ChargeTime] int NULL,
	[PresentTime] int NULL,
	[RecordType] int NULL,
	[CurrencyID] int NULL,
	[PsamCardNo] varchar(50) NULL,
	[PayCardNo] varchar(50) NULL,
	[IsFree] bit NULL,
	[IsCenterCharge] bit NULL,
	[StDateTime] datetime NULL,
	[EndDateTime] datetime NULL,
	[Charger] int NULL,
	[ChargeDateTime] datetime NULL,
	[IsOwner] bit NULL,
	[InOutFlag] int NULL,
	[PAutoID] bigint NULL,
	[InPLCType] int NULL,
	[InOutPLCType] int NULL,
	[TollID] int NULL,
	[OutControllerNo] varchar(20) NULL,
	[ChargeWorkStationNo] varchar(20) NULL,
	[IsHandIn] bit NULL,
	[IsHandOut] bit NULL,
	[IsOffLineIn] bit NULL,
	[IsOffLineOut] bit NULL,
	[IsRecgPlateIn] bit NULL,
	[IsRecgPlateOut] bit NULL,
	[PhotoIsDel] bit NULL,
	[PhotoIsSaveLocal] bit NULL,
	[Remark] nvarchar(200) NULL,
	[ExchangeId] varchar(50) NULL,
	[PayStatus] int NULL,
	[PlatePhoto_In] varchar(260) NULL,
	[PlatePhoto_Out] varchar(260) NULL,
	[Uploaded] int NULL,
	[HasSend] int NULL
)
GO
-- free spaces at a past moment (AreaDaoSqlServer.GetSpecificTimeSpaces): the figures GetRealtimeStallInfo reads now,
-- taken over the cars in at @dt, whether still in (Park_InData / Park_InDataDetail) or out since (Park_InOutDataDetail)
CREATE PROCEDURE [dbo].[park_GetSpecificTimeSpaces]
	@dt datetime
AS
	SELECT (SELECT SUM(ISNULL(p.Total, 0)) FROM Park_AreaParams p) AS Total
		,(SELECT SUM(ISNULL(p.Reserve, 0)) FROM Park_AreaParams p) AS Reserve
		,(SELECT COUNT(0) FROM Park_InData i LEFT JOIN Park_CardInfo c ON i.CardNo = c.CardNo
			WHERE i.InDateTime <= @dt AND ISNULL(c.ParkCardTypeID, 6) < 21)
			+ (SELECT COUNT(0) FROM Park_InOutDataDetail o LEFT JOIN Park_CardInfo c ON o.CardNo = c.CardNo
			WHERE o.InDateTime <= @dt AND o.OutDateTime > @dt AND ISNULL(c.ParkCardTypeID, 6) < 21) AS TempUsed
		,(SELECT COUNT(0) FROM Park_BookingOrder b WHERE b.StartTime <= @dt AND @dt <= b.EndTime
			AND b.Credential NOT IN (SELECT InLicensePlate FROM Park_InDataDetail WHERE InDateTime <= @dt AND InLicensePlate IS NOT NULL)
			AND b.Credential NOT IN (SELECT InLicensePlate FROM Park_InOutDataDetail WHERE InDateTime <= @dt AND OutDateTime > @dt AND InLicensePlate IS NOT NULL)) AS BookingNotInPark
		,ISNULL((SELECT TOP 1 ItemValue FROM Sys_InfoSet WHERE SysType = 'Parking' AND ItemName = 'MonthReserve'), '0') AS MCardReserveChecked
		,CASE ISNULL((SELECT TOP 1 ItemValue FROM Sys_InfoSet WHERE SysType = 'Parking' AND ItemName = 'MonthReserve'), '0') WHEN '1' THEN 0
			ELSE (SELECT COUNT(0) FROM Park_InData i LEFT JOIN Park_CardInfo c ON i.CardNo = c.CardNo
				WHERE i.InDateTime <= @dt AND c.ParkCardTypeID > 25 AND ISNULL(c.Reserved, 0) = 0)
				+ (SELECT COUNT(0) FROM Park_InOutDataDetail o LEFT JOIN Park_CardInfo c ON o.CardNo = c.CardNo
				WHERE o.InDateTime <= @dt AND o.OutDateTime > @dt AND c.ParkCardTypeID > 25 AND ISNULL(c.Reserved, 0) = 0) END AS MCardWithoutReservePropInPark
GO
-- an area's e-invoice account (EInvoiceAccountDaoSqlServer; the columns are the model's members)
CREATE TABLE [dbo].[Pay_EInvoiceAccount](
	[Account] [nvarchar](200) NULL,
	[AreaID] [int] NOT NULL PRIMARY KEY,
	[ParkTaxRate] [decimal](18, 4) NULL,
	[ParkGoodsCode] [nvarchar](200) NULL,
	[ParkGoodsName] [nvarchar](200) NULL,
	[Password] [nvarchar](200) NULL,
	[PlatformType] [int] NULL,
	[TaxDiskType] [int] NULL,
	[TaxNoVersion] [nvarchar](200) NULL,
	[SoldName] [nvarchar](200) NULL,
	[SoldAddress] [nvarchar](200) NULL,
	[SoldTel] [nvarchar](200) NULL,
	[SoldBank] [nvarchar](200) NULL,
	[SoldBankAccount] [nvarchar](200) NULL,
	[Kpr] [nvarchar](200) NULL,
	[Skr] [nvarchar](200) NULL,
	[Fhr] [nvarchar](200) NULL,
	[TerminalCode] [nvarchar](200) NULL,
	[EInvoicePollingTimes] [int] NULL,
	[EInvoicePollingInterval] [int] NULL,
	[ServerCertFile] [nvarchar](200) NULL,
	[ServerCertFilePsw] [nvarchar](200) NULL,
	[ClientCertFile] [nvarchar](200) NULL,
	[ClientCertFilePsw] [nvarchar](200) NULL,
	[EnableRemainRemind] [bit] NULL,
	[EnableInvoiceRed] [bit] NULL,
	[RemainNumber] [int] NULL,
	[RemindNumber] [int] NULL,
	[RemindMobile] [nvarchar](200) NULL,
	[RemindUserID] [nvarchar](200) NULL,
	[MsgSrc] [nvarchar](200) NULL,
	[NotifyUrl] [nvarchar](200) NULL,
	[RealPropertyAddress] [nvarchar](200) NULL,
	[DetailAddress] [nvarchar](200) NULL,
	[CrossCityFlag] [int] NULL,
	[Unit] [int] NULL,
	[FavouredPolicyFlag] [int] NULL,
	[AppKey] [nvarchar](200) NULL,
	[AppSecret] [nvarchar](200) NULL,
	[AccessToken] [nvarchar](200) NULL,
	[ExtensionNumber] [int] NULL,
	[BusinessModel] [int] NULL,
	[SpecificFactor] [int] NULL,
	[ZeroTaxFlag] [int] NULL,
	[AppPre] [nvarchar](200) NULL,
	[PublicKey] [nvarchar](200) NULL,
	[PrivateKey] [nvarchar](200) NULL
)
GO
-- the in/out black list as BlackListDaoSqlServer.IsBlackList reads it: the plates of Park_InOutBlackList (PELVOTO DAL
-- schema) not cancelled (ParkBlackListDaoSqlServer.CancelBlacklist sets IsDelete)
CREATE VIEW [dbo].[VW_Park_InOutBlackList]
AS
	SELECT AutoID, PlateNo, BlackType, StartDateTime, EndDateTime, Remark
	FROM Park_InOutBlackList
	WHERE ISNULL(IsDelete, 0) = 0
GO
-- shift hand-overs (OperatorDaoSqlServer.GetHandOver / UpdateHandOverStatus; the other columns are those the
-- PELVOTO shift manager (048 ShiftMaster) writes, and the operator, card and car counts OperatorDaoSqlServer's
-- settlement reader reads)
CREATE TABLE [dbo].[Park_ExchangeWorkMaster](
	[ExchangeWorkID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ExchangeDate] [datetime] NULL,
	[OperID] [int] NULL,
	[UploadStatus] [int] NULL,
	[WorkstationNo] [varchar](20) NULL,
	[TotalReceivable] [decimal](18, 2) NULL,
	[TotalRealable] [decimal](18, 2) NULL,
	[TotalFreeCharge] [decimal](18, 2) NULL,
	[TotalConsume] [decimal](18, 2) NULL,
	[WorkDate] [datetime] NULL,
	[DiscountCount] [decimal](18, 2) NULL,
	[DiscountCharge] [decimal](18, 2) NULL,
	[DiscountParktime] [int] NULL,
	[DiscountReality] [decimal](18, 2) NULL,
	[CardPayCharge] [decimal](18, 2) NULL,
	[CardPayAmount] [decimal](18, 2) NULL,
	[PTFYXAmount] [decimal](18, 2) NULL,
	[PTFAlipayAmount] [decimal](18, 2) NULL,
	[ScoreCardDiscountReality] [decimal](18, 2) NULL,
	[ExchangeID] [varchar](50) NULL,
	[OperName] [nvarchar](50) NULL,
	[CardNo] [varchar](20) NULL,
	[PayAmount] [decimal](18, 2) NULL,
	[ArrearsAmount] [decimal](18, 2) NULL,
	[CarCount] [int] NULL,
	[MonthlyCarCount] [int] NULL,
	[TempCarCount] [int] NULL,
	[PayCarCount] [int] NULL,
	[ArrearsCarCount] [int] NULL,
	[FreeCarCount] [int] NULL
)
GO
-- the cards in and out of each hand-over (048 ShiftDetail), which OperatorDaoSqlServer sums for a settlement
CREATE TABLE [dbo].[Park_ExchangeWorkDetail](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ExchangeWorkID] [int] NULL,
	[InCardCount] [int] NULL,
	[OutCardCount] [int] NULL
)
GO

-- the cars' exits (CarOutDaoSqlServer, TotalDaoSqlServer): one row a stay in Park_InOutData, its lane passes in
-- Park_InOutDataDetail (050); the moved-out older years stand in Park_InOutData2 / Park_InOutDataDetail2
CREATE TABLE [dbo].[Park_InOutData](
	[CardInOutID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LeaveDateTime] [datetime] NULL,
	[Park_InDataID] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](30) NULL,
	[CardMaterial] [smallint] NULL,
	[LicensePlate] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[AreaID] [int] NULL,
	[ParkTime] [int] NULL,
	[PresentTime] [int] NULL,
	[TariffID] [int] NULL,
	[Charge] [decimal](18,2) NULL,
	[CounterAct] [int] NULL,
	[Amount] [decimal](18,2) NULL,
	[Remark] [nvarchar](200) NULL,
	[Checked] [bit] NULL,
	[HasEdit] [bit] NULL,
	[HwPlate] [varchar](20) NULL,
	[CarPlace] [varchar](50) NULL,
	[CarType] [int] NULL,
	[PlateColor] [varchar](20) NULL,
	[InTypeID] [int] NULL,
	[OutTypeID] [int] NULL,
	[SendFlag] [int] NULL,
	[HasSend] [int] NULL,
	[uploaded] [int] NULL,
	[ThirdBusinessId] [varchar](100) NULL
)
GO
CREATE TABLE [dbo].[Park_InOutData2](
	[CardInOutID] [bigint] NOT NULL,
	[LeaveDateTime] [datetime] NULL,
	[Park_InDataID] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](30) NULL,
	[CardMaterial] [smallint] NULL,
	[LicensePlate] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[AreaID] [int] NULL,
	[ParkTime] [int] NULL,
	[PresentTime] [int] NULL,
	[TariffID] [int] NULL,
	[Charge] [decimal](18,2) NULL,
	[CounterAct] [int] NULL,
	[Amount] [decimal](18,2) NULL,
	[Remark] [nvarchar](200) NULL,
	[Checked] [bit] NULL,
	[HasEdit] [bit] NULL,
	[HwPlate] [varchar](20) NULL,
	[CarPlace] [varchar](50) NULL,
	[CarType] [int] NULL,
	[PlateColor] [varchar](20) NULL,
	[InTypeID] [int] NULL,
	[OutTypeID] [int] NULL,
	[SendFlag] [int] NULL,
	[HasSend] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_InOutDataDetail2](
	[AutoID] [bigint] NOT NULL,
	[CardNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InLicensePlate] [nvarchar](20) NULL,
	[ChargeSeqNo] [int] NULL,
	[InControlAddr] [int] NULL,
	[Photo_In] [varchar](260) NULL,
	[InCanvas_In] [varchar](260) NULL,
	[Watch_In] [int] NULL,
	[InRemark] [nvarchar](200) NULL,
	[OutDateTime] [datetime] NULL,
	[OutControlAddr] [int] NULL,
	[Photo_Out] [varchar](260) NULL,
	[InCanvas_Out] [varchar](260) NULL,
	[OutLicensePlate] [nvarchar](20) NULL,
	[Watch_Out] [int] NULL,
	[OutRemark] [nvarchar](200) NULL,
	[OutRemarkID] [int] NULL,
	[Photo_Certificate] [varchar](260) NULL,
	[AreaID] [int] NULL,
	[ParkTime] [int] NULL,
	[ChargeTime] [int] NULL,
	[PresentTime] [int] NULL,
	[RecordType] [int] NULL,
	[Charge] [decimal](18,2) NULL,
	[Amount] [decimal](18,2) NULL,
	[PayType] [smallint] NULL,
	[CurrencyID] [int] NULL,
	[PsamCardNo] [varchar](50) NULL,
	[PayCardNo] [varchar](50) NULL,
	[IsFree] [bit] NULL,
	[IsCenterCharge] [bit] NULL,
	[StDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[Charger] [int] NULL,
	[ChargeDateTime] [datetime] NULL,
	[IsOwner] [bit] NULL,
	[InOutFlag] [int] NULL,
	[PAutoID] [bigint] NULL,
	[InPLCType] [int] NULL,
	[InOutPLCType] [int] NULL,
	[TollID] [int] NULL,
	[InControllerNo] [varchar](20) NULL,
	[OutControllerNo] [varchar](20) NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[IsHandIn] [bit] NULL,
	[IsHandOut] [bit] NULL,
	[IsOffLineIn] [bit] NULL,
	[IsOffLineOut] [bit] NULL,
	[IsRecgPlateIn] [bit] NULL,
	[IsRecgPlateOut] [bit] NULL,
	[PhotoIsDel] [bit] NULL,
	[PhotoIsSaveLocal] [bit] NULL,
	[Remark] [nvarchar](200) NULL,
	[ExchangeId] [varchar](50) NULL,
	[PayStatus] [int] NULL,
	[PlatePhoto_In] [varchar](260) NULL,
	[PlatePhoto_Out] [varchar](260) NULL,
	[Uploaded] [int] NULL,
	[HasSend] [int] NULL,
	[CardInOutID] [bigint] NULL,
	[Park_InDataDetailID] [bigint] NULL,
	[BillSN] [varchar](50) NULL,
	[Discount] [decimal](18,2) NULL,
	[Aeceivable] [decimal](18,2) NULL,
	[CarType] [int] NULL,
	[ScoreDiscount] [decimal](18,2) NULL,
	[ShoppingBillDiscount] [decimal](18,2) NULL,
	[OtherDiscount] [decimal](18,2) NULL,
	[SendFlag] [int] NULL
)
GO
-- lookups the in/out record queries join: free-exit remarks, lane controllers, abnormal in/out types, charges paid
-- at the charge centre while the car is in
CREATE TABLE [dbo].[Park_OutRemark](
	[OutRemID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OutRemark] [int] NULL,
	[Remark] [nvarchar](100) NULL
)
GO
CREATE TABLE [dbo].[Park_Controller](
	[ControllerNo] [varchar](20) NOT NULL PRIMARY KEY,
	[DeviceID] [varchar](50) NULL,
	[ControllerName] [nvarchar](50) NULL,
	[Address] [int] NULL,
	[AreaID] [int] NULL,
	-- the lane columns ControllerDaoSqlServer reads (joined with Pub_DeviceInfo on DeviceID)
	[SyncType] [int] NULL,
	[SyncVersion] [int] NULL,
	[FullName] [nvarchar](100) NULL,
	[WorkStationNo] [nvarchar](100) NULL,
	[Channel] [nvarchar](100) NULL,
	[CtrlGroupID] [int] NULL,
	[InOutFlag] [int] NULL,
	[Location] [int] NULL,
	[ToAreaID] [int] NULL,
	[FromAreaID] [int] NULL,
	[BelongAreaID] [int] NULL,
	[CtrlIOType] [int] NULL,
	[IsSubParking] [bit] NULL,
	[IsCharge] [bit] NULL,
	[CtrlCounterType] [int] NULL,
	[CtrlVideoGroup] [int] NULL,
	[HasImage] [bit] NULL,
	[HasCardDevice] [bit] NULL,
	[CheckCard] [bit] NULL,
	[MCPhotoPerson] [bit] NULL,
	[MCPhotoCar] [bit] NULL,
	[CardCount] [int] NULL,
	[ControlType] [int] NULL,
	[CaptureMode] [int] NULL,
	[Remark] [nvarchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[CommType] [int] NULL,
	[DisplaySeqNo] [varchar](20) NULL,
	[CtrlLng] [float] NULL,
	[CtrlLat] [float] NULL,
	[CtrlRoadName] [nvarchar](100) NULL,
	[Direction] [int] NULL,
	[Picture] [nvarchar](200) NULL,
	[VehicleLaneType] [int] NULL,
	[InstallAddress] [nvarchar](200) NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_ExceptType](
	[TypeID] [int] NOT NULL PRIMARY KEY,
	[TypeName] [nvarchar](50) NULL,
	[Remark] [nvarchar](100) NULL
)
GO
-- centre charges inside the park (InChargeCenterDaoSqlServer writes and reads every column below)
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
-- the sync batches' record keys (CarInDaoSqlServer.InsertParkInOutGuIDValue / GetCarInGuid)
CREATE TABLE [dbo].[Park_UploadParkInOutGuID](
	[CardInID] [varchar](50) NOT NULL PRIMARY KEY,
	[UpLoadGuID] [varchar](50) NULL
)
GO
-- pay orders (OrderDaoSqlServer): open orders in Pay_Order, paid or cancelled ones moved to Pay_OrderHistory
-- (NoticeParkTime: the order code writes it unset as 0001-01-01, which only datetime2 holds, and the stand-in hands
-- every date column out as datetime; so it stands as text, which the order reader's Convert.ToDateTime takes as well)
CREATE TABLE [dbo].[Pay_Order](
	[OrderNo] [varchar](30) NULL,
	[BarCode] [varchar](50) NULL,
	[VoucherType] [int] NULL,
	[CardInId] [bigint] NULL,
	[PayType] [int] NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[Status] [int] NULL,
	[SourceFlag] [int] NULL,
	[InDate] [datetime] NULL,
	[SettlementRate] [decimal](18, 4) NULL,
	[SettlementFee] [decimal](18, 2) NULL,
	[OutDate] [datetime] NULL,
	[WorkstationNo] [varchar](50) NULL,
	[OperID] [int] NULL,
	[ChargeSeqNo] [int] NULL,
	[CardID] [varchar](30) NULL,
	[CardMaterial] [int] NULL,
	[CardNo] [varchar](20) NULL,
	[ScoreMoney] [decimal](18, 2) NULL,
	[ShoppingMoney] [decimal](18, 2) NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[PaymentPlatformDiscountMoney] [decimal](18, 2) NULL,
	[Trade_No] [varchar](64) NULL,
	[Trade_Time] [datetime] NULL,
	[Alipay] [varchar](50) NULL,
	[LicensePlate] [varchar](20) NULL,
	[ChargeStartTime] [datetime] NULL,
	[CDateTime] [datetime] NULL,
	[ChargeType] [int] NULL,
	[Remark] [nvarchar](200) NULL,
	[IsGroupCharge] [bit] NULL,
	[GroupID] [int] NULL,
	[NoticeParkResult] [int] NULL,
	[NoticeParkTime] [varchar](23) NULL,
	[AreaID] [int] NULL,
	[PayRequestSource] [int] NULL,
	[EInvoiceID] [bigint] NULL,
	[PayMonth] [int] NULL,
	[PayRequestNum] [int] NULL,
	[BeforeAmount] [decimal](18, 2) NULL,
	[AfterAmount] [decimal](18, 2) NULL,
	[PresentAmount] [decimal](18, 2) NULL,
	[PurposeType] [int] NULL,
	[HasTransfered] [bit] NULL,
	[TransferTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pay_OrderHistory](
	[OrderNo] [varchar](30) NULL,
	[BarCode] [varchar](50) NULL,
	[VoucherType] [int] NULL,
	[CardInId] [bigint] NULL,
	[PayType] [int] NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[Status] [int] NULL,
	[SourceFlag] [int] NULL,
	[InDate] [datetime] NULL,
	[SettlementRate] [decimal](18, 4) NULL,
	[SettlementFee] [decimal](18, 2) NULL,
	[OutDate] [datetime] NULL,
	[WorkstationNo] [varchar](50) NULL,
	[OperID] [int] NULL,
	[ChargeSeqNo] [int] NULL,
	[CardID] [varchar](30) NULL,
	[CardMaterial] [int] NULL,
	[CardNo] [varchar](20) NULL,
	[ScoreMoney] [decimal](18, 2) NULL,
	[ShoppingMoney] [decimal](18, 2) NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[PaymentPlatformDiscountMoney] [decimal](18, 2) NULL,
	[Trade_No] [varchar](64) NULL,
	[Trade_Time] [datetime] NULL,
	[Alipay] [varchar](50) NULL,
	[LicensePlate] [varchar](20) NULL,
	[ChargeStartTime] [datetime] NULL,
	[CDateTime] [datetime] NULL,
	[ChargeType] [int] NULL,
	[Remark] [nvarchar](200) NULL,
	[IsGroupCharge] [bit] NULL,
	[GroupID] [int] NULL,
	[NoticeParkResult] [int] NULL,
	[NoticeParkTime] [varchar](23) NULL,
	[AreaID] [int] NULL,
	[PayRequestSource] [int] NULL,
	[EInvoiceID] [bigint] NULL,
	[PayMonth] [int] NULL,
	[PayRequestNum] [int] NULL,
	[BeforeAmount] [decimal](18, 2) NULL,
	[AfterAmount] [decimal](18, 2) NULL,
	[PresentAmount] [decimal](18, 2) NULL,
	[PurposeType] [int] NULL,
	[HasTransfered] [bit] NULL,
	[TransferTime] [datetime] NULL
)
GO
-- the refunds of pay orders (RefundOrderDaoSqlServer): the CATone refund search lists them with their orders
CREATE TABLE [dbo].[Pay_OrderRefund](
	[RefundNo] [varchar](50) NULL,
	[RefundId] [varchar](64) NULL,
	[OrderNo] [varchar](30) NULL,
	[RefundFee] [decimal](18, 2) NULL,
	[Remark] [nvarchar](200) NULL,
	[Status] [int] NULL,
	[SuccessTtime] [varchar](50) NULL,
	[Code] [varchar](50) NULL,
	[Msg] [nvarchar](200) NULL,
	[SUserID] [int] NULL,
	[SDateTime] [datetime] NOT NULL,
	[RDateTime] [datetime] NULL,
	[AreaID] [int] NULL
)
GO
-- the fee worked out for a car still in, waiting to be paid (Calc_ParkingCharge2 writes it, Post_ParkingCharge2 posts or drops it)
CREATE TABLE [dbo].[Park_InChargeTemp](
	[CardId] [varchar](50) NOT NULL PRIMARY KEY,
	[CardInID] [bigint] NULL,
	[InDateTime] [datetime] NULL,
	[OutDateTime] [datetime] NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[ChargeSeqNo] [int] NULL,
	[WSNo] [varchar](50) NULL,
	[CDateTime] [datetime] NULL
)
GO
-- the parking fee of a car still in (OrderDaoSqlServer.CalcOrderByCardID), @CardId being its plate or its card's ID:
-- the tariff of its area (Park_AreaParams.TariffID, Park_ChargePeriod as TariffDaoSqlServer reads it) over the time
-- from its entry to @OutTime: free minutes, the first section, then each started section, at most MaxCharge; less
-- what the stay has paid already. Returns no row when the car is not in.
CREATE PROCEDURE [dbo].[Calc_ParkingCharge2]
	@CardId varchar(50),
	@CarType int,
	@CardMaterial int,
	@CtrlAddr int,
	@CtrlNo varchar(20),
	@AreaID int,
	@OutTime datetime,
	@OperID int,
	@WSNo varchar(50),
	@StorageCardRepeat int,
	@ChargeFlag int
AS
BEGIN
	DECLARE @CardInID bigint
	DECLARE @InTime datetime
	DECLARE @Area int
	SELECT TOP 1 @CardInID = CardInID, @InTime = InDateTime, @Area = AreaID FROM Park_InData
		WHERE LicensePlate = @CardId OR CardNo IN (SELECT CardNo FROM Pub_CardInfo WHERE CardID = @CardId)
		ORDER BY InDateTime DESC
	IF @CardInID IS NULL
		RETURN
	DECLARE @Minutes int
	SET @Minutes = DATEDIFF(minute, @InTime, @OutTime)
	DECLARE @Free int, @FstTime int, @FstCharge int, @SectTime int, @SectCharge int, @MaxCharge int
	SELECT TOP 1 @Free = ISNULL(c.FreeMinutes, 0), @FstTime = ISNULL(c.FstSectTime, 0), @FstCharge = ISNULL(c.FstSectCharge, 0)
		,@SectTime = ISNULL(c.SectTime, 0), @SectCharge = ISNULL(c.SectCharge, 0), @MaxCharge = c.MaxCharge
		FROM Park_ChargePeriod c INNER JOIN Park_AreaParams p ON c.TariffID = p.TariffID
		WHERE p.AreaID = @Area ORDER BY c.AutoID
	DECLARE @Charge decimal(18, 2)
	SET @Charge = 0
	IF @Minutes > ISNULL(@Free, 0)
	BEGIN
		SET @Charge = @FstCharge
		IF @Minutes > @FstTime AND @SectTime > 0
			SET @Charge = @Charge + CEILING((@Minutes - @FstTime) * 1.0 / @SectTime) * @SectCharge
		IF @MaxCharge IS NOT NULL AND @MaxCharge > 0 AND @Charge > @MaxCharge
			SET @Charge = @MaxCharge
	END
	DECLARE @Paid decimal(18, 2)
	DECLARE @Seq int
	SELECT @Paid = ISNULL(SUM(Amount), 0), @Seq = COUNT(*) FROM Park_InDataDetail WHERE CardInID = @CardInID AND PayType IS NOT NULL
	DECLARE @Amount decimal(18, 2)
	SET @Amount = @Charge - @Paid
	IF @Amount < 0
		SET @Amount = 0
	DELETE FROM Park_InChargeTemp WHERE CardId = @CardId
	INSERT INTO Park_InChargeTemp(CardId, CardInID, InDateTime, OutDateTime, Aeceivable, Amount, ChargeSeqNo, WSNo, CDateTime)
		VALUES(@CardId, @CardInID, @InTime, @OutTime, @Charge, @Amount, @Seq + 1, @WSNo, GETDATE())
	SELECT @CardId AS CardID, @CardInID AS CardInId, @Charge AS Aeceivable, @Amount AS Amount, @InTime AS InDateTime, @OutTime AS OutDateTime
		,@Seq + 1 AS ChargeSeqNo, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
END
GO
-- posts the fee Calc_ParkingCharge2 worked out (OrderDaoSqlServer.Pay / CancelPay): @PostFlag 2 records it as paid on
-- the stay's latest entry pass (the in-park queries add up these amounts), 0 drops it; either way the waiting fee goes
CREATE PROCEDURE [dbo].[Post_ParkingCharge2]
	@CardId varchar(50),
	@PostFlag int,
	@PayType int = NULL,
	@BusinessNumber varchar(50) = NULL,
	@POSNumber varchar(50) = NULL
AS
BEGIN
	IF @PostFlag = 2
	BEGIN
		DECLARE @CardInID bigint
		DECLARE @Amount decimal(18, 2)
		DECLARE @Charge decimal(18, 2)
		DECLARE @Seq int
		DECLARE @WSNo varchar(50)
		SELECT @CardInID = CardInID, @Amount = Amount, @Charge = Aeceivable, @Seq = ChargeSeqNo, @WSNo = WSNo FROM Park_InChargeTemp WHERE CardId = @CardId
		UPDATE Park_InDataDetail SET ChargeSeqNo = @Seq, Charge = @Charge, Amount = ISNULL(Amount, 0) + @Amount, PayType = @PayType
			,ChargeDateTime = GETDATE(), ChargeWorkStationNo = @WSNo
			WHERE AutoID = (SELECT MAX(AutoID) FROM Park_InDataDetail WHERE CardInID = @CardInID)
	END
	DELETE FROM Park_InChargeTemp WHERE CardId = @CardId
END
GO
-- abnormal lane events: manual and free gate openings (AbnormalDataDaoSqlServer; the day brief counts them; the centre's
-- abnormal-opening report sends them with their lane direction and plate and marks UploadStatus)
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
-- discount bindings handed in by outside businesses (DiscountBindDaoSqlServer)
CREATE TABLE [dbo].[Park_DiscountBindInfo](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ParkingCode] [varchar](50) NULL,
	[DiscountID] [int] NULL,
	[BusinessID] [int] NULL,
	[PlateNo] [nvarchar](20) NULL,
	[Count] [int] NULL,
	[ValidTime] [datetime] NULL,
	[DiscountCode] [varchar](50) NULL,
	[DiscountName] [nvarchar](100) NULL,
	[DiscountTypeID] [int] NULL,
	[Medium] [int] NULL,
	[DiscountContent] [nvarchar](200) NULL,
	[RecvTime] [datetime] NULL,
	[Remark] [nvarchar](200) NULL
)
GO
-- cancelled payments as ParkCancelPayDaoSqlServer reads them (CarType names by Park_CarType)
CREATE TABLE [dbo].[Park_CancelPay](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[CardInId] [bigint] NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[ParkTime] [bigint] NULL,
	[ChargeInDateTime] [datetime] NULL,
	[ChargeOutDateTime] [datetime] NULL,
	[ChargeTime] [bigint] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[DiscountParktime] [int] NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[PayType] [int] NULL,
	[AdjustRcv] [decimal](18, 2) NULL,
	[AdjustFact] [decimal](18, 2) NULL,
	[ScoreDiscountMoney] [decimal](18, 2) NULL,
	[ScoreDiscount] [decimal](18, 2) NULL,
	[ShoppingBillDiscount] [decimal](18, 2) NULL,
	[CarType] [int] NULL,
	[MobileChargeType] [int] NULL,
	[BillSN] [varchar](50) NULL,
	[OutRemarkID] [int] NULL,
	[CalcChargeType] [int] NULL,
	[UploadStatus] [int] NULL,
	[CancelTime] [datetime] NULL
)
GO
-- stored-value top-ups, payments and reversals (RechargeDaoSqlServer: the columns its reads, its insert and its upload
-- marks name); the columns 050's Park_Recharge holds for the PELVOTO recharge stand here too, so whichever of the two
-- definitions a run loads first serves both parts
CREATE TABLE [dbo].[Park_Recharge](
	[ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NOT NULL,
	[CardSiteID] [int] NULL,
	[WalletID] [int] NULL,
	[BuildDateTime] [datetime] NULL,
	[BuildMoney] [decimal](18, 2) NULL,
	[PresentMoney] [decimal](18, 2) NULL,
	[ActualMoney] [decimal](18, 2) NULL,
	[BeforeMoney] [decimal](18, 2) NULL,
	[AfterMoney] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[ChargerName] [nvarchar](50) NULL,
	[PayerID] [int] NULL,
	[PayerName] [nvarchar](50) NULL,
	[PayerPerNo] [varchar](50) NULL,
	[PayerDeptID] [int] NULL,
	[PayerDeptName] [nvarchar](100) NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[ChargeStationName] [nvarchar](50) NULL,
	[ChargeSiteID] [int] NULL,
	[RechargeMemo] [varchar](200) NULL,
	[BuildType] [int] NULL,
	[Source] [int] NULL,
	[PaymentType] [int] NULL,
	[UpLoaded] [int] NULL,
	[ChargeTime] [datetime] NULL,
	[PayAmount] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[DepositMoney] [decimal](18, 2) NULL,
	[PreBalance] [decimal](18, 2) NULL,
	[PostBalance] [decimal](18, 2) NULL,
	[OperId] [int] NULL,
	[WorkStationId] [varchar](20) NULL,
	[Memo] [varchar](200) NULL
)
GO
-- locked cars (LockCarDaoSqlServer; 045's visitor booking writes AreaID, LicensePlate, UserID, LockDate, Status):
-- Status 1 locked, 2 unlocked (0 as UpdateLockCarStatus writes a manual unlock); LockUuid names the lock request
CREATE TABLE [dbo].[Park_LockCar](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaID] [int] NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[UserID] [varchar](50) NULL,
	[LockDate] [datetime] NULL,
	[ConfirmDate] [datetime] NULL,
	[UnlockDate] [datetime] NULL,
	[Status] [int] NULL,
	[Upload] [int] NULL,
	[LockUuid] [varchar](50) NULL
)
GO
-- the merchants (BusinessSetDaoSqlServer: its query's columns, the login fail count and status it writes); the same
-- table as the PELVOTO site's (045's WebUI.sql), here on the Park database the park's merchant service reads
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
	[LoginFailNum] [int] NOT NULL DEFAULT (0),
	[Status] [int] NOT NULL DEFAULT (0),
	[AllowSetFreePeriodOnDiscount] [bit] NULL,
	[ResetFlag] [tinyint] NULL,
	[ResetTimeValue] [int] NULL,
	[ResetMoneyValue] [int] NULL,
	[ResetCycle] [varchar](20) NULL,
	[ResetData] [int] NULL
)
GO
-- the merchants' discounts given to a car in the park (TollDataDaoSqlServer: its insert's columns and its query's, read
-- through VW_Park_TollData; each row names the merchant and its discount type, Park_DiscountSet in 050's script)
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
CREATE VIEW [dbo].[VW_Park_TollData]
AS
SELECT * FROM [dbo].[Park_TollData]
GO
-- the driving licences read at the lanes (type 6) that the console's hosted DrivingLicenseService hands
-- out until each is marked uploaded (DrivingLicenseInfoDaoSqlServer)
CREATE TABLE [dbo].[Park_DrivingLicenseInfo](
	[ID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[type] [int] NOT NULL,
	[name] [nvarchar](50) NULL,
	[sex] [int] NOT NULL,
	[carNo] [nvarchar](20) NULL,
	[cardNo] [varchar](50) NULL,
	[address] [nvarchar](200) NULL,
	[issueTime] [datetime] NOT NULL,
	[expireStart] [datetime] NOT NULL,
	[expireEnd] [datetime] NOT NULL,
	[agency] [nvarchar](100) NULL,
	[engineNo] [varchar](50) NULL,
	[mobilePhone] [varchar](20) NULL,
	[uploaded] [int] NOT NULL DEFAULT 0,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the Dalrobex HR platform's persons, shifts, leaves and outings, copied here by its communicator (DalrobexDaoSqlServer;
-- the platform hands its times on as text)
CREATE TABLE [dbo].[Dalrobex_PersonInfo](
	[Id] [int] NOT NULL,
	[JobNo] [varchar](50) NULL,
	[Name] [nvarchar](50) NULL,
	[BelongOrg] [nvarchar](100) NULL,
	[Sex] [int] NULL,
	[IdCard] [varchar](30) NULL,
	[PostCode] [varchar](50) NULL,
	[IsDirector] [int] NULL,
	[QuitTime] [varchar](50) NULL,
	[UpdateTime] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Dalrobex_ClassInfo](
	[Id] [int] NOT NULL,
	[JobNo] [varchar](50) NULL,
	[Name] [nvarchar](50) NULL,
	[ClassType] [varchar](50) NULL,
	[StartTime] [varchar](50) NULL,
	[EndTime] [varchar](50) NULL,
	[UpdateTime] [varchar](50) NULL,
	[StartTime1] [varchar](50) NULL,
	[EndTime1] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Dalrobex_LeaveInfo](
	[Id] [int] NOT NULL,
	[LeaveType] [varchar](50) NULL,
	[PersonId] [varchar](50) NULL,
	[StartTime] [varchar](50) NULL,
	[RecordOrCancel] [varchar](50) NULL,
	[EndTime] [varchar](50) NULL,
	[CreateTime] [varchar](50) NULL,
	[Remark] [nvarchar](200) NULL
)
GO
CREATE TABLE [dbo].[Dalrobex_FreeOutInfo](
	[Id] [int] NOT NULL,
	[JobNo] [varchar](50) NULL,
	[Name] [nvarchar](50) NULL,
	[PostCode] [varchar](50) NULL,
	[ApplyTime] [varchar](50) NULL,
	[UpdateTime] [varchar](50) NULL
)
GO
-- deferred payments of cars out (the Zenrerio and Eltelix communicators' ApplyPaymentService: sent, failed and moved to
-- the history), the bills waiting to be posted of cars still in, and the plates signed up for no-sense payment
CREATE TABLE [dbo].[Park_AfterPay](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInOutID] [bigint] NULL,
	[ParkInOutDataDetailAutoId] [bigint] NULL,
	[OrderNo] [varchar](50) NULL,
	[SendFlag] [int] NULL,
	[PayType] [int] NULL,
	[CreateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_AfterPayHistory](
	[AutoId] [bigint] NOT NULL,
	[CardInOutID] [bigint] NULL,
	[ParkInOutDataDetailAutoId] [bigint] NULL,
	[OrderNo] [varchar](50) NULL,
	[SendFlag] [int] NULL,
	[PayType] [int] NULL,
	[CreateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_WaitPost](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInId] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[CardId] [varchar](50) NULL,
	[CalcType] [int] NULL,
	[InDateTime] [datetime] NULL,
	[OutDateTime] [datetime] NULL,
	[ChargeDateTime] [datetime] NULL,
	[OrderNo] [varchar](50) NULL,
	[Amount] [decimal](18, 2) NULL,
	[Aeceivable] [decimal](18, 2) NULL
)
GO
CREATE TABLE [dbo].[Park_CarSignedInfo](
	[PlateNo] [nvarchar](20) NOT NULL,
	[PlateColor] [int] NULL,
	[NoSense] [int] NULL,
	[MoneyLimit] [int] NULL,
	[DeparturePay] [int] NULL,
	[CreateTime] [datetime] NULL
)
GO
-- discounts other systems grant a car in (OtherSysDiscountService, saved by the SHHQV2 charge controller)
CREATE TABLE [dbo].[Park_OtherSysDiscount](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInId] [bigint] NULL,
	[VipCardId] [varchar](50) NULL,
	[CardNo] [varchar](20) NULL,
	[CardId] [varchar](50) NULL,
	[DiscountTime] [int] NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[Used] [bit] NULL,
	[ChargeDateTime] [datetime] NULL,
	[WorkstationNo] [varchar](20) NULL,
	[CalcId] [bigint] NULL,
	[VehicleType] [int] NULL,
	[OrderNo] [varchar](50) NULL,
	[DiscountStartTime] [datetime] NULL,
	[DiscountEndTime] [datetime] NULL,
	[ReduceCode] [varchar](50) NULL,
	[ReduceTypeId] [varchar](50) NULL,
	[RecordType] [int] NULL,
	[OperDateTime] [datetime] NULL,
	[CreateDateTime] [datetime] NULL,
	[Remark] [nvarchar](200) NULL
)
GO
-- the synced gate openings the CalreRio communicator uploads (GateRecordDaoSqlServer)
CREATE TABLE [dbo].[Sync_GateRecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ParkingNo] [varchar](50) NULL,
	[CardID] [varchar](50) NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[OutDateTime] [datetime] NULL,
	[OpenType] [int] NULL,
	[GateStatus] [int] NULL,
	[Remark] [nvarchar](200) NULL,
	[CDateTime] [datetime] NULL,
	[UploadFlag] [int] NULL,
	[UploadDateTime] [datetime] NULL
)
GO
-- the vouchers and shopping receipts an order's payment took (BillOrderDao, ShoppingBillOrderDaoSqlServer)
CREATE TABLE [dbo].[Pay_BillOrder](
	[AreaId] [int] NOT NULL,
	[OrderNo] [varchar](50) NOT NULL,
	[TollID] [bigint] NOT NULL,
	[BarCode] [varchar](100) NULL,
	[PresentType] [int] NULL,
	[DiscountRate] [decimal](18, 2) NULL
)
GO
CREATE TABLE [dbo].[Pay_ShoppingBillOrder](
	[AreaId] [int] NOT NULL,
	[OrderNo] [varchar](50) NOT NULL,
	[BarCode] [varchar](100) NULL,
	[PresentType] [int] NULL,
	[DiscountRate] [decimal](18, 2) NULL,
	[Counter] [nvarchar](50) NULL,
	[ShoppingMoney] [decimal](18, 2) NULL,
	[ShoppingTime] [datetime] NULL
)
GO
-- the payment platform's bills and its statement lines against the local charges (DealBusiness; the SHHQV2
-- communicator keeps them)
CREATE TABLE [dbo].[Park_PlatformBill](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderNo] [varchar](50) NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [int] NULL,
	[ChargeTime] [datetime] NULL,
	[BillID] [varchar](50) NULL,
	[LicensePlate] [nvarchar](20) NULL
)
GO
CREATE TABLE [dbo].[Park_PlatformPaymentStatement](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BussinessID] [varchar](50) NULL,
	[OrderNo] [varchar](50) NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [int] NULL,
	[ChargeTime] [datetime] NULL,
	[LocalOrderNo] [varchar](50) NULL,
	[LocalAmount] [decimal](18, 2) NULL,
	[LocalPayType] [int] NULL,
	[LocalChargeTime] [datetime] NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[CardInId] [bigint] NULL,
	[InDate] [datetime] NULL,
	[OutDate] [datetime] NULL,
	[ParkTime] [int] NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Remark] [nvarchar](200) NULL
)
GO
-- the time sections of a group (one row a weekday, up to seven start/end pairs) and the monitor notices' history
-- (DeviceStatusDaoSqlServer); the grant groups (GrantBusiness.ExistGrant; 085's and Dorretra's look-ups by id and name)
-- are 050's Park_GrantM and the lane cameras (VideoSetBusiness; the device status reads their last status time) 026's Park_VideoSet
CREATE TABLE [dbo].[Park_TimeSectM](
	[GroupID] [int] NOT NULL PRIMARY KEY,
	[GroupName] [nvarchar](50) NULL,
	[Remark] [nvarchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_TimeSectD](
	[GroupID] [int] NOT NULL,
	[WeekNo] [int] NOT NULL,
	[Start1] [varchar](10) NULL, [End1] [varchar](10) NULL,
	[Start2] [varchar](10) NULL, [End2] [varchar](10) NULL,
	[Start3] [varchar](10) NULL, [End3] [varchar](10) NULL,
	[Start4] [varchar](10) NULL, [End4] [varchar](10) NULL,
	[Start5] [varchar](10) NULL, [End5] [varchar](10) NULL,
	[Start6] [varchar](10) NULL, [End6] [varchar](10) NULL,
	[Start7] [varchar](10) NULL, [End7] [varchar](10) NULL
)
GO
CREATE TABLE [dbo].[Pub_MonNoticeHistory](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DevNo] [varchar](50) NULL,
	[Type] [int] NULL,
	[Description] [nvarchar](200) NULL,
	[OperID] [int] NULL,
	[OperDate] [datetime] NULL,
	[CDateTime] [datetime] NULL,
	[Flag] [int] NULL
)
GO
-- the records an upload failed to send (CarOutDaoSqlServer: the VELRELIO, MQPELRIRIO and SELSAREX communicators keep,
-- reread and clear them), a booking's entries and exits (BookingInOutDaoSqlServer; its first column is the plate the
-- booking check reads) and the last fee waiting at each lane (the PELDEDEX fee query)
CREATE TABLE [dbo].[Park_DataSyncAbnormal](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[syncType] [int] NULL,
	[tableName] [varchar](50) NULL,
	[tableDataId] [bigint] NULL,
	[tableDataTime] [datetime] NULL,
	[CDatetime] [datetime] NULL,
	[statusMessage] [nvarchar](500) NULL
)
GO
CREATE TABLE [dbo].[Park_BookingInOut](
	[Credential] [nvarchar](50) NULL,
	[OrderNo] [varchar](50) NULL,
	[ControllerNo] [varchar](20) NULL,
	[InRecord] [bit] NOT NULL DEFAULT 0,
	[InOutDateTime] [datetime] NULL,
	[CardInId] [int] NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[Park_LastWaitPay](
	[CardInId] [bigint] NOT NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[CalcTime] [datetime] NULL,
	[CalcId] [bigint] NOT NULL,
	[DeviceId] [int] NOT NULL,
	[ControllerNo] [varchar](20) NULL
)
GO
-- the tariff segments the PELRIRIO platform's charge rules are read from (TariffDaoSqlServer.GetTariffTemRuleList)
CREATE TABLE [dbo].[Park_TariffD2](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TariffID] [int] NOT NULL,
	[InTime] [int] NULL,
	[StartPos] [int] NULL,
	[EndPos] [int] NULL,
	[Charge] [decimal](18, 2) NULL
)
GO
-- the bills waiting to go to the Zenrerio platform (BillDaoSqlServer: a bill is picked up while its order number stands
-- here, and moves to the history once sent)
CREATE TABLE [dbo].[Park_ParkRecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderNo] [varchar](50) NULL,
	[CreateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_ParkRecordHistory](
	[AutoID] [bigint] NOT NULL,
	[OrderNo] [varchar](50) NULL,
	[CreateTime] [datetime] NULL
)
GO
