-- databases: PELVOTO, Park
-- PELVOTO parking management: the tables (with the columns the code reads and writes) that the
-- parameter store, the operator log-in and the fee service (calculate, commit) use.
-- Loaded by stubs/SqlServer (--schemas-under); plain T-SQL.
CREATE TABLE [dbo].[Sys_InfoSet](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](20) NOT NULL,
	[ItemName] [varchar](100) NOT NULL,
	[ItemValue] [varchar](100) NULL,
	[Comment] [nvarchar](100) NULL
)
GO
CREATE TABLE [dbo].[Park_CarType](
	[CarTariffID] [smallint] NOT NULL PRIMARY KEY,
	[CarTypeName] [varchar](20) NULL,
	[DefaultCharge] [bit] NULL,
	[CarTypeID] int IDENTITY(1,1) NOT NULL,
	[AuoIdentify] smallint NULL,
	[FreeMin] int NULL,
	[TimeLtd] bit NULL,
	[Height] decimal(18,2) NULL,
	[Weight] decimal(18,2) NULL,
	[Description] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[StoredLtd] bit NULL,
	[PlateColor] varchar(30) NULL,
	[NotInCenterCharge] bit NULL,
	[ETCCarType] smallint NULL,
	[BillingOnly] bit NULL,
	[StoredLtdRsetAmount] int NULL
)
GO
CREATE TABLE [dbo].[Park_Calendar](
	[AutoID] [int] IDENTITY(1,1) NOT NULL,
	[Year] [int] NOT NULL,
	[Month] [int] NOT NULL,
	[Day] [int] NOT NULL,
	[DayType] [int] NOT NULL
)
GO
CREATE TABLE [dbo].[Park_TariffM](
	[TariffID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaNo] [varchar](20) NULL,
	[CarType] [int] NULL,
	[ChargeMode] [int] NULL,
	[MaxCharge] [int] NULL,
	[LastGenTime] [datetime] NULL,
	[Generated] [bit] NULL,
	[ChargeUnit] smallint NULL,
	[TimeJumpMode] smallint NULL,
	[FreeParkingMinute] smallint NULL,
	[FreeLeaveMinute] smallint NULL,
	[Midnight] datetime NULL,
	[StayOver] smallint NULL,
	[WeekEnd] char(4) NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[IsOverDay] smallint NULL,
	[UploadStatus] smallint NULL,
	[NotUseMax24H] bit NULL
)
GO
CREATE TABLE [dbo].[Park_ChargePeriod](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TariffID] [int] NOT NULL,
	[PeriodName] [varchar](10) NULL,
	[StTime] [datetime] NULL,
	[EndTime] [datetime] NULL,
	[FreeMinutes] [smallint] NULL,
	[FstSectTime] [smallint] NULL,
	[FstSectCharge] [int] NULL,
	[SectTime] [int] NULL,
	[SectCharge] [int] NULL,
	[FixCharge] [int] NULL,
	[MaxCharge] [int] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[FixMin] [smallint] NULL,
	[CycTime] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_TariffD3](
	[TariffID] [int] NOT NULL,
	[CycleNo] [int] NOT NULL,
	[StTime] [datetime] NULL,
	[EndTime] [datetime] NULL,
	[T0015] [smallint] NULL,[T0030] [smallint] NULL,[T0045] [smallint] NULL,[T0100] [smallint] NULL,
	[T0115] [smallint] NULL,[T0130] [smallint] NULL,[T0145] [smallint] NULL,[T0200] [smallint] NULL,
	[T0215] [smallint] NULL,[T0230] [smallint] NULL,[T0245] [smallint] NULL,[T0300] [smallint] NULL,
	[T0315] [smallint] NULL,[T0330] [smallint] NULL,[T0345] [smallint] NULL,[T0400] [smallint] NULL,
	[T0415] [smallint] NULL,[T0430] [smallint] NULL,[T0445] [smallint] NULL,[T0500] [smallint] NULL,
	[T0515] [smallint] NULL,[T0530] [smallint] NULL,[T0545] [smallint] NULL,[T0600] [smallint] NULL,
	[T0615] [smallint] NULL,[T0630] [smallint] NULL,[T0645] [smallint] NULL,[T0700] [smallint] NULL,
	[T0715] [smallint] NULL,[T0730] [smallint] NULL,[T0745] [smallint] NULL,[T0800] [smallint] NULL,
	[T0815] [smallint] NULL,[T0830] [smallint] NULL,[T0845] [smallint] NULL,[T0900] [smallint] NULL,
	[T0915] [smallint] NULL,[T0930] [smallint] NULL,[T0945] [smallint] NULL,[T1000] [smallint] NULL,
	[T1015] [smallint] NULL,[T1030] [smallint] NULL,[T1045] [smallint] NULL,[T1100] [smallint] NULL,
	[T1115] [smallint] NULL,[T1130] [smallint] NULL,[T1145] [smallint] NULL,[T1200] [smallint] NULL,
	[T1215] [smallint] NULL,[T1230] [smallint] NULL,[T1245] [smallint] NULL,[T1300] [smallint] NULL,
	[T1315] [smallint] NULL,[T1330] [smallint] NULL,[T1345] [smallint] NULL,[T1400] [smallint] NULL,
	[T1415] [smallint] NULL,[T1430] [smallint] NULL,[T1445] [smallint] NULL,[T1500] [smallint] NULL,
	[T1515] [smallint] NULL,[T1530] [smallint] NULL,[T1545] [smallint] NULL,[T1600] [smallint] NULL,
	[T1615] [smallint] NULL,[T1630] [smallint] NULL,[T1645] [smallint] NULL,[T1700] [smallint] NULL,
	[T1715] [smallint] NULL,[T1730] [smallint] NULL,[T1745] [smallint] NULL,[T1800] [smallint] NULL,
	[T1815] [smallint] NULL,[T1830] [smallint] NULL,[T1845] [smallint] NULL,[T1900] [smallint] NULL,
	[T1915] [smallint] NULL,[T1930] [smallint] NULL,[T1945] [smallint] NULL,[T2000] [smallint] NULL,
	[T2015] [smallint] NULL,[T2030] [smallint] NULL,[T2045] [smallint] NULL,[T2100] [smallint] NULL,
	[T2115] [smallint] NULL,[T2130] [smallint] NULL,[T2145] [smallint] NULL,[T2200] [smallint] NULL,
	[T2215] [smallint] NULL,[T2230] [smallint] NULL,[T2245] [smallint] NULL,[T2300] [smallint] NULL,
	[T2315] [smallint] NULL,[T2330] [smallint] NULL,[T2345] [smallint] NULL,[T2400] [smallint] NULL
)
GO
CREATE TABLE [dbo].[Park_AreaParams](
	[AreaID] [smallint] NOT NULL PRIMARY KEY,
	[AreaNo] [varchar](20) NOT NULL,
	[PAreaNO] [varchar](20) NULL,
	[TariffID] [smallint] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[AreaTime] [smallint] NULL,
	[IsBasement] [bit] NULL,
	[ChargeSeparate] [bit] NULL,
	[ReviseNumber] [int] NULL,
	[FreeAllCharge] [bit] NULL,
	[FreeArea] [bit] NULL,
	[CustomerCode] [varchar](50) NULL,
	[Park_InData] [varchar](50) NULL,
	[Park_InOutData] [varchar](50) NULL,
	[FreeMinutes] [smallint] NULL,
	[SiteID] [smallint] NULL,
	[AreaType] [smallint] NULL,
	[Total] [int] NULL,
	[Used] [int] NULL,
	[Available] [int] NULL,
	[Reserve] [int] NULL,
	[PaymentType] [smallint] NULL,
	[UseParklotSys] [bit] NULL,
	[NoStatistics] [bit] NULL,
	[CanBookBerth] [bit] NULL,
	[CanBookBerthCount] [int] NOT NULL DEFAULT (0),
	[SetMonthlyCardBerth] [bit] NULL,
	[MonthlyCardBerthCount] [int] NOT NULL DEFAULT (0)
)
GO
-- area CRUD procedures called by the DAL (PELVOTO.DAL.Park_AreaParams); the ref/out int is the rows affected
CREATE PROCEDURE [dbo].[Park_AreaParams_ADD]
	@PAreaNO varchar(20),
	@TariffID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@AreaID smallint,
	@AreaTime smallint,
	@IsBasement bit,
	@ChargeSeparate bit,
	@AreaNo varchar(20),
	@ReviseNumber int,
	@FreeAllCharge bit,
	@FreeArea bit,
	@CustomerCode varchar(50),
	@Park_InData varchar(50),
	@Park_InOutData varchar(50),
	@FreeMinutes smallint,
	@SiteID smallint,
	@AreaType smallint,
	@Total int,
	@Used int,
	@Available int,
	@Reserve int,
	@PaymentType smallint,
	@UseParklotSys bit,
	@NoStatistics bit,
	@CanBookBerth bit,
	@CanBookBerthCount int,
	@SetMonthlyCardBerth bit,
	@MonthlyCardBerthCount int
AS
	INSERT INTO [Park_AreaParams]([PAreaNO],[TariffID],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[AreaID],[AreaTime],[IsBasement],[ChargeSeparate],[AreaNo],[ReviseNumber],[FreeAllCharge],[FreeArea],[CustomerCode],[Park_InData],[Park_InOutData],[FreeMinutes],[SiteID],[AreaType],[Total],[Used],[Available],[Reserve],[PaymentType],[UseParklotSys],[NoStatistics],[CanBookBerth],[CanBookBerthCount],[SetMonthlyCardBerth],[MonthlyCardBerthCount]) VALUES (@PAreaNO,@TariffID,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@AreaID,@AreaTime,@IsBasement,@ChargeSeparate,@AreaNo,@ReviseNumber,@FreeAllCharge,@FreeArea,@CustomerCode,@Park_InData,@Park_InOutData,@FreeMinutes,@SiteID,@AreaType,@Total,@Used,@Available,@Reserve,@PaymentType,@UseParklotSys,@NoStatistics,@CanBookBerth,@CanBookBerthCount,@SetMonthlyCardBerth,@MonthlyCardBerthCount)
GO
CREATE PROCEDURE [dbo].[Park_AreaParams_Update]
	@PAreaNO varchar(20),
	@TariffID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@AreaID smallint,
	@AreaTime smallint,
	@IsBasement bit,
	@ChargeSeparate bit,
	@AreaNo varchar(20),
	@ReviseNumber int,
	@FreeAllCharge bit,
	@FreeArea bit,
	@CustomerCode varchar(50),
	@Park_InData varchar(50),
	@Park_InOutData varchar(50),
	@FreeMinutes smallint,
	@SiteID smallint,
	@AreaType smallint,
	@Total int,
	@Used int,
	@Available int,
	@Reserve int,
	@PaymentType smallint,
	@UseParklotSys bit,
	@NoStatistics bit,
	@CanBookBerth bit,
	@CanBookBerthCount int,
	@SetMonthlyCardBerth bit,
	@MonthlyCardBerthCount int
AS
	UPDATE [Park_AreaParams] SET [PAreaNO] = @PAreaNO,[TariffID] = @TariffID,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[AreaTime] = @AreaTime,[IsBasement] = @IsBasement,[ChargeSeparate] = @ChargeSeparate,[AreaNo] = @AreaNo,[ReviseNumber] = @ReviseNumber,[FreeAllCharge] = @FreeAllCharge,[FreeArea] = @FreeArea,[CustomerCode] = @CustomerCode,[Park_InData] = @Park_InData,[Park_InOutData] = @Park_InOutData,[FreeMinutes] = @FreeMinutes,[SiteID] = @SiteID,[AreaType] = @AreaType,[Total] = @Total,[Used] = @Used,[Available] = @Available,[Reserve] = @Reserve,[PaymentType] = @PaymentType,[UseParklotSys] = @UseParklotSys,[NoStatistics] = @NoStatistics,[CanBookBerth] = @CanBookBerth,[CanBookBerthCount] = @CanBookBerthCount,[SetMonthlyCardBerth] = @SetMonthlyCardBerth,[MonthlyCardBerthCount] = @MonthlyCardBerthCount WHERE [AreaID] = @AreaID
GO
CREATE PROCEDURE [dbo].[Park_AreaParams_Delete]
	@AreaID smallint
AS
	DELETE FROM [Park_AreaParams] WHERE [AreaID] = @AreaID
GO
CREATE PROCEDURE [dbo].[Park_AreaParams_GetModel]
	@AreaID smallint
AS
	SELECT * FROM [Park_AreaParams] WHERE [AreaID] = @AreaID
GO
CREATE PROCEDURE [dbo].[Park_AreaParams_GetList]
AS
	SELECT * FROM [Park_AreaParams] ORDER BY [AreaID]
GO
-- the cards as PELVOTO.DAL.Pub_CardInfo reads and writes them (the columns of 015's Pub_CardInfo, which the Park database holds)
CREATE TABLE [dbo].[Pub_CardInfo](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NOT NULL,
	[CardID] [varchar](32) NULL,
	[NumNo] [varchar](20) NULL,
	[UserNo] [varchar](10) NULL,
	[CardMaterial] [smallint] NULL,
	[CardType] [smallint] NULL,
	[CardStatus] [smallint] NULL,
	[CntBalance] [decimal](9, 2) NULL,
	[IssueDateTime] [datetime] NULL,
	[StartDateTime] [datetime] NULL,
	[ExpiryDateTime] [datetime] NULL,
	[ChangeDateTime] [datetime] NULL,
	[WebDel] [bit] NULL,
	[WebUpdate] [bit] NULL,
	[IssueOperID] [smallint] NULL,
	[Remark] [varchar](50) NULL,
	[RelateCardID] [varchar](20) NULL,
	[RelateCardNo] [varchar](20) NULL,
	[ElevatorCardNo] [varchar](20) NULL,
	[HasSend] [bit] NULL,
	[RelateNumNo] [varchar](20) NULL,
	[CardStatusStr] [nvarchar](20) NULL,
	[Issuer] [nvarchar](20) NULL,
	[CardMaterialStr] [nvarchar](20) NULL,
	[ClearReason] [varchar](100) NULL,
	[SourceUserNo] [varchar](10) NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_CardInfo](
	[AutoID] [int] IDENTITY(1,1) NOT NULL,
	[CardNo] [varchar](20) NOT NULL PRIMARY KEY,
	[ParkCardTypeID] [int] NULL,
	[CardGroupType] [int] NULL,
	[ParkingArea] [varchar](200) NULL,
	[ExpiryDate] [datetime] NULL,
	[TimeLtdCarTypeID] [int] NULL,
	[StoredLtdCarTypeID] [int] NULL,
	[CurExpiry] [datetime] NULL,
	[MonthTariff] [int] NULL,
	[UserGroupID] [int] NULL,
	[Reserved] [bit] NULL,
	[CardGrade] smallint NULL,
	[AreaTimeRatio] decimal(18,2) NULL,
	[TimeGroupID] tinyint NULL,
	[GrantID] int NULL,
	[IfOwe] bit NULL,
	[Photo] varchar(100) NULL,
	[ColorID] int NULL,
	[ModelID] int NULL,
	[BrandID] int NULL,
	[AreaTime] int NULL,
	[HasPsw] bit NULL,
	[Psw] varchar(6) NULL,
	[SuspendDateTime] datetime NULL,
	[AllGrant] bit NULL,
	[HasBasement] bit NULL,
	[BasementExpiry] datetime NULL,
	[RelateCardNo] varchar(20) NULL,
	[SumFree] int NULL,
	[CurFree] int NULL,
	[ClearDateTime] datetime NULL,
	[ParkCardStatusID] smallint NULL,
	[CardGroupName] varchar(20) NULL,
	[IsMasterCard] bit NULL,
	[AlleyWays] varchar(256) NULL,
	[DiscountSetAutoID] smallint NULL,
	[UseReserved] bit NULL,
	[ParkLotName] varchar(20) NULL,
	[StoredCardMaxDeductionAmount] decimal(18,2) NULL,
	[GrantIdCombination] varchar(100) NULL
)
GO
CREATE TABLE [dbo].[Park_RechargeBalance](
	[CardNo] [varchar](20) NOT NULL PRIMARY KEY,
	[Balance] [decimal](18, 2) NULL,
	[BalanceDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_InPark](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NOT NULL,
	[ParentID] [varchar](50) NULL,
	[InDateTime] [datetime] NULL,
	[AreaID] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_InOutDataDetail](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ParentID] [varchar](50) NULL,
	[CardNo] [varchar](20) NOT NULL,
	[CardID] [varchar](30) NULL,
	[CardMaterial] [int] NULL,
	[CarType] [int] NULL,
	[AreaID] [int] NULL,
	[InDateTime] [datetime] NULL,
	[OutDateTime] [datetime] NULL,
	[InLicensePlate] [varchar](20) NULL,
	[IsFree] [bit] NULL,
	[ParkTime] [int] NULL,
	[StDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[ChargeTime] [int] NULL,
	[PresentTime] [int] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[DiscountParkTime] [int] NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[PayType] [smallint] NULL,
	[Source] [varchar](50) NULL,
	[SourceType] [int] NULL,
	[ChargeSeqNo] int NULL,
	[InControlAddr] int NULL,
	[Photo_In] varchar(260) NULL,
	[InCanvas_In] varchar(260) NULL,
	[Watch_In] int NULL,
	[InRemark] nvarchar(200) NULL,
	[OutControlAddr] int NULL,
	[Photo_Out] varchar(260) NULL,
	[InCanvas_Out] varchar(260) NULL,
	[OutLicensePlate] nvarchar(20) NULL,
	[Watch_Out] int NULL,
	[OutRemark] nvarchar(200) NULL,
	[OutRemarkID] int NULL,
	[Photo_Certificate] varchar(260) NULL,
	[RecordType] int NULL,
	[CurrencyID] int NULL,
	[PsamCardNo] varchar(50) NULL,
	[PayCardNo] varchar(50) NULL,
	[IsCenterCharge] bit NULL,
	[IsOwner] bit NULL,
	[InOutFlag] int NULL,
	[PAutoID] bigint NULL,
	[InPLCType] int NULL,
	[InOutPLCType] int NULL,
	[TollID] int NULL,
	[InControllerNo] varchar(20) NULL,
	[OutControllerNo] varchar(20) NULL,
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
	[HasSend] int NULL,
	[CardInOutID] bigint NULL,
	[Park_InDataDetailID] bigint NULL,
	[BillSN] varchar(50) NULL,
	[ScoreDiscount] decimal(18,2) NULL,
	[ShoppingBillDiscount] decimal(18,2) NULL,
	[OtherDiscount] decimal(18,2) NULL,
	[SendFlag] int NULL,
	[RecordFlag] varchar(10) NULL
)
GO
CREATE TABLE [dbo].[Park_RepeatCharge](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInId] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[ParentID] [varchar](50) NULL,
	[AreaID] [int] NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[ParkTime] [int] NULL,
	[ChargeInDateTime] [datetime] NULL,
	[ChargeOutDateTime] [datetime] NULL,
	[ChargeTime] [int] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[DiscountParkTime] [int] NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[PayType] [smallint] NULL,
	[Source] [varchar](50) NULL,
	[SourceType] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_InOutBlackList](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PlateNo] [varchar](100) NOT NULL,
	[BlackType] [int] NULL,
	[StartDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[BlackHintID] [int] NULL,
	[Remark] [varchar](200) NULL,
	[IsDelete] [bit] NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[DelOperID] [int] NULL,
	[DelDateTime] [datetime] NULL,
	[UploadStatus] [int] NULL,
	[BlackListName] nvarchar(50) NULL,
	[BlackListPhone] varchar(30) NULL
)
GO
CREATE TABLE [dbo].[Park_InOutBlackListHistory](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PlateNo] [varchar](100) NOT NULL,
	[BlackType] [int] NULL,
	[StartDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[BlackHintID] [int] NULL,
	[Remark] [varchar](200) NULL,
	[IsDelete] [bit] NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[DelOperID] [int] NULL,
	[DelDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_DiscountSet](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BusinessID] [int] NULL,
	[DiscountID] [int] NULL,
	[DiscountName] [varchar](50) NULL,
	[PresentType] [int] NULL,
	[MaxValue] [decimal](18, 2) NULL,
	[DiscountRate] [decimal](18, 2) NULL,
	[Remark] [varchar](200) NULL,
	-- the columns the park's discount-type service (005 DiscountSetDaoSqlServer) reads beside those
	[DefaultType] [bit] NULL,
	[Licensed] [bit] NULL,
	[LicenseCardNo] [varchar](50) NULL,
	[IssueCoupon] [bit] NULL,
	[CouponName] [varchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[DeviceID] smallint NULL
)
GO
CREATE TABLE [dbo].[Coupon](
	[ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CouponNumber] [varchar](50) NOT NULL,
	[CouponType] [int] NULL,
	[Used] [bit] NULL,
	[UsedTime] [datetime] NULL,
	[BusinessId] [int] NULL,
	[ExpiryDate] [datetime] NULL,
	[MemoStr] [varchar](200) NULL,
	[ImportDate] [datetime] NULL,
	[EveryDayMaxNo] [int] NULL,
	[MaxNo] [int] NULL,
	[PrintTime] [datetime] NULL,
	[HeadText] [varchar](200) NULL,
	[FooterText] [varchar](200) NULL,
	[PrintPCName] [varchar](50) NULL,
	[MainId] [int] NULL,
	[OperId] [int] NULL,
	[PicType] [int] NOT NULL DEFAULT (0),
	[Status] [int] NULL
)
GO
-- the plates given a merchant's discount (045's discount export, Park_DiscountSet.GetExportData)
CREATE TABLE [dbo].[Park_YC_Discount](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LicensePlate] [varchar](50) NULL,
	[StartTime] [datetime] NULL,
	[EndTime] [datetime] NULL,
	[BusinessID] [int] NULL,
	[DiscountID] [int] NULL,
	[Name] [nvarchar](50) NULL,
	[Mobile] [varchar](50) NULL,
	[Comment] [nvarchar](200) NULL,
	[OnlyOne] [bit] NULL,
	[Status] [int] NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[MOperID] [int] NULL,
	[MDateTime] [datetime] NULL
)
GO
-- the visitors' booked cars as the visitor export reads them (Park_DiscountSet.GetVisitoCarRegisterExportData);
-- the tables behind that view stand in no script, so here a table of the columns read
CREATE TABLE [dbo].[V_CMPARY_GUESTS](
	[PlateNo] [varchar](50) NULL,
	[VisitorName] [nvarchar](50) NULL,
	[VisitorTel] [varchar](50) NULL,
	[StartTime] [datetime] NULL,
	[EndTime] [datetime] NULL,
	[InControllerNoGroupName] [nvarchar](200) NULL,
	[CertificateType] [nvarchar](50) NULL,
	[CertificateNo] [varchar](50) NULL,
	[Status] [int] NULL,
	[Comment] [nvarchar](200) NULL,
	[IsLockCar] [bit] NULL,
	[VisitReason] [nvarchar](200) NULL
)
GO
-- the attachments of the card orders (045's audit upload and download pages, PELVOTO.DAL.Pub_AudioFile)
CREATE TABLE [dbo].[Pub_AudioFile](
	[AudoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](30) NULL,
	[FileName] [nvarchar](50) NULL,
	[FileInfo] [image] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_AudioFile_ADD]
	@AudoId int output,
	@AudioNo varchar(30),
	@FileName nvarchar(50),
	@FileInfo image
AS
	INSERT INTO [Pub_AudioFile]([AudioNo],[FileName],[FileInfo]) VALUES (@AudioNo,@FileName,@FileInfo)
	SET @AudoId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_AudioFile_Update]
	@AudoId int,
	@AudioNo varchar(30),
	@FileName nvarchar(50),
	@FileInfo image
AS
	UPDATE [Pub_AudioFile] SET [AudioNo] = @AudioNo,[FileName] = @FileName,[FileInfo] = @FileInfo WHERE [AudoId] = @AudoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioFile_GetModel]
	@AudoId int
AS
	SELECT * FROM [Pub_AudioFile] WHERE [AudoId] = @AudoId
GO
CREATE PROCEDURE [dbo].[Pub_AudioFile_GetList]
AS
	SELECT * FROM [Pub_AudioFile] ORDER BY [AudoId]
GO
-- tariff masters and charge periods as the DAL reads and writes them (PELVOTO.DAL.Park_TariffM / Park_ChargePeriod)
CREATE PROCEDURE [dbo].[Park_TariffM_GetModel]
	@TariffID smallint
AS
	SELECT * FROM [Park_TariffM] WHERE [TariffID] = @TariffID
GO
CREATE PROCEDURE [dbo].[Park_TariffM_GetList]
AS
	SELECT * FROM [Park_TariffM] ORDER BY [TariffID]
GO
CREATE PROCEDURE [dbo].[Park_ChargePeriod_ADD]
	@AutoID int output,
	@TariffID smallint,
	@PeriodName varchar(10),
	@StTime datetime,
	@EndTime datetime,
	@FreeMinutes smallint,
	@FstSectTime smallint,
	@FstSectCharge int,
	@SectTime smallint,
	@SectCharge int,
	@FixCharge int,
	@MaxCharge int,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@FixMin smallint
AS
	INSERT INTO [Park_ChargePeriod]([TariffID],[PeriodName],[StTime],[EndTime],[FreeMinutes],[FstSectTime],[FstSectCharge],[SectTime],[SectCharge],[FixCharge],[MaxCharge],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[FixMin]) VALUES (@TariffID,@PeriodName,@StTime,@EndTime,@FreeMinutes,@FstSectTime,@FstSectCharge,@SectTime,@SectCharge,@FixCharge,@MaxCharge,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@FixMin)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_ChargePeriod_Update]
	@AutoID smallint,
	@TariffID smallint,
	@PeriodName varchar(10),
	@StTime datetime,
	@EndTime datetime,
	@FreeMinutes smallint,
	@FstSectTime smallint,
	@FstSectCharge int,
	@SectTime smallint,
	@SectCharge int,
	@FixCharge int,
	@MaxCharge int,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@FixMin smallint
AS
	UPDATE [Park_ChargePeriod] SET [TariffID] = @TariffID,[PeriodName] = @PeriodName,[StTime] = @StTime,[EndTime] = @EndTime,[FreeMinutes] = @FreeMinutes,[FstSectTime] = @FstSectTime,[FstSectCharge] = @FstSectCharge,[SectTime] = @SectTime,[SectCharge] = @SectCharge,[FixCharge] = @FixCharge,[MaxCharge] = @MaxCharge,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[FixMin] = @FixMin WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_ChargePeriod_Delete]
	@AutoID smallint
AS
	DELETE FROM [Park_ChargePeriod] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_ChargePeriod_GetModel]
	@AutoID smallint
AS
	SELECT * FROM [Park_ChargePeriod] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_ChargePeriod_GetList]
AS
	SELECT * FROM [Park_ChargePeriod] ORDER BY [AutoID]
GO
-- month-card charges (031 MCharger: charge writes a row, undo moves the newest row to the abnormal table)
CREATE TABLE [dbo].[Park_MonthlyCharge](
	[MonthlyChargeID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NOT NULL,
	[ChargeType] [int] NULL,
	[PayDateTime] [datetime] NULL,
	[PayMonth] [int] NULL,
	[PayDay] [int] NULL,
	[PreExpiry] [datetime] NULL,
	[CurExpiry] [datetime] NULL,
	[Preferential] [smallint] NULL,
	[Receivable] [decimal](18, 2) NULL,
	[Paicl] [decimal](18, 2) NULL,
	[CurrencyID] [int] NULL,
	[BankID] [int] NULL,
	[PaymentType] [int] NULL,
	[Account] [varchar](50) NULL,
	[Payer] [varchar](50) NULL,
	[Charger] [int] NULL,
	[Remark] [varchar](200) NULL,
	[GiftMonth] [int] NULL,
	[CurBasementExpiry] [int] NULL,
	[PrvBasementExpiry] [int] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[Invoice] [varchar](50) NULL,
	[HasSend] [bit] NULL,
	[Berth] [varchar](50) NULL,
	[Source] [int] NULL,
	[PayType] [int] NULL,
	[BillSN] [varchar](50) NULL,
	[UploadStatus] [int] NULL,
	[PayTypeName] [varchar](50) NULL,
	[PayTypeId] int NULL,
	[ChargeSiteID] int NULL,
	[CardSiteID] int NULL,
	[ParkCardTypeID] int NULL,
	[LicensePlateNo] nvarchar(20) NULL,
	[EffectiveTimes] int NULL,
	[PayerID] int NULL,
	[OperName] nvarchar(30) NULL,
	[PayerPerNo] varchar(30) NULL,
	[PayerDeptID] int NULL,
	[PayerDeptName] nvarchar(50) NULL,
	[WorkStationName] nvarchar(50) NULL,
	[IsBack] bit NULL
)
GO
CREATE TABLE [dbo].[Park_MonthlyChargeAbnormal](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MonthlyChargeID] [int] NULL,
	[CardNo] [varchar](20) NULL,
	[ChargeType] [int] NULL,
	[PayDateTime] [datetime] NULL,
	[PayMonth] [int] NULL,
	[CurExpiry] [datetime] NULL,
	[Preferential] [smallint] NULL,
	[Receivable] [decimal](18, 2) NULL,
	[Paicl] [decimal](18, 2) NULL,
	[PreExpiry] [datetime] NULL,
	[CurrencyID] [int] NULL,
	[BankID] [int] NULL,
	[PaymentType] [int] NULL,
	[Account] [varchar](50) NULL,
	[Payer] [varchar](50) NULL,
	[Charger] [int] NULL,
	[GiftMonth] [int] NULL,
	[CurBasementExpiry] [int] NULL,
	[PrvBasementExpiry] [int] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[Invoice] [varchar](50) NULL,
	[HasSend] [bit] NULL,
	[PayDay] [int] NULL,
	[Berth] [varchar](50) NULL,
	[Source] [int] NULL,
	[PayType] [int] NULL,
	[Remark] [varchar](200) NULL,
	[AbnormalType] [int] NULL,
	[AbnormalOccurTime] [datetime] NULL,
	[AbnormalOpUserID] [int] NULL
)
GO
-- stored-card recharges (031 SCharger): the columns the charge writes and the ones undo reads
CREATE TABLE [dbo].[Park_Recharge](
	[ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NOT NULL,
	[ChargeTime] [datetime] NULL,
	[PayAmount] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[DepositMoney] [decimal](18, 2) NULL,
	[PreBalance] [decimal](18, 2) NULL,
	[PostBalance] [decimal](18, 2) NULL,
	[OperId] [int] NULL,
	[WorkStationId] [varchar](20) NULL,
	[Memo] [varchar](200) NULL,
	[BuildDateTime] [datetime] NULL,
	[BuildMoney] [decimal](18, 2) NULL,
	[PresentMoney] [decimal](18, 2) NULL,
	[ActualMoney] [decimal](18, 2) NULL,
	[BeforeMoney] [decimal](18, 2) NULL,
	[AfterMoney] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[RechargeMemo] [varchar](200) NULL,
	[BuildType] [int] NULL,
	[Source] [int] NULL,
	[PaymentType] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_RechargeAbnormal](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ID] [int] NULL,
	[CardNo] [varchar](20) NULL,
	[BuildDateTime] [datetime] NULL,
	[BuildMoney] [decimal](18, 2) NULL,
	[PresentMoney] [decimal](18, 2) NULL,
	[ActualMoney] [decimal](18, 2) NULL,
	[BeforeMoney] [decimal](18, 2) NULL,
	[AfterMoney] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[RechargeMemo] [varchar](200) NULL,
	[BuildType] [int] NULL,
	[Source] [int] NULL,
	[PaymentType] [int] NULL,
	[AbnormalType] [int] NULL,
	[AbnormalOccurTime] [datetime] NULL,
	[AbnormalOpUserID] [int] NULL
)
GO
-- the entries of the cars in (the park's Park_InData), each lane pass one row
CREATE TABLE [dbo].[Park_InDataDetail](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInID] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InControlAddr] [int] NULL,
	[Photo_In] [varchar](260) NULL,
	[InCanvas_In] [varchar](260) NULL,
	[InLicensePlate] [nvarchar](20) NULL,
	[InRemark] [nvarchar](200) NULL,
	[InControllerNo] [varchar](20) NULL,
	[InControllerName] [nvarchar](50) NULL,
	[AreaID] [int] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [smallint] NULL,
	[ChargeSeqNo] int NULL,
	[IsFree] bit NULL,
	[RecordType] int NULL
)
GO
-- the shifts (Park_ExchangeSet DAL, the shift report's lists)
CREATE TABLE [dbo].[Park_ExchangeSet](
	[ExchangeID] [varchar](20) NOT NULL PRIMARY KEY,
	[ExchangeName] [varchar](100) NULL,
	[FromTime] [datetime] NULL,
	[ToTime] [datetime] NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_Site](
	[SiteID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PSiteID] [smallint] NULL,
	[SiteTypeID] [smallint] NULL,
	[SiteName] [varchar](20) NULL,
	[Address] [varchar](50) NULL,
	[Background] [image] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the self-service pay stations: the columns of the DAL and the state and version the self-service list shows
CREATE TABLE [dbo].[Park_SelfServiceWorkStation](
	[ATMID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WorkStationNo] [varchar](20) NOT NULL,
	[DeviceID] [smallint] NULL,
	[SiteID] [smallint] NULL,
	[IP] [varchar](16) NULL,
	[Addr] [smallint] NULL,
	[Header] [varchar](20) NULL,
	[Footer] [varchar](20) NULL,
	[Cash_In_100] [smallint] NULL, [Cash_In_50] [smallint] NULL, [Cash_In_20] [smallint] NULL, [Cash_In_10] [smallint] NULL,
	[Cash_In_5] [smallint] NULL, [Cash_In_2] [smallint] NULL, [Cash_In_1] [smallint] NULL, [Cash_In_05] [smallint] NULL,
	[Coin_In_1] [smallint] NULL, [Coin_In_05] [smallint] NULL,
	[Cash_Out_100] [smallint] NULL, [Cash_Out_50] [smallint] NULL, [Cash_Out_20] [smallint] NULL, [Cash_Out_10] [smallint] NULL,
	[Cash_Out_5] [smallint] NULL, [Cash_Out_2] [smallint] NULL, [Cash_Out_1] [smallint] NULL, [Cash_Out_05] [smallint] NULL,
	[Coin_Out_1] [smallint] NULL, [Coin_Out_05] [smallint] NULL,
	[Cash_In_U] [smallint] NULL, [Coin_Out_U_1] [smallint] NULL, [Coin_Out_U_05] [smallint] NULL,
	[Cash_Out_L_20] [smallint] NULL, [Cash_Out_L_10] [smallint] NULL, [Cash_Out_L_5] [smallint] NULL,
	[Coin_Out_L_1] [smallint] NULL, [Coin_Out_L_05] [smallint] NULL,
	[WorkName] [varchar](50) NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[TollOperID] [smallint] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[CurrentState] [smallint] NULL,
	[VerNumber] [varchar](50) NULL,
	[VerPrevious] [varchar](50) NULL,
	[UpgradeTime] [datetime] NULL
)
GO
-- the stored-value cards' charge report (050's Park_StoredCardChargeInfo and Park_StoredCardChargeInfoMain, 045's
-- Report/Customization/Charge print pages): each charge drawn from a card, and each card's credit a month (YearMonth yyyyMM)
CREATE TABLE [dbo].[Park_StoredCardChargeInfo](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[YearMonth] [varchar](6) NULL,
	[LicenseNo] [varchar](20) NULL,
	[CardNo] [varchar](20) NULL,
	[CardInId] [bigint] NULL,
	[Amount] [decimal](18, 2) NULL,
	[Credit] [decimal](18, 2) NULL,
	[BeforeCredit] [decimal](18, 2) NULL,
	[PayAmount] [decimal](18, 2) NULL,
	[AfterCredit] [decimal](18, 2) NULL,
	[InDateTime] [datetime] NULL,
	[ChargeDateTime] [datetime] NULL,
	[Remarks] [nvarchar](200) NULL
)
GO
CREATE VIEW [dbo].[VW_Park_StoredCardChargeInfo] AS
	SELECT * FROM Park_StoredCardChargeInfo
GO
CREATE TABLE [dbo].[Park_StoredCardChargeInfoMain](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[YearMonth] [varchar](6) NULL,
	[LicensePlate] [varchar](20) NULL,
	[CardNo] [varchar](20) NULL,
	[Credit] [decimal](18, 2) NULL,
	[RemainingCredit] [decimal](18, 2) NULL,
	[UpdateDateTime] [datetime] NULL,
	[Remarks] [nvarchar](200) NULL
)
GO
-- the day reports (VW_Park_InOutDataList's day lists, 045's Report/Day print pages) over the charge rows of
-- Park_InOutDataDetail, by the day of ChargeDateTime. The WeChat (PayType 7), Alipay (5) and third-party (10) takings
-- are shown apart from the rest, and TTotal is all of them; Cash is what was paid in cash (PayType 2), DZPay the rest.
-- The figures the table holds no column for (score and shopping-bill discounts, self-service overcharge, the day and
-- night parts of a charge) come back 0.
CREATE PROCEDURE [dbo].[VW_Park_Day_Query1]
	@Begin datetime,
	@End datetime
AS
	SELECT CONVERT(varchar(10), ChargeDateTime, 120) AS ChargeDate
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Aeceivable, 0) END) AS Aeceivable
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Discount, 0) END) AS Discount
		,0 AS ScoreDiscount
		,0 AS ShoppingBillDiscount
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Charge, 0) END) AS Charge
		,SUM(CASE WHEN IsFree = 1 THEN ISNULL(Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Amount, 0) END) AS Amount
		,SUM(ISNULL(Amount, 0)) AS TTotal
		,SUM(CASE WHEN PayType = 7 THEN ISNULL(Aeceivable, 0) ELSE 0 END) AS WechatAeceivable
		,SUM(CASE WHEN PayType = 7 THEN ISNULL(Discount, 0) ELSE 0 END) AS WechatDiscount
		,0 AS WechatScoreDiscount
		,0 AS WechatShoppingBillDiscount
		,SUM(CASE WHEN PayType = 7 THEN ISNULL(Amount, 0) ELSE 0 END) AS WechatAmount
		,SUM(CASE WHEN PayType = 5 THEN ISNULL(Aeceivable, 0) ELSE 0 END) AS AlipayAeceivable
		,SUM(CASE WHEN PayType = 5 THEN ISNULL(Discount, 0) ELSE 0 END) AS AlipayDiscount
		,0 AS AlipayScoreDiscount
		,0 AS AlipayShoppingBillDiscount
		,SUM(CASE WHEN PayType = 5 THEN ISNULL(Amount, 0) ELSE 0 END) AS AlipayAmount
		,SUM(CASE WHEN PayType = 10 THEN ISNULL(Aeceivable, 0) ELSE 0 END) AS ThirdAeceivable
		,SUM(CASE WHEN PayType = 10 THEN ISNULL(Discount, 0) ELSE 0 END) AS ThirdDiscount
		,0 AS ThirdScoreDiscount
		,0 AS ThirdShoppingBillDiscount
		,SUM(CASE WHEN PayType = 10 THEN ISNULL(Amount, 0) ELSE 0 END) AS ThirdAmount
	FROM Park_InOutDataDetail
	WHERE ChargeDateTime BETWEEN @Begin AND @End
	GROUP BY CONVERT(varchar(10), ChargeDateTime, 120)
	ORDER BY ChargeDate
GO
CREATE PROCEDURE [dbo].[VW_Park_Day_WorkStationNo]
	@Begin datetime,
	@End datetime
AS
	SELECT CONVERT(varchar(10), ChargeDateTime, 120) AS ChargeDate, ChargeWorkStationNo AS WorkstationNo
		,SUM(ISNULL(Aeceivable, 0)) AS Aeceivable, SUM(ISNULL(Discount, 0)) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,SUM(ISNULL(Charge, 0)) AS Charge, SUM(CASE WHEN IsFree = 1 THEN ISNULL(Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(ISNULL(Amount, 0)) AS Amount, 0 AS SelfOvercharged, 0 AS DayCharge, 0 AS NightCharge
	FROM Park_InOutDataDetail
	WHERE ChargeDateTime BETWEEN @Begin AND @End
	GROUP BY CONVERT(varchar(10), ChargeDateTime, 120), ChargeWorkStationNo
	ORDER BY ChargeDate, WorkstationNo
GO
-- the charger of a row is the operator (Pub_Operator, 079) whose OperID it holds
CREATE PROCEDURE [dbo].[VW_Park_Day_OperName]
	@Begin datetime,
	@End datetime
AS
	SELECT CONVERT(varchar(10), d.ChargeDateTime, 120) AS ChargeDate, o.OperName
		,SUM(ISNULL(d.Aeceivable, 0)) AS Aeceivable, SUM(ISNULL(d.Discount, 0)) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,SUM(ISNULL(d.Charge, 0)) AS Charge, SUM(CASE WHEN d.IsFree = 1 THEN ISNULL(d.Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(ISNULL(d.Amount, 0)) AS Amount, 0 AS SelfOvercharged, 0 AS DayCharge, 0 AS NightCharge
		,SUM(CASE WHEN d.PayType = 2 THEN 0 ELSE ISNULL(d.Amount, 0) END) AS DZPay
		,SUM(CASE WHEN d.PayType = 2 THEN ISNULL(d.Amount, 0) ELSE 0 END) AS Cash
	FROM Park_InOutDataDetail d LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	WHERE d.ChargeDateTime BETWEEN @Begin AND @End
	GROUP BY CONVERT(varchar(10), d.ChargeDateTime, 120), o.OperName
	ORDER BY ChargeDate, o.OperName
GO
-- the exits let out free (IsFree), one row each, numbered in the order they were charged
CREATE PROCEDURE [dbo].[VW_Park_Day_Free]
	@Begin datetime,
	@End datetime
AS
	SELECT ROW_NUMBER() OVER (ORDER BY d.ChargeDateTime) AS numno, d.ChargeWorkStationNo AS WorkstationNo
		,ISNULL(d.OutLicensePlate, d.InLicensePlate) AS LicensePlate, d.InDateTime, d.ChargeDateTime, o.OperName, d.OutRemark AS Remark
		,ISNULL(d.Aeceivable, 0) AS Aeceivable, ISNULL(d.Discount, 0) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,ISNULL(d.Charge, 0) AS Charge, ISNULL(d.Charge, 0) AS FreeCharge, ISNULL(d.Amount, 0) AS Amount, 0 AS DayCharge, 0 AS NightCharge
	FROM Park_InOutDataDetail d LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	WHERE d.IsFree = 1 AND d.ChargeDateTime BETWEEN @Begin AND @End
	ORDER BY d.ChargeDateTime
GO
-- the charge periods by segment of a tariff (Park_ChargePeriodSeg DAL, the charge-period service's segment list)
CREATE TABLE [dbo].[Park_ChargePeriodSeg](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TariffID] [int] NOT NULL,
	[PeriodName] [varchar](10) NULL,
	[StTime] [datetime] NULL,
	[EndTime] [datetime] NULL,
	[FixCharge] [int] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[CycTime] [int] NULL,
	[TempFlag] [int] NULL
)
GO
-- the plate characters read alike (Park_Similitude DAL, the in/out parameters service)
CREATE TABLE [dbo].[Park_Similitude](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Character] [nvarchar](50) NULL,
	[Numbers] [nvarchar](50) NULL
)
GO
-- the toll terminals (Park_TollDevice DAL, the toll-device service, 005's TollDeviceDao in the Park database)
CREATE TABLE [dbo].[Park_TollDevice](
	[TollDevID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DeviceID] [smallint] NULL,
	[DeviceName] [varchar](50) NULL,
	[WorkStationNo] [varchar](20) NULL,
	[CommType] [smallint] NULL,
	[Channel] [varchar](16) NULL,
	[Address] [smallint] NULL,
	[BusinessID] [smallint] NULL,
	[SiteID] [smallint] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the tables of the data classes PELVOTO.DAL gained (month tariffs, cars, coupon print batches, delete records,
-- plate free-time list, custom booking slots, audit check ports) and the procedures they run
-- Park_MonthTariff and Park_CarInfo: 005's Park script holds them for the Park database; here with what both read
CREATE TABLE [dbo].[Park_MonthTariff](
	[TariffID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TariffName] [nvarchar](50) NULL,
	[CarTypeID] [smallint] NULL,
	[Charge] [int] NULL,
	[Remark] [nvarchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE PROCEDURE [dbo].[Park_MonthTariff_ADD]
	@TariffID int OUTPUT,
	@TariffName nvarchar(50),
	@Charge int,
	@Remark nvarchar(200),
	@COperID int,
	@CDateTime datetime,
	@LMOperID int,
	@LMDateTime datetime,
	@CarTypeID int
AS
	INSERT INTO [Park_MonthTariff]([TariffName],[Charge],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[CarTypeID]) VALUES (@TariffName,@Charge,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CarTypeID)
	SET @TariffID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_MonthTariff_Update]
	@TariffID int,
	@TariffName nvarchar(50),
	@Charge int,
	@Remark nvarchar(200),
	@COperID int,
	@CDateTime datetime,
	@LMOperID int,
	@LMDateTime datetime,
	@CarTypeID int
AS
	UPDATE [Park_MonthTariff] SET [TariffName] = @TariffName,[Charge] = @Charge,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[CarTypeID] = @CarTypeID WHERE [TariffID] = @TariffID
GO
CREATE PROCEDURE [dbo].[Park_MonthTariff_Delete]
	@TariffID int
AS
	DELETE FROM [Park_MonthTariff] WHERE [TariffID] = @TariffID
GO
CREATE PROCEDURE [dbo].[Park_MonthTariff_GetModel]
	@TariffID int
AS
	SELECT * FROM [Park_MonthTariff] WHERE [TariffID] = @TariffID
GO
CREATE PROCEDURE [dbo].[Park_MonthTariff_GetList]
AS
	SELECT * FROM [Park_MonthTariff] ORDER BY [TariffID]
GO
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
	[DotUploaded] [int] NULL,
	[RecordFlag] [varchar](10) NULL
)
GO
-- a coupon print batch (BarCodeManagerSevice.IssueCoupon; CouponSet reads its day numbers)
CREATE TABLE [dbo].[Park_PrintBarcodeDiscount](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DiscountId] [int] NULL,
	[BusinessId] [int] NULL,
	[SpaceDay] [bigint] NULL,
	[EveryDayMaxNo] [int] NULL,
	[ExpiryDate] [datetime] NULL,
	[PrintTotalPage] [int] NULL,
	[PrintDate] [datetime] NULL,
	[OperId] [int] NULL
)
GO
-- the plates whose black-list entry or discount was deleted, with the kind of record (Type)
CREATE TABLE [dbo].[CaldaFen_DeleteRecord](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Plate] [nvarchar](20) NULL,
	[Type] [int] NULL
)
GO
-- plates with a daily free parking time (FreePayService1.asmx)
CREATE TABLE [dbo].[Park_LicensePlateDiscount](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LicensePlate] [nvarchar](20) NULL,
	[StartDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[EveryDayFreeTime] [int] NULL,
	[LastUseDateTime] [datetime] NULL,
	[COperID] [int] NULL,
	[COperDateTime] [datetime] NULL,
	[NOperID] [int] NULL,
	[MOperDateTime] [datetime] NULL
)
GO
-- the custom booking slots (ParkBooking service)
CREATE TABLE [dbo].[Park_CustBookingTimeInterval](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TimeInterval] [varchar](20) NOT NULL,
	[BeginTime] [datetime] NOT NULL,
	[EndTime] [datetime] NOT NULL,
	[CDateTime] [datetime] NULL,
	[COperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[LMOperID] [int] NULL
)
GO
-- the audit check ports; 015's MELTERIA DAL runs the same procedures with the same parameters in the Park database
CREATE TABLE [dbo].[Pub_AuditCheckPort](
	[SystemId] [smallint] NULL,
	[CheckPortNo] [varchar](50) NOT NULL PRIMARY KEY,
	[CheckPortName] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_AuditCheckPort_ADD]
	@SystemId smallint,
	@CheckPortNo varchar(50),
	@CheckPortName varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Pub_AuditCheckPort]([SystemId],[CheckPortNo],[CheckPortName],[COperID],[CDateTime],[LMOperID],[LMDateTime]) VALUES (@SystemId,@CheckPortNo,@CheckPortName,@COperID,@CDateTime,@LMOperID,@LMDateTime)
GO
CREATE PROCEDURE [dbo].[Pub_AuditCheckPort_Update]
	@SystemId smallint,
	@CheckPortNo varchar(50),
	@CheckPortName varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Pub_AuditCheckPort] SET [SystemId] = @SystemId,[CheckPortName] = @CheckPortName,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime WHERE [CheckPortNo] = @CheckPortNo
GO
CREATE PROCEDURE [dbo].[Pub_AuditCheckPort_Delete]
	@CheckPortNo varchar(50)
AS
	DELETE FROM [Pub_AuditCheckPort] WHERE [CheckPortNo] = @CheckPortNo
GO
CREATE PROCEDURE [dbo].[Pub_AuditCheckPort_GetModel]
	@CheckPortNo varchar(50)
AS
	SELECT * FROM [Pub_AuditCheckPort] WHERE [CheckPortNo] = @CheckPortNo
GO
CREATE PROCEDURE [dbo].[Pub_AuditCheckPort_GetList]
AS
	SELECT * FROM [Pub_AuditCheckPort] ORDER BY [CheckPortNo]
GO
-- the card look-ups PELVOTO.DAL.Pub_CardInfo runs; 015's and 020's DALs run them too, with the same parameters
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetModelByCardID]
	@CardID varchar(32)
AS
	SELECT * FROM [Pub_CardInfo] WHERE [CardID] = @CardID
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetList]
AS
	SELECT * FROM [Pub_CardInfo] ORDER BY [AutoID]
GO
-- the settings 045's services read: the controllers' language (0, the first), the currency unit its pages show when
-- none is set (元), and the hourly day and night charges of the charge reports (0)
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','ControllerLanguage','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','CurrencyUnit','元')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','JYDayChargePerHour','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','JYNightChargePerHour','0')
-- one row for each setting 019's parameter classes read (a setting with no row can't be read or saved):
-- SystemParameters (SysType System), and the CATAreaId and PrivateKey 045's pages read; PrivateKey only where no
-- script has set it (020's branch key in the Park database). Each holds what its reader takes as off, zero or empty:
-- '0' for a flag (only '1' is on), a number and CATAreaId (read with Convert.ToInt32), '' for text
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','AllowBlank','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','AllowUser','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','CATAreaId','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','ICAsID','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','InitPsw','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','IsBus','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','PSector1','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','UserPsw','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) SELECT 'System','PrivateKey','' WHERE NOT EXISTS (SELECT 1 FROM [Sys_InfoSet] WHERE [SysType]='System' AND [ItemName]='PrivateKey')
-- ParkParameters and V1ParkParameters (SysType Parking), as above; HourIterationPay is '1', the first of the repeat
-- payment modes the fee service casts it to (pay again), and the three e-invoice limits are '0', which 045's pages
-- take as their defaults (085 reads them as numbers); FastpassLed4Carlot, both a mode (1) and a text, is ''
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AfterPay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AliPayNoPsw','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AliPayQr','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllInOneTipDay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllowEditDiscount','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllowEnterTimes4ParkBooking','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllowJudgeCarInRetrace','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllowJudgeCarOutRetrace','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllowMultBookingsEveryDay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllowSelfSubmitOnFreeDuration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AllPlateComparison','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AltXConfig','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AlwaysOpen','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ArmyPlateFree','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AutoClearInData','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','AutoClearRetraceCarOverTime','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','BaseServerIP','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','BlackPlateProcessType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','BookingInAutoLock','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','BTArea','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','BTlimitDuration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','BTReduceDuration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','BusinessAllFree','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CalcChargeAndFree','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CalcChargeNoSearchTab','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CardForegift','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ChargeByInParkPeriod','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ChargeFromSevenClock','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ChargeingOverTime','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ChargingType','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CheckFirstOutSecondIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CheckMobilPay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CheckReadIC','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CloseTime','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CouponDiscountPerHour','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','CtrlGroupOpenIntervalTime','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DalvoNix','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DecimalPlacesOnMonthCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DeductedTariff','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DeductedValid','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DeductionSet','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DeleteBeforeDays','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DelMonthCardInfo','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DelReInRecord','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DelSecondaryRecord','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DelUserDelClearCard','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DevOfflineNoLog','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DisableAutoDown','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DisableChinese','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DisableShowForm','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DisableSumCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DiscountTimes','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DiscountType','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DiscountUseFreeTime','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','DisplayLotFull','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EachVehicleModelSet24H','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EinvoiceExpirationData','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ElcBusinesss','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EnableChargingDiscount','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EnabledABMark','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EnableSegmentFee','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EnableTeamReserve','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EntersOnFull','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EntranceCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','EntryCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ExchangeCalcQRAmount','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ExpiryCardOut','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FastpassInLed1Hint','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FastpassLed4Carlot','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FeeCrossDaysComputeMode','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FireAlarm','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FirstSpanIncludeFeeDuration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ForbidDelUserCardCar','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FreeCycle','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FreeLeaveMinute','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FreeMinutes','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FreeTime24H','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FrontNO','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FullCheckIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FullIncludeSonArea','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FullMonthCardAllowIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','GatePort','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','GetParklotInfo','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','GroupcardArea','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','GroupcardFullLotNotIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','GroupcardNeedConfigIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','GroupFullBerthInHandle','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HandsetConfirmCreateAbnormal','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HandsetConfirmType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HandsetMatchPlateInOut','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HandsetOutRemId','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HasLotAutoIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HeadOPlate','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HintUserInfo','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HolidayOpen','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HourCharged','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HourInAudit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HourIterationPay','1')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HourOutAudit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','HZCity','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','InAuditProcess','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','InDataFromParklotSys','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','InoutDataToCAT','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','InOutInterval','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','InputDiscountId','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','InvoiceOnlyForCurrentMonth','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IO2TurnOnIO3TurnOffChargeType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IO2TurnOnIO3TurnOffReadIC','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOCaptureNormalEvent','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOGrantMode','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOInNPlateAutoIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOOutNPlateManualOut','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOShiftUnlimit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOStorageCardRepeat','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOStorageCardReserve','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOStorageInConfirm','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOStorageOutRemainLBound','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOStorageRemain','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IOSysState','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IsRemoteCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IsSearchFromTotal','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IsSelfCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IsSelfManyTimesCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','IsValidForDiscountOnIssueDay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','LeastMoney','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','LEDRefreshSpan','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ManualCanEntry','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ManualEntryCouponGroup','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ManualEntryCouponId','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ManualEntryGiveCoupon','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MaxChargeMode','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MaxEInvoinceOpenAmount','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MaxNaturalDaysForMonthCardExtension','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MaxOrderQtyInEveryEInvoince','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MCarChargeWithoutTempFee','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MCardExtensionMaxMonths','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MerchantId','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MExtendDays','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MinFeeAfterDiscount','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonitorIP','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthExpiryTipDay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthHaveDeposit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthInAudit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthIteration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthlyCardCanInPassingArea','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthlyCardNotPlay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthOutAudit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthPlateNotRein','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthRecogniseInOut','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MonthReserve','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','MOverNoCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NegativeLeftParking','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NewEnergyDiscountDuration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NewEnergyDiscountTotal','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NoEntryNotOpen','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NoFreeTime','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NormalChargeCarType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NotAllowEditMonthCardDate','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NotParkingAreaVelicleType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NotQrReout','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','NullRecognize','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OnlyDiscountForCarOnEnterDay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OpenIdAndPlate','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OutAuditProcess','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OutnumberChargeCarType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OutSpaceTime','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OutSyncWsAndOper','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OverDay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OverFreeStartCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OverHolidayRestart','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','OverPeriod','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ParkChargeSeparateDisplay','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ParkingName','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ParkingTel','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ParkTimeOutValue','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ParkWebServer','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ParkWebServer2','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PassChinese','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PeakModelFree','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PeakModelFreeId','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PlateColor','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PlateErrChar','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PlayCarPlate','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PlazaId','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PLCAsCard','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PolicePlateFree','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PreferentialRatings','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PreferentialType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','PushIncarDeleteInfo','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','QrInoutNeedDetector','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ReservationFree','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ResetValueCardAmountMonthly','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','RestrictDaysToMCardExpiration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ResumeExtend','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SamDiscountUseOnce','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ScanAliPayPayQr','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SecondFixFstSectCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SelfPrintingPaperHead','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SendPlate','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SendPlateToLotled','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ShareDev','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SpaceA','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SpaceB','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','StoredCardDeductionLimit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','StoredCardPayPartialFees','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','StoredSpecQR','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SubAreaAll','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SyncParkVisitingBookCar','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','SysPrintDiscountBarcode','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TariffCur','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TeamChargeOnExit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TeamHasDeposit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TeamTariff','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TempPlateNotRein','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TempVehiclesNeedregisteredToIn','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TimeCardGroup','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TollCardType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TollCOMType','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','TorviLinCSZX','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UnArtificial','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UnlicensedScanCodeDuration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UnlicensedScanCodeTotal','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UnmanReCharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UnplateAndMonthcardScanQr','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','Upload','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseAudit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseBookingController','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseBookingControllerOut','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseBTlimitDuration','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseDodgingTollRecovery','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseNewEnergyDiscount','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseRechargeChannelExit','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','UseTimeLtd','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ValueCardResetDate','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','VideoCanHandset','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','VisitorCarConfig','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','VisitorRecharge','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','VoucherCount','')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','WaitInConfirm','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','WaitInConfirmQuantity','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','WaitInConfirmSort','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','WeekEndOpen','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','WJPlateFree','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','WorkstationPlaySound','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','ZeroNoSound','0')
-- ===== the stored procedures and tables the PELVOTO site's jobs reach through 105's BLL and 050's DAL (and 009's
-- charge service, 019's parameters): the generated ADD/Update/Delete/GetModel/GetList of each family take the DAL's
-- parameters; ADD gives the new key (SCOPE_IDENTITY()) where the DAL reads one back
-- (the columns the DAL writes that the tables above lacked stand in those tables; Park_Calendar, Park_CardInfo (AutoID),
-- Park_CarType (CarTypeID), Park_TariffM (TariffID) and Pub_Site (SiteID) number their rows)
-- Park_Calendar (050's PELVOTO.DAL.Park_Calendar, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_Calendar_ADD]
	@AutoID int OUTPUT,
	@Year smallint,
	@Month tinyint,
	@Day tinyint,
	@DayType smallint
AS
	INSERT INTO [Park_Calendar]([Year], [Month], [Day], [DayType])
	VALUES (@Year, @Month, @Day, @DayType)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_Calendar_Update]
	@AutoID int,
	@Year smallint,
	@Month tinyint,
	@Day tinyint,
	@DayType smallint
AS
	UPDATE [Park_Calendar] SET [Year] = @Year, [Month] = @Month, [Day] = @Day, [DayType] = @DayType
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_Calendar_Delete]
	@AutoID int
AS
	DELETE FROM [Park_Calendar] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_Calendar_GetModel]
	@AutoID int
AS
	SELECT * FROM [Park_Calendar] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_Calendar_GetList]
AS
	SELECT * FROM [Park_Calendar]
GO
-- Park_CarBrand (050's PELVOTO.DAL.Park_CarBrand, through 105's BLL)
CREATE TABLE [dbo].[Park_CarBrand](
	[BrandID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BrandName] varchar(20) NULL,
	[Description] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Park_CarBrand_ADD]
	@BrandID smallint OUTPUT,
	@BrandName varchar(20),
	@Description varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Park_CarBrand]([BrandName], [Description], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@BrandName, @Description, @COperID, @CDateTime, @LMOperID, @LMDateTime)
	SET @BrandID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_CarBrand_Update]
	@BrandID smallint,
	@BrandName varchar(20),
	@Description varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Park_CarBrand] SET [BrandName] = @BrandName, [Description] = @Description, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [BrandID] = @BrandID
GO
CREATE PROCEDURE [dbo].[Park_CarBrand_Delete]
	@BrandID smallint
AS
	DELETE FROM [Park_CarBrand] WHERE [BrandID] = @BrandID
GO
CREATE PROCEDURE [dbo].[Park_CarBrand_GetModel]
	@BrandID smallint
AS
	SELECT * FROM [Park_CarBrand] WHERE [BrandID] = @BrandID
GO
CREATE PROCEDURE [dbo].[Park_CarBrand_GetList]
AS
	SELECT * FROM [Park_CarBrand]
GO
-- Park_CarType (050's PELVOTO.DAL.Park_CarType, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_CarType_ADD]
	@CarTariffID smallint,
	@CarTypeID smallint OUTPUT,
	@DefaultCharge bit,
	@AuoIdentify smallint,
	@FreeMin int,
	@TimeLtd bit,
	@CarTypeName varchar(20),
	@Height decimal(18,2),
	@Weight decimal(18,2),
	@Description varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@StoredLtd bit,
	@PlateColor varchar(30),
	@NotInCenterCharge bit,
	@ETCCarType smallint,
	@BillingOnly bit,
	@StoredLtdRsetAmount int
AS
	INSERT INTO [Park_CarType]([CarTariffID], [DefaultCharge], [AuoIdentify], [FreeMin], [TimeLtd], [CarTypeName], [Height], [Weight], [Description], [COperID], [CDateTime], [LMOperID], [LMDateTime], [StoredLtd], [PlateColor], [NotInCenterCharge], [ETCCarType], [BillingOnly], [StoredLtdRsetAmount])
	VALUES (@CarTariffID, @DefaultCharge, @AuoIdentify, @FreeMin, @TimeLtd, @CarTypeName, @Height, @Weight, @Description, @COperID, @CDateTime, @LMOperID, @LMDateTime, @StoredLtd, @PlateColor, @NotInCenterCharge, @ETCCarType, @BillingOnly, @StoredLtdRsetAmount)
	SET @CarTypeID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_CarType_Update]
	@CarTariffID smallint,
	@CarTypeID smallint,
	@DefaultCharge bit,
	@AuoIdentify smallint,
	@FreeMin int,
	@TimeLtd bit,
	@CarTypeName varchar(20),
	@Height decimal(18,2),
	@Weight decimal(18,2),
	@Description varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@StoredLtd bit,
	@PlateColor varchar(30),
	@NotInCenterCharge bit,
	@ETCCarType smallint,
	@BillingOnly bit,
	@StoredLtdRsetAmount int
AS
	UPDATE [Park_CarType] SET [CarTariffID] = @CarTariffID, [DefaultCharge] = @DefaultCharge, [AuoIdentify] = @AuoIdentify, [FreeMin] = @FreeMin, [TimeLtd] = @TimeLtd, [CarTypeName] = @CarTypeName, [Height] = @Height, [Weight] = @Weight, [Description] = @Description, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [StoredLtd] = @StoredLtd, [PlateColor] = @PlateColor, [NotInCenterCharge] = @NotInCenterCharge, [ETCCarType] = @ETCCarType, [BillingOnly] = @BillingOnly, [StoredLtdRsetAmount] = @StoredLtdRsetAmount
	WHERE [CarTypeID] = @CarTypeID
GO
CREATE PROCEDURE [dbo].[Park_CarType_Delete]
	@CarTypeID smallint
AS
	DELETE FROM [Park_CarType] WHERE [CarTypeID] = @CarTypeID
GO
CREATE PROCEDURE [dbo].[Park_CarType_GetModel]
	@CarTypeID smallint
AS
	SELECT * FROM [Park_CarType] WHERE [CarTypeID] = @CarTypeID
GO
CREATE PROCEDURE [dbo].[Park_CarType_GetModel_Byname]
	@CarTypeName varchar(20)
AS
	SELECT * FROM [Park_CarType] WHERE [CarTypeName] = @CarTypeName
GO
CREATE PROCEDURE [dbo].[Park_CarType_GetList]
AS
	SELECT * FROM [Park_CarType]
GO
-- Park_CardInfo (050's PELVOTO.DAL.Park_CardInfo, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_CardInfo_ADD]
	@AutoID int OUTPUT,
	@CardGrade smallint,
	@Reserved bit,
	@ParkingArea varchar(20),
	@AreaTimeRatio decimal(18,2),
	@TimeGroupID tinyint,
	@GrantID int,
	@IfOwe bit,
	@Photo varchar(100),
	@ColorID int,
	@ModelID int,
	@CardNo varchar(20),
	@BrandID int,
	@ExpiryDate datetime,
	@AreaTime int,
	@MonthTariff smallint,
	@HasPsw bit,
	@Psw varchar(6),
	@SuspendDateTime datetime,
	@AllGrant bit,
	@HasBasement bit,
	@BasementExpiry datetime,
	@ParkCardTypeID smallint,
	@RelateCardNo varchar(20),
	@SumFree int,
	@CurFree int,
	@ClearDateTime datetime,
	@TimeLtdCarTypeID int,
	@ParkCardStatusID smallint,
	@CardGroupType smallint,
	@CardGroupName varchar(20),
	@UserGroupID smallint,
	@IsMasterCard bit,
	@AlleyWays varchar(256),
	@StoredLtdCarTypeID int,
	@DiscountSetAutoID smallint,
	@UseReserved bit,
	@ParkLotName varchar(20),
	@StoredCardMaxDeductionAmount decimal(18,2),
	@GrantIdCombination varchar(100)
AS
	INSERT INTO [Park_CardInfo]([CardGrade], [Reserved], [ParkingArea], [AreaTimeRatio], [TimeGroupID], [GrantID], [IfOwe], [Photo], [ColorID], [ModelID], [CardNo], [BrandID], [ExpiryDate], [AreaTime], [MonthTariff], [HasPsw], [Psw], [SuspendDateTime], [AllGrant], [HasBasement], [BasementExpiry], [ParkCardTypeID], [RelateCardNo], [SumFree], [CurFree], [ClearDateTime], [TimeLtdCarTypeID], [ParkCardStatusID], [CardGroupType], [CardGroupName], [UserGroupID], [IsMasterCard], [AlleyWays], [StoredLtdCarTypeID], [DiscountSetAutoID], [UseReserved], [ParkLotName], [StoredCardMaxDeductionAmount], [GrantIdCombination])
	VALUES (@CardGrade, @Reserved, @ParkingArea, @AreaTimeRatio, @TimeGroupID, @GrantID, @IfOwe, @Photo, @ColorID, @ModelID, @CardNo, @BrandID, @ExpiryDate, @AreaTime, @MonthTariff, @HasPsw, @Psw, @SuspendDateTime, @AllGrant, @HasBasement, @BasementExpiry, @ParkCardTypeID, @RelateCardNo, @SumFree, @CurFree, @ClearDateTime, @TimeLtdCarTypeID, @ParkCardStatusID, @CardGroupType, @CardGroupName, @UserGroupID, @IsMasterCard, @AlleyWays, @StoredLtdCarTypeID, @DiscountSetAutoID, @UseReserved, @ParkLotName, @StoredCardMaxDeductionAmount, @GrantIdCombination)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_CardInfo_Update]
	@AutoID int,
	@CardGrade smallint,
	@Reserved bit,
	@ParkingArea varchar(20),
	@AreaTimeRatio decimal(18,2),
	@TimeGroupID tinyint,
	@GrantID int,
	@IfOwe bit,
	@Photo varchar(100),
	@ColorID int,
	@ModelID int,
	@CardNo varchar(20),
	@BrandID int,
	@ExpiryDate datetime,
	@AreaTime int,
	@MonthTariff smallint,
	@HasPsw bit,
	@Psw varchar(6),
	@SuspendDateTime datetime,
	@AllGrant bit,
	@HasBasement bit,
	@BasementExpiry datetime,
	@ParkCardTypeID smallint,
	@RelateCardNo varchar(20),
	@SumFree int,
	@CurFree int,
	@ClearDateTime datetime,
	@TimeLtdCarTypeID int,
	@ParkCardStatusID smallint,
	@CardGroupType smallint,
	@CardGroupName varchar(20),
	@UserGroupID smallint,
	@IsMasterCard bit,
	@AlleyWays varchar(256),
	@StoredLtdCarTypeID int,
	@DiscountSetAutoID smallint,
	@UseReserved bit,
	@ParkLotName varchar(20),
	@StoredCardMaxDeductionAmount decimal(18,2),
	@GrantIdCombination varchar(100)
AS
	UPDATE [Park_CardInfo] SET [CardGrade] = @CardGrade, [Reserved] = @Reserved, [ParkingArea] = @ParkingArea, [AreaTimeRatio] = @AreaTimeRatio, [TimeGroupID] = @TimeGroupID, [GrantID] = @GrantID, [IfOwe] = @IfOwe, [Photo] = @Photo, [ColorID] = @ColorID, [ModelID] = @ModelID, [CardNo] = @CardNo, [BrandID] = @BrandID, [ExpiryDate] = @ExpiryDate, [AreaTime] = @AreaTime, [MonthTariff] = @MonthTariff, [HasPsw] = @HasPsw, [Psw] = @Psw, [SuspendDateTime] = @SuspendDateTime, [AllGrant] = @AllGrant, [HasBasement] = @HasBasement, [BasementExpiry] = @BasementExpiry, [ParkCardTypeID] = @ParkCardTypeID, [RelateCardNo] = @RelateCardNo, [SumFree] = @SumFree, [CurFree] = @CurFree, [ClearDateTime] = @ClearDateTime, [TimeLtdCarTypeID] = @TimeLtdCarTypeID, [ParkCardStatusID] = @ParkCardStatusID, [CardGroupType] = @CardGroupType, [CardGroupName] = @CardGroupName, [UserGroupID] = @UserGroupID, [IsMasterCard] = @IsMasterCard, [AlleyWays] = @AlleyWays, [StoredLtdCarTypeID] = @StoredLtdCarTypeID, [DiscountSetAutoID] = @DiscountSetAutoID, [UseReserved] = @UseReserved, [ParkLotName] = @ParkLotName, [StoredCardMaxDeductionAmount] = @StoredCardMaxDeductionAmount, [GrantIdCombination] = @GrantIdCombination
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_CardInfo_Delete]
	@AutoID int
AS
	DELETE FROM [Park_CardInfo] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_CardInfo_GetModel]
	@AutoID int
AS
	SELECT * FROM [Park_CardInfo] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_CardInfo_GetModelByCardNo]
	@CardNo varchar(20)
AS
	SELECT * FROM [Park_CardInfo] WHERE [CardNo] = @CardNo
GO
CREATE PROCEDURE [dbo].[Park_CardInfo_GetList]
AS
	SELECT * FROM [Park_CardInfo]
GO
-- Park_DiscountSet (050's PELVOTO.DAL.Park_DiscountSet, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_DiscountSet_ADD]
	@AutoID smallint OUTPUT,
	@BusinessID smallint,
	@DiscountID smallint,
	@DiscountName varchar(14),
	@PresentType smallint,
	@DiscountRate smallint,
	@MaxValue smallint,
	@DefaultType bit,
	@Licensed bit,
	@LicenseCardNo varchar(8),
	@IssueCoupon bit,
	@CouponName varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@DeviceID smallint
AS
	INSERT INTO [Park_DiscountSet]([BusinessID], [DiscountID], [DiscountName], [PresentType], [DiscountRate], [MaxValue], [DefaultType], [Licensed], [LicenseCardNo], [IssueCoupon], [CouponName], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime], [DeviceID])
	VALUES (@BusinessID, @DiscountID, @DiscountName, @PresentType, @DiscountRate, @MaxValue, @DefaultType, @Licensed, @LicenseCardNo, @IssueCoupon, @CouponName, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime, @DeviceID)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_DiscountSet_Update]
	@AutoID smallint,
	@BusinessID smallint,
	@DiscountID smallint,
	@DiscountName varchar(14),
	@PresentType smallint,
	@DiscountRate smallint,
	@MaxValue smallint,
	@DefaultType bit,
	@Licensed bit,
	@LicenseCardNo varchar(8),
	@IssueCoupon bit,
	@CouponName varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@DeviceID smallint
AS
	UPDATE [Park_DiscountSet] SET [BusinessID] = @BusinessID, [DiscountID] = @DiscountID, [DiscountName] = @DiscountName, [PresentType] = @PresentType, [DiscountRate] = @DiscountRate, [MaxValue] = @MaxValue, [DefaultType] = @DefaultType, [Licensed] = @Licensed, [LicenseCardNo] = @LicenseCardNo, [IssueCoupon] = @IssueCoupon, [CouponName] = @CouponName, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [DeviceID] = @DeviceID
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_DiscountSet_Delete]
	@AutoID smallint
AS
	DELETE FROM [Park_DiscountSet] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_DiscountSet_GetModel]
	@AutoID smallint
AS
	SELECT * FROM [Park_DiscountSet] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_DiscountSet_GetList]
AS
	SELECT * FROM [Park_DiscountSet]
GO
-- Park_ExchangeSet (050's PELVOTO.DAL.Park_ExchangeSet, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_ExchangeSet_ADD]
	@ExchangeID varchar(20),
	@LMOperID smallint,
	@LMDateTime datetime,
	@ExchangeName varchar(100),
	@FromTime datetime,
	@ToTime datetime,
	@COperID smallint,
	@CDateTime datetime
AS
	INSERT INTO [Park_ExchangeSet]([ExchangeID], [LMOperID], [LMDateTime], [ExchangeName], [FromTime], [ToTime], [COperID], [CDateTime])
	VALUES (@ExchangeID, @LMOperID, @LMDateTime, @ExchangeName, @FromTime, @ToTime, @COperID, @CDateTime)
GO
CREATE PROCEDURE [dbo].[Park_ExchangeSet_Update]
	@ExchangeID varchar(20),
	@LMOperID smallint,
	@LMDateTime datetime,
	@ExchangeName varchar(100),
	@FromTime datetime,
	@ToTime datetime,
	@COperID smallint,
	@CDateTime datetime
AS
	UPDATE [Park_ExchangeSet] SET [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [ExchangeName] = @ExchangeName, [FromTime] = @FromTime, [ToTime] = @ToTime, [COperID] = @COperID, [CDateTime] = @CDateTime
	WHERE [ExchangeID] = @ExchangeID
GO
CREATE PROCEDURE [dbo].[Park_ExchangeSet_Delete]
	@ExchangeID varchar(20)
AS
	DELETE FROM [Park_ExchangeSet] WHERE [ExchangeID] = @ExchangeID
GO
CREATE PROCEDURE [dbo].[Park_ExchangeSet_GetModel]
	@ExchangeID varchar(20)
AS
	SELECT * FROM [Park_ExchangeSet] WHERE [ExchangeID] = @ExchangeID
GO
CREATE PROCEDURE [dbo].[Park_ExchangeSet_GetList]
AS
	SELECT * FROM [Park_ExchangeSet]
GO
-- Park_FreePeriod (050's PELVOTO.DAL.Park_FreePeriod, through 105's BLL)
CREATE TABLE [dbo].[Park_FreePeriod](
	[AutoID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TariffID] smallint NULL,
	[FreePeriodName] varchar(10) NULL,
	[StTime] datetime NULL,
	[EndTime] datetime NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Park_FreePeriod_ADD]
	@AutoID smallint OUTPUT,
	@TariffID smallint,
	@FreePeriodName varchar(10),
	@StTime datetime,
	@EndTime datetime,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Park_FreePeriod]([TariffID], [FreePeriodName], [StTime], [EndTime], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@TariffID, @FreePeriodName, @StTime, @EndTime, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_FreePeriod_Update]
	@AutoID smallint,
	@TariffID smallint,
	@FreePeriodName varchar(10),
	@StTime datetime,
	@EndTime datetime,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Park_FreePeriod] SET [TariffID] = @TariffID, [FreePeriodName] = @FreePeriodName, [StTime] = @StTime, [EndTime] = @EndTime, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_FreePeriod_Delete]
	@AutoID smallint
AS
	DELETE FROM [Park_FreePeriod] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_FreePeriod_GetModel]
	@AutoID smallint
AS
	SELECT * FROM [Park_FreePeriod] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_FreePeriod_GetList]
AS
	SELECT * FROM [Park_FreePeriod]
GO
-- Park_GrantM (050's PELVOTO.DAL.Park_GrantM, through 105's BLL)
CREATE TABLE [dbo].[Park_GrantM](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantName] varchar(20) NULL,
	[IsDeleted] bit NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Park_GrantM_ADD]
	@AutoID int OUTPUT,
	@GrantName varchar(20),
	@IsDeleted bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Park_GrantM]([GrantName], [IsDeleted], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@GrantName, @IsDeleted, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_GrantM_Update]
	@AutoID int,
	@GrantName varchar(20),
	@IsDeleted bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Park_GrantM] SET [GrantName] = @GrantName, [IsDeleted] = @IsDeleted, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_GrantM_Delete]
	@AutoID int
AS
	DELETE FROM [Park_GrantM] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_GrantM_GetModel]
	@AutoID int
AS
	SELECT * FROM [Park_GrantM] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_GrantM_GetList]
AS
	SELECT * FROM [Park_GrantM]
GO
-- Park_Kiosk (050's PELVOTO.DAL.Park_Kiosk, through 105's BLL)
CREATE TABLE [dbo].[Park_Kiosk](
	[KioskNo] varchar(20) NULL,
	[SiteID] smallint NULL,
	[KioskName] varchar(30) NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[UploadStatus] int NULL
)
GO
CREATE PROCEDURE [dbo].[Park_Kiosk_ADD]
	@KioskNo varchar(20),
	@SiteID smallint,
	@KioskName varchar(30),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Park_Kiosk]([KioskNo], [SiteID], [KioskName], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@KioskNo, @SiteID, @KioskName, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime)
GO
CREATE PROCEDURE [dbo].[Park_Kiosk_Update]
	@KioskNo varchar(20),
	@SiteID smallint,
	@KioskName varchar(30),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Park_Kiosk] SET [SiteID] = @SiteID, [KioskName] = @KioskName, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [KioskNo] = @KioskNo
GO
CREATE PROCEDURE [dbo].[Park_Kiosk_Delete]
	@KioskNo varchar(20)
AS
	DELETE FROM [Park_Kiosk] WHERE [KioskNo] = @KioskNo
GO
CREATE PROCEDURE [dbo].[Park_Kiosk_GetModel]
	@KioskNo varchar(20)
AS
	SELECT * FROM [Park_Kiosk] WHERE [KioskNo] = @KioskNo
GO
CREATE PROCEDURE [dbo].[Park_Kiosk_GetList]
AS
	SELECT * FROM [Park_Kiosk]
GO
-- Park_MonthPreferential (050's PELVOTO.DAL.Park_MonthPreferential, through 105's BLL)
CREATE TABLE [dbo].[Park_MonthPreferential](
	[AutoID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PreferentialType] varchar(30) NULL,
	[Months] tinyint NULL,
	[Preferential] smallint NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Park_MonthPreferential_ADD]
	@AutoID smallint OUTPUT,
	@PreferentialType varchar(30),
	@Months tinyint,
	@Preferential smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Park_MonthPreferential]([PreferentialType], [Months], [Preferential], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@PreferentialType, @Months, @Preferential, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_MonthPreferential_Update]
	@AutoID smallint,
	@PreferentialType varchar(30),
	@Months tinyint,
	@Preferential smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Park_MonthPreferential] SET [PreferentialType] = @PreferentialType, [Months] = @Months, [Preferential] = @Preferential, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_MonthPreferential_Delete]
	@AutoID smallint
AS
	DELETE FROM [Park_MonthPreferential] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_MonthPreferential_GetModel]
	@AutoID smallint
AS
	SELECT * FROM [Park_MonthPreferential] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_MonthPreferential_GetList]
AS
	SELECT * FROM [Park_MonthPreferential]
GO
-- Park_MonthlyCharge (050's PELVOTO.DAL.Park_MonthlyCharge, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_MonthlyCharge_ADD]
	@MonthlyChargeID int OUTPUT,
	@PreExpiry datetime,
	@CurrencyID tinyint,
	@BankID smallint,
	@PaymentType smallint,
	@Account varchar(20),
	@Payer varchar(10),
	@Charger smallint,
	@Remark varchar(50),
	@CurBasementExpiry datetime,
	@PrvBasementExpiry datetime,
	@CardNo varchar(20),
	@GiftMonth smallint,
	@ChargeWorkStationNo varchar(20),
	@Invoice smallint,
	@ChargeType smallint,
	@PayDateTime datetime,
	@PayMonth decimal(18,2),
	@CurExpiry datetime,
	@Preferential smallint,
	@Receivable decimal(18,2),
	@Paicl decimal(18,2)
AS
	INSERT INTO [Park_MonthlyCharge]([PreExpiry], [CurrencyID], [BankID], [PaymentType], [Account], [Payer], [Charger], [Remark], [CurBasementExpiry], [PrvBasementExpiry], [CardNo], [GiftMonth], [ChargeWorkStationNo], [Invoice], [ChargeType], [PayDateTime], [PayMonth], [CurExpiry], [Preferential], [Receivable], [Paicl])
	VALUES (@PreExpiry, @CurrencyID, @BankID, @PaymentType, @Account, @Payer, @Charger, @Remark, @CurBasementExpiry, @PrvBasementExpiry, @CardNo, @GiftMonth, @ChargeWorkStationNo, @Invoice, @ChargeType, @PayDateTime, @PayMonth, @CurExpiry, @Preferential, @Receivable, @Paicl)
	SET @MonthlyChargeID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_MonthlyCharge_Update]
	@MonthlyChargeID int,
	@PreExpiry datetime,
	@CurrencyID tinyint,
	@BankID smallint,
	@PaymentType smallint,
	@Account varchar(20),
	@Payer varchar(10),
	@Charger smallint,
	@Remark varchar(50),
	@CurBasementExpiry datetime,
	@PrvBasementExpiry datetime,
	@CardNo varchar(20),
	@GiftMonth smallint,
	@ChargeWorkStationNo varchar(20),
	@Invoice smallint,
	@ChargeType smallint,
	@PayDateTime datetime,
	@PayMonth decimal(18,2),
	@CurExpiry datetime,
	@Preferential smallint,
	@Receivable decimal(18,2),
	@Paicl decimal(18,2)
AS
	UPDATE [Park_MonthlyCharge] SET [PreExpiry] = @PreExpiry, [CurrencyID] = @CurrencyID, [BankID] = @BankID, [PaymentType] = @PaymentType, [Account] = @Account, [Payer] = @Payer, [Charger] = @Charger, [Remark] = @Remark, [CurBasementExpiry] = @CurBasementExpiry, [PrvBasementExpiry] = @PrvBasementExpiry, [CardNo] = @CardNo, [GiftMonth] = @GiftMonth, [ChargeWorkStationNo] = @ChargeWorkStationNo, [Invoice] = @Invoice, [ChargeType] = @ChargeType, [PayDateTime] = @PayDateTime, [PayMonth] = @PayMonth, [CurExpiry] = @CurExpiry, [Preferential] = @Preferential, [Receivable] = @Receivable, [Paicl] = @Paicl
	WHERE [MonthlyChargeID] = @MonthlyChargeID
GO
CREATE PROCEDURE [dbo].[Park_MonthlyCharge_Delete]
	@MonthlyChargeID int
AS
	DELETE FROM [Park_MonthlyCharge] WHERE [MonthlyChargeID] = @MonthlyChargeID
GO
CREATE PROCEDURE [dbo].[Park_MonthlyCharge_GetModel]
	@MonthlyChargeID int
AS
	SELECT * FROM [Park_MonthlyCharge] WHERE [MonthlyChargeID] = @MonthlyChargeID
GO
CREATE PROCEDURE [dbo].[Park_MonthlyCharge_GetList]
AS
	SELECT * FROM [Park_MonthlyCharge]
GO
-- Park_Similitude (050's PELVOTO.DAL.Park_Similitude, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_Similitude_ADD]
	@Character nvarchar(50),
	@Numbers nvarchar(50),
	@AutoID int OUTPUT
AS
	INSERT INTO [Park_Similitude]([Character], [Numbers])
	VALUES (@Character, @Numbers)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_Similitude_Update]
	@Character nvarchar(50),
	@Numbers nvarchar(50),
	@AutoID int
AS
	UPDATE [Park_Similitude] SET [Character] = @Character, [Numbers] = @Numbers
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_Similitude_Delete]
	@AutoID int
AS
	DELETE FROM [Park_Similitude] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_Similitude_GetModel]
	@AutoID int
AS
	SELECT * FROM [Park_Similitude] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Park_Similitude_GetList]
AS
	SELECT * FROM [Park_Similitude]
GO
-- Park_TariffM (050's PELVOTO.DAL.Park_TariffM, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_TariffM_ADD]
	@TariffID smallint OUTPUT,
	@AreaNo varchar(20),
	@ChargeUnit smallint,
	@CarType smallint,
	@ChargeMode smallint,
	@TimeJumpMode smallint,
	@FreeParkingMinute smallint,
	@FreeLeaveMinute smallint,
	@Midnight datetime,
	@StayOver smallint,
	@WeekEnd char(4),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@IsOverDay smallint,
	@MaxCharge int,
	@LastGenTime datetime,
	@Generated bit,
	@UploadStatus smallint,
	@NotUseMax24H bit
AS
	INSERT INTO [Park_TariffM]([AreaNo], [ChargeUnit], [CarType], [ChargeMode], [TimeJumpMode], [FreeParkingMinute], [FreeLeaveMinute], [Midnight], [StayOver], [WeekEnd], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime], [IsOverDay], [MaxCharge], [LastGenTime], [Generated], [UploadStatus], [NotUseMax24H])
	VALUES (@AreaNo, @ChargeUnit, @CarType, @ChargeMode, @TimeJumpMode, @FreeParkingMinute, @FreeLeaveMinute, @Midnight, @StayOver, @WeekEnd, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime, @IsOverDay, @MaxCharge, @LastGenTime, @Generated, @UploadStatus, @NotUseMax24H)
	SET @TariffID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_TariffM_Update]
	@TariffID smallint,
	@AreaNo varchar(20),
	@ChargeUnit smallint,
	@CarType smallint,
	@ChargeMode smallint,
	@TimeJumpMode smallint,
	@FreeParkingMinute smallint,
	@FreeLeaveMinute smallint,
	@Midnight datetime,
	@StayOver smallint,
	@WeekEnd char(4),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@IsOverDay smallint,
	@MaxCharge int,
	@LastGenTime datetime,
	@Generated bit,
	@UploadStatus smallint,
	@NotUseMax24H bit
AS
	UPDATE [Park_TariffM] SET [AreaNo] = @AreaNo, [ChargeUnit] = @ChargeUnit, [CarType] = @CarType, [ChargeMode] = @ChargeMode, [TimeJumpMode] = @TimeJumpMode, [FreeParkingMinute] = @FreeParkingMinute, [FreeLeaveMinute] = @FreeLeaveMinute, [Midnight] = @Midnight, [StayOver] = @StayOver, [WeekEnd] = @WeekEnd, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [IsOverDay] = @IsOverDay, [MaxCharge] = @MaxCharge, [LastGenTime] = @LastGenTime, [Generated] = @Generated, [UploadStatus] = @UploadStatus, [NotUseMax24H] = @NotUseMax24H
	WHERE [TariffID] = @TariffID
GO
CREATE PROCEDURE [dbo].[Park_TariffM_Delete]
	@TariffID smallint
AS
	DELETE FROM [Park_TariffM] WHERE [TariffID] = @TariffID
GO
-- Park_TollDevice (050's PELVOTO.DAL.Park_TollDevice, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_TollDevice_ADD]
	@TollDevID smallint OUTPUT,
	@DeviceID smallint,
	@DeviceName varchar(50),
	@WorkStationNo varchar(20),
	@CommType smallint,
	@Channel varchar(16),
	@Address smallint,
	@BusinessID smallint,
	@SiteID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Park_TollDevice]([DeviceID], [DeviceName], [WorkStationNo], [CommType], [Channel], [Address], [BusinessID], [SiteID], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@DeviceID, @DeviceName, @WorkStationNo, @CommType, @Channel, @Address, @BusinessID, @SiteID, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime)
	SET @TollDevID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Park_TollDevice_Update]
	@TollDevID smallint,
	@DeviceID smallint,
	@DeviceName varchar(50),
	@WorkStationNo varchar(20),
	@CommType smallint,
	@Channel varchar(16),
	@Address smallint,
	@BusinessID smallint,
	@SiteID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Park_TollDevice] SET [DeviceID] = @DeviceID, [DeviceName] = @DeviceName, [WorkStationNo] = @WorkStationNo, [CommType] = @CommType, [Channel] = @Channel, [Address] = @Address, [BusinessID] = @BusinessID, [SiteID] = @SiteID, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [TollDevID] = @TollDevID
GO
CREATE PROCEDURE [dbo].[Park_TollDevice_Delete]
	@TollDevID smallint
AS
	DELETE FROM [Park_TollDevice] WHERE [TollDevID] = @TollDevID
GO
CREATE PROCEDURE [dbo].[Park_TollDevice_GetModel]
	@TollDevID smallint
AS
	SELECT * FROM [Park_TollDevice] WHERE [TollDevID] = @TollDevID
GO
CREATE PROCEDURE [dbo].[Park_TollDevice_GetList]
AS
	SELECT * FROM [Park_TollDevice]
GO
-- Pub_AudioFile (050's PELVOTO.DAL.Pub_AudioFile, through 105's BLL)
CREATE PROCEDURE [dbo].[Pub_AudioFile_Delete]
	@AudoId int
AS
	DELETE FROM [Pub_AudioFile] WHERE [AudoId] = @AudoId
GO
-- Pub_AuditProcessD (050's PELVOTO.DAL.Pub_AuditProcessD, through 105's BLL)
CREATE TABLE [dbo].[Pub_AuditProcessD](
	[AutoId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CheckProcessId] int NULL,
	[PrjNo] varchar(20) NULL,
	[CheckOrder] int NULL,
	[OperId] int NULL,
	[SystemId] smallint NULL,
	[Remark] varchar(100) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[HRMobile] varchar(30) NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessD_ADD]
	@AutoId int OUTPUT,
	@CheckProcessId int,
	@PrjNo varchar(20),
	@CheckOrder int,
	@OperId int,
	@SystemId smallint,
	@Remark varchar(100),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@HRMobile varchar(30)
AS
	INSERT INTO [Pub_AuditProcessD]([CheckProcessId], [PrjNo], [CheckOrder], [OperId], [SystemId], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime], [HRMobile])
	VALUES (@CheckProcessId, @PrjNo, @CheckOrder, @OperId, @SystemId, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime, @HRMobile)
	SET @AutoId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessD_Update]
	@AutoId int,
	@CheckProcessId int,
	@PrjNo varchar(20),
	@CheckOrder int,
	@OperId int,
	@SystemId smallint,
	@Remark varchar(100),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@HRMobile varchar(30)
AS
	UPDATE [Pub_AuditProcessD] SET [CheckProcessId] = @CheckProcessId, [PrjNo] = @PrjNo, [CheckOrder] = @CheckOrder, [OperId] = @OperId, [SystemId] = @SystemId, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [HRMobile] = @HRMobile
	WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessD_Delete]
	@AutoId int
AS
	DELETE FROM [Pub_AuditProcessD] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessD_GetModel]
	@AutoId int
AS
	SELECT * FROM [Pub_AuditProcessD] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessD_GetList]
AS
	SELECT * FROM [Pub_AuditProcessD]
GO
-- Pub_AuditProcessM (050's PELVOTO.DAL.Pub_AuditProcessM, through 105's BLL)
CREATE TABLE [dbo].[Pub_AuditProcessM](
	[CheckProcessId] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CheckProcessNo] varchar(20) NULL,
	[CheckProcessName] varchar(50) NULL,
	[DefProcess] bit NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessM_ADD]
	@CheckProcessId int OUTPUT,
	@CheckProcessNo varchar(20),
	@CheckProcessName varchar(50),
	@DefProcess bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Pub_AuditProcessM]([CheckProcessNo], [CheckProcessName], [DefProcess], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	VALUES (@CheckProcessNo, @CheckProcessName, @DefProcess, @COperID, @CDateTime, @LMOperID, @LMDateTime)
	SET @CheckProcessId = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessM_Update]
	@CheckProcessId int,
	@CheckProcessNo varchar(20),
	@CheckProcessName varchar(50),
	@DefProcess bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Pub_AuditProcessM] SET [CheckProcessNo] = @CheckProcessNo, [CheckProcessName] = @CheckProcessName, [DefProcess] = @DefProcess, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime
	WHERE [CheckProcessId] = @CheckProcessId
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessM_Delete]
	@CheckProcessId int
AS
	DELETE FROM [Pub_AuditProcessM] WHERE [CheckProcessId] = @CheckProcessId
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessM_GetModel]
	@CheckProcessId int
AS
	SELECT * FROM [Pub_AuditProcessM] WHERE [CheckProcessId] = @CheckProcessId
GO
CREATE PROCEDURE [dbo].[Pub_AuditProcessM_GetList]
AS
	SELECT * FROM [Pub_AuditProcessM]
GO
-- Pub_CardReader (050's PELVOTO.DAL.Pub_CardReader, through 105's BLL)
CREATE PROCEDURE [dbo].[Pub_CardReader_ADD]
	@AutoID bigint OUTPUT,
	@CenterCharge bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@CardReaderNo varchar(20),
	@DeviceID smallint,
	@PCNo varchar(20),
	@CommType smallint,
	@Channel varchar(16),
	@Address varchar(16),
	@ReaderType smallint,
	@AutoSend bit
AS
	INSERT INTO [Pub_CardReader]([CenterCharge], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime], [CardReaderNo], [DeviceID], [PCNo], [CommType], [Channel], [Address], [ReaderType], [AutoSend])
	VALUES (@CenterCharge, @Remark, @COperID, @CDateTime, @LMOperID, @LMDateTime, @CardReaderNo, @DeviceID, @PCNo, @CommType, @Channel, @Address, @ReaderType, @AutoSend)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_CardReader_Update]
	@AutoID bigint,
	@CenterCharge bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@CardReaderNo varchar(20),
	@DeviceID smallint,
	@PCNo varchar(20),
	@CommType smallint,
	@Channel varchar(16),
	@Address varchar(16),
	@ReaderType smallint,
	@AutoSend bit
AS
	UPDATE [Pub_CardReader] SET [CenterCharge] = @CenterCharge, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [CardReaderNo] = @CardReaderNo, [DeviceID] = @DeviceID, [PCNo] = @PCNo, [CommType] = @CommType, [Channel] = @Channel, [Address] = @Address, [ReaderType] = @ReaderType, [AutoSend] = @AutoSend
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_CardReader_Delete]
	@AutoID bigint
AS
	DELETE FROM [Pub_CardReader] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_CardReader_GetModel]
	@AutoID bigint
AS
	SELECT * FROM [Pub_CardReader] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_CardReader_GetList]
AS
	SELECT * FROM [Pub_CardReader]
GO
-- Pub_PCSet (050's PELVOTO.DAL.Pub_PCSet, through 105's BLL)
CREATE PROCEDURE [dbo].[Pub_PCSet_ADD]
	@AutoID bigint OUTPUT,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@UserID bigint,
	@PCNo varchar(20),
	@HostName varchar(30),
	@IPAddress varchar(16),
	@PortNo smallint,
	@Location smallint,
	@HasGPS bit,
	@GPSCOM smallint,
	@Remark varchar(50)
AS
	INSERT INTO [Pub_PCSet]([COperID], [CDateTime], [LMOperID], [LMDateTime], [UserID], [PCNo], [HostName], [IPAddress], [PortNo], [Location], [HasGPS], [GPSCOM], [Remark])
	VALUES (@COperID, @CDateTime, @LMOperID, @LMDateTime, @UserID, @PCNo, @HostName, @IPAddress, @PortNo, @Location, @HasGPS, @GPSCOM, @Remark)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_Update]
	@AutoID bigint,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@UserID bigint,
	@PCNo varchar(20),
	@HostName varchar(30),
	@IPAddress varchar(16),
	@PortNo smallint,
	@Location smallint,
	@HasGPS bit,
	@GPSCOM smallint,
	@Remark varchar(50)
AS
	UPDATE [Pub_PCSet] SET [COperID] = @COperID, [CDateTime] = @CDateTime, [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [UserID] = @UserID, [PCNo] = @PCNo, [HostName] = @HostName, [IPAddress] = @IPAddress, [PortNo] = @PortNo, [Location] = @Location, [HasGPS] = @HasGPS, [GPSCOM] = @GPSCOM, [Remark] = @Remark
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_Delete]
	@AutoID bigint
AS
	DELETE FROM [Pub_PCSet] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_GetModel]
	@AutoID bigint
AS
	SELECT * FROM [Pub_PCSet] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_GetList]
AS
	SELECT * FROM [Pub_PCSet]
GO
-- Pub_Site (050's PELVOTO.DAL.Pub_Site, through 105's BLL)
CREATE PROCEDURE [dbo].[Pub_Site_ADD]
	@SiteID smallint OUTPUT,
	@LMOperID smallint,
	@LMDateTime datetime,
	@SiteName varchar(20),
	@SiteTypeID smallint,
	@Background image,
	@PSiteID smallint,
	@Address varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime
AS
	INSERT INTO [Pub_Site]([LMOperID], [LMDateTime], [SiteName], [SiteTypeID], [Background], [PSiteID], [Address], [Remark], [COperID], [CDateTime])
	VALUES (@LMOperID, @LMDateTime, @SiteName, @SiteTypeID, @Background, @PSiteID, @Address, @Remark, @COperID, @CDateTime)
	SET @SiteID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_Site_Update]
	@SiteID smallint,
	@LMOperID smallint,
	@LMDateTime datetime,
	@SiteName varchar(20),
	@SiteTypeID smallint,
	@Background image,
	@PSiteID smallint,
	@Address varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime
AS
	UPDATE [Pub_Site] SET [LMOperID] = @LMOperID, [LMDateTime] = @LMDateTime, [SiteName] = @SiteName, [SiteTypeID] = @SiteTypeID, [Background] = @Background, [PSiteID] = @PSiteID, [Address] = @Address, [Remark] = @Remark, [COperID] = @COperID, [CDateTime] = @CDateTime
	WHERE [SiteID] = @SiteID
GO
CREATE PROCEDURE [dbo].[Pub_Site_Delete]
	@SiteID smallint
AS
	DELETE FROM [Pub_Site] WHERE [SiteID] = @SiteID
GO
CREATE PROCEDURE [dbo].[Pub_Site_GetModel]
	@SiteID smallint
AS
	SELECT * FROM [Pub_Site] WHERE [SiteID] = @SiteID
GO
CREATE PROCEDURE [dbo].[Pub_Site_GetList]
AS
	SELECT * FROM [Pub_Site]
GO
-- Sys_InfoSet (050's PELVOTO.DAL.Sys_InfoSet, through 105's BLL)
CREATE PROCEDURE [dbo].[Sys_InfoSet_Delete]
	@AutoID bigint
AS
	DELETE FROM [Sys_InfoSet] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_GetModel]
	@AutoID bigint
AS
	SELECT * FROM [Sys_InfoSet] WHERE [AutoID] = @AutoID
GO
-- Park_SelfRefund (050's PELVOTO.DAL.Park_SelfRefund, through 105's BLL)
CREATE PROCEDURE [dbo].[Park_SelfRefund_ADD]
	@CardNo varchar(20),
	@RefundMoney decimal(18,2),
	@RefundState tinyint,
	@RefundTime datetime,
	@RefundOrder varchar(50),
	@DeviceName varchar(50)
AS
	INSERT INTO [Park_SelfRefund]([CardNo], [RefundMoney], [RefundState], [RefundTime], [RefundOrder], [DeviceName])
	VALUES (@CardNo, @RefundMoney, @RefundState, @RefundTime, @RefundOrder, @DeviceName)
GO
CREATE PROCEDURE [dbo].[Park_SelfRefund_GetModel]
	@AutoID int
AS
	SELECT * FROM [Park_SelfRefund] WHERE [AutoID] = @AutoID
GO
-- the tables the site's services, 026's deploy repositories and 050's plain SQL read
-- the NRU devices (045's ParkNRUDevice service, 050's Park_NRUDeviceMap)
CREATE TABLE [dbo].[Park_NRUDeviceMap](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IP] varchar(100) NULL,
	[Channel0] smallint NULL,
	[Channel1] smallint NULL,
	[Type] smallint NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[ServerIp] varchar(100) NULL,
	[Port] int NULL,
	[SharePlate0] bit NULL,
	[SharePlate1] bit NULL,
	[ShareChannel02] smallint NULL,
	[ShareChannel03] smallint NULL,
	[ShareChannel04] smallint NULL,
	[ShareChannel12] smallint NULL,
	[ShareChannel13] smallint NULL,
	[ShareChannel14] smallint NULL
)
GO
-- the controllers whose passes need audit approval (019's ParkParameters.AuditControllerNos)
CREATE TABLE [dbo].[Pub_AudioController](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] varchar(20) NULL
)
GO
-- the time groups' week sections (045's Deploy/Ajax/DownloadAreaGrant)
CREATE TABLE [dbo].[Park_TimeSectD](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupID] int NULL,
	[WeekNo] int NULL,
	[Start1] datetime NULL,
	[End1] datetime NULL,
	[Start2] datetime NULL,
	[End2] datetime NULL,
	[Start3] datetime NULL,
	[End3] datetime NULL,
	[Start4] datetime NULL,
	[End4] datetime NULL,
	[Start5] datetime NULL,
	[End5] datetime NULL,
	[Start6] datetime NULL,
	[End6] datetime NULL,
	[Start7] datetime NULL,
	[End7] datetime NULL
)
GO
-- the entries of a pass grant (045's ParkGrant service; Park_GrantM_Copy copies them)
CREATE TABLE [dbo].[Park_GrantD](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantID] int NULL,
	[TimeGroupID] int NULL,
	[IsDeleted] bit NULL,
	[AreaID] int NULL,
	[ControllerNo] varchar(20) NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[CtrlGroupID] int NULL
)
GO
-- the user groups (045's ParkMonthCharge reads one through 050's Park_UserGroupM.GetModel)
CREATE TABLE [dbo].[Park_UserGroupM](
	[GroupID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LMDateTime] datetime NULL,
	[GroupName] varchar(20) NULL,
	[GroupTypeID] smallint NULL,
	[GroupBerth] tinyint NULL,
	[MasterSlave] bit NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[TeamChargeByGroup] smallint NULL,
	[MaxChargeOfMonth] int NULL,
	[ReserveCount] smallint NULL,
	[OutnumberChargeCarType] smallint NULL,
	[NormalChargeCarType] smallint NULL
)
GO
-- the all-in-one displays (045's ParkAllInOne service, 050's Park_AllInOne)
CREATE TABLE [dbo].[Park_AllInOne](
	[ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] varchar(50) NULL,
	[LedAddress] int NULL,
	[PlateDevIp] varchar(30) NULL,
	[FixInfo1] varchar(80) NULL,
	[FixInfo2] varchar(80) NULL,
	[ShowParkingSpace] bit NULL,
	[DelaySecond] smallint NULL,
	[FrontStatic1] varchar(50) NULL,
	[FrontAreaNo1] varchar(20) NULL,
	[FrontContent1] smallint NULL,
	[BackStatic1] varchar(50) NULL,
	[BackAreaNo1] varchar(50) NULL,
	[BackContent1] smallint NULL,
	[FrontStatic2] varchar(50) NULL,
	[FrontContent2] smallint NULL,
	[BackStatic2] varchar(50) NULL,
	[FrontAreaNo2] varchar(20) NULL,
	[BackAreaNo2] varchar(20) NULL,
	[BackContent2] smallint NULL,
	[TempcarHint1] varchar(50) NULL,
	[TempcarHint2] varchar(50) NULL,
	[MonthcarHint1] varchar(50) NULL,
	[MonthcarHint2] varchar(50) NULL,
	[PlayPlateNo] bit NULL,
	[AllInOne4] bit NULL,
	[UseLCD] bit NULL,
	[LCDIp] varchar(50) NULL,
	[FixInfo3] varchar(80) NULL,
	[FixInfo4] varchar(80) NULL,
	[ShowTime] bit NULL,
	[OneCard] bit NULL,
	[LedPlaySound] bit NULL,
	[DoubleColor] bit NULL,
	[SystemType] smallint NULL,
	[LCDSize] smallint NULL,
	[UseCom1] bit NULL,
	[ComName1] varchar(50) NULL,
	[BaudRate1] int NULL,
	[LCDSpeak] bit NULL,
	[PayType] smallint NULL,
	[UpgradePath] varchar(50) NULL,
	[VIPCustomPlay] varchar(50) NULL,
	[VIPCustomDisplay1] varchar(50) NULL,
	[VIPCustomDisplay2] varchar(50) NULL,
	[Volume] smallint NULL,
	[SpeechRate] smallint NULL,
	[OnlyShowTime1] bit NULL,
	[InOutMessage] varchar(100) NULL,
	[LCDCash] bit NULL,
	[LCDIp2] varchar(50) NULL,
	[ReadIC] bit NULL,
	[Line3To2] bit NULL,
	[AllInOneTypeB] smallint NULL,
	[LCDTypeB] bit NULL,
	[DisplayType] smallint NULL,
	[LCDOpenGate] bit NULL,
	[AllInOneFontColorR] smallint NULL,
	[AllInOneFontColorG] smallint NULL,
	[AllInOneFontColorB] smallint NULL,
	[AllInOneFontSize] smallint NULL,
	[AllInOneFontColor16] varchar(50) NULL,
	[LCDSenseCoil] bit NULL,
	[LCDSenseCoilDuration] smallint NULL,
	[CardNumHEX] bit NULL,
	[Antitone] bit NULL,
	[ControllerName] varchar(100) NULL,
	[InOutFlag] int NULL
)
GO
-- the booking time intervals (045's ParkBooking service, 050's Park_BookingTimeInterval)
CREATE TABLE [dbo].[Park_BookingTimeInterval](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TimeInterval] varchar(100) NULL,
	[BeginTime] datetime NULL,
	[EndTime] datetime NULL,
	[AvailibleCount] int NULL,
	[CreateDate] datetime NULL,
	[CreateUserID] int NULL,
	[ModifyDate] datetime NULL,
	[ModifyUserID] int NULL,
	[CreateUser] varchar(100) NULL,
	[ModifyUser] varchar(100) NULL,
	[Remark] varchar(100) NULL
)
GO
-- the coupons merchants bought (045's ParkPurchaseCoupon services, 050's Park_PurchaseCoupon)
CREATE TABLE [dbo].[Park_PurchaseCoupon](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BusinessID] smallint NULL,
	[PresentType] smallint NULL,
	[DiscountRate] int NULL,
	[ExpireTime] datetime NULL,
	[BeforePurchaseTime] int NULL,
	[BeforePurchaseMoney] int NULL,
	[AfterPurchaseTime] int NULL,
	[AfterPurchaseMoney] int NULL,
	[Remark] varchar(200) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[BusinessName] varchar(100) NULL,
	[PresentTypeName] varchar(100) NULL
)
GO
-- the tariff segments (045's ParkTariffM services, 050's Park_TariffMSeg)
CREATE TABLE [dbo].[Park_TariffMSeg](
	[TariffID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaNo] varchar(20) NULL,
	[CarType] int NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[Remark] varchar(50) NULL,
	[CarTypeName] varchar(100) NULL
)
GO
-- 045's Business/ParkVideoGroup/Service1: the video groups and their monitors as the DAL's
-- plain SQL and its Pageation reads name them; the view adds the names of the monitor's workstation, controller and group
CREATE TABLE [dbo].[Park_VideoGroup](
	[GroupId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupName] [varchar](50) NULL,
	[GroupType] [int] NULL,
	[GroupOrder] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_VideoGroupMonitor](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WorkstationNo] [varchar](30) NULL,
	[GroupId] [int] NULL,
	[ControllerNo] [varchar](50) NULL,
	[SerialNumber] [int] NULL,
	[Remark] [varchar](100) NULL
)
GO
CREATE VIEW [dbo].[VW_Park_VideoGroupMonitor] AS
	SELECT M.AutoId, M.WorkstationNo, W.FullName WorkstationName, M.GroupId, M.ControllerNo, C.FullName ControllerName,
		M.SerialNumber, M.Remark, G.GroupType, G.GroupName
	FROM Park_VideoGroupMonitor M
	LEFT JOIN Park_WorkStation W ON W.WorkStationNo = M.WorkstationNo
	LEFT JOIN Park_Controller C ON C.ControllerNo = M.ControllerNo
	LEFT JOIN Park_VideoGroup G ON G.GroupId = M.GroupId
GO
-- a grant copied (050's Park_GrantM.CopyParkGrantM): a new grant of the same name, remark and entries, created by
-- @COperID now; the live entries of the grant (Park_GrantD rows not deleted) go with it. Nothing when there is no such grant.
CREATE PROCEDURE [dbo].[Park_GrantM_Copy]
	@AutoID int,
	@COperID smallint
AS
	IF NOT EXISTS (SELECT 1 FROM [Park_GrantM] WHERE [AutoID] = @AutoID) RETURN 0
	DECLARE @NewID int
	INSERT INTO [Park_GrantM]([GrantName], [IsDeleted], [Remark], [COperID], [CDateTime], [LMOperID], [LMDateTime])
	SELECT [GrantName], 0, [Remark], @COperID, GETDATE(), @COperID, GETDATE() FROM [Park_GrantM] WHERE [AutoID] = @AutoID
	SET @NewID = SCOPE_IDENTITY()
	INSERT INTO [Park_GrantD]([GrantID], [TimeGroupID], [IsDeleted], [AreaID], [ControllerNo])
	SELECT @NewID, [TimeGroupID], 0, [AreaID], [ControllerNo] FROM [Park_GrantD] WHERE [GrantID] = @AutoID AND ISNULL([IsDeleted], 0) = 0
GO
-- the self-service refunds (045's Business/ParkATM/AtmRefund through 050's Park_SelfRefund): a refund owed to a
-- self-service payment (Park_SelfChargeRecord, as 115's kiosk writes it, by its RecordOrder) and the display-terminal
-- charge (Park_LcdCharge) it refunds, whose amount and time the day report by payment type counts as cash
CREATE TABLE [dbo].[Park_SelfRefund](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[RefundMoney] [decimal](18, 2) NULL,
	[RefundState] [int] NULL,
	[RefundTime] [datetime] NULL,
	[Operator] [smallint] NULL,
	[RefundOrder] [varchar](50) NULL,
	[DeviceName] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Park_SelfChargeRecord](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](20) NULL,
	[WorkStationNo] [varchar](20) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[ChargeTime] [datetime] NULL,
	[FeeAmount] [decimal](18, 2) NULL,
	[ActAmount] [decimal](18, 2) NULL,
	[DipenseAmount] [decimal](18, 2) NULL,
	[ActDispenseAmount] [decimal](18, 2) NULL,
	[flag] [int] NULL,
	[PayType] [int] NULL,
	[RecordOrder] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Park_LcdCharge](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OrderNo] [varchar](50) NULL,
	[FullChange] [tinyint] NULL,
	[RefundMoney] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[OperTime] [datetime] NULL
)
GO
CREATE VIEW [dbo].[VW_Park_SelfRefund] AS
	SELECT R.[AutoID], R.[CardNo], R.[RefundMoney], R.[RefundState], R.[RefundTime], R.[Operator], O.[OperName], R.[RefundOrder], R.[DeviceName],
		S.[WorkStationNo], S.[ChargeTime], S.[DipenseAmount]
	FROM Park_SelfRefund R
	LEFT JOIN Park_SelfChargeRecord S ON S.[RecordOrder] = R.[RefundOrder]
	LEFT JOIN Pub_Operator O ON O.[OperID] = R.[Operator]
GO
-- the refund changed (050's Park_SelfRefund.Update): the row of @AutoID takes the given values
CREATE PROCEDURE [dbo].[Proc_Park_SelfRefund]
	@AutoID int,
	@CardNo varchar(20),
	@RefundMoney decimal(18,2),
	@RefundState int,
	@RefundTime datetime,
	@Operator smallint,
	@RefundOrder varchar(50)
AS
	UPDATE [Park_SelfRefund] SET [CardNo] = @CardNo, [RefundMoney] = @RefundMoney, [RefundState] = @RefundState, [RefundTime] = @RefundTime,
		[Operator] = @Operator, [RefundOrder] = @RefundOrder
	WHERE [AutoID] = @AutoID
GO
-- the display-terminal charge of the order refunded: its FullChange and the money refunded
CREATE PROCEDURE [dbo].[Park_LcdCharge_Update]
	@FullChange tinyint,
	@RefundMoney decimal(18,2),
	@OrderNo varchar(50)
AS
	UPDATE [Park_LcdCharge] SET [FullChange] = @FullChange, [RefundMoney] = @RefundMoney WHERE [OrderNo] = @OrderNo
GO
-- the self-service payment of the order refunded: the change it owed (@DipenseAmount) is now given
CREATE PROCEDURE [dbo].[Proc_UpdateSelfChargeRecord]
	@RecordOrder varchar(20),
	@DipenseAmount decimal(18,2)
AS
	UPDATE [Park_SelfChargeRecord] SET [ActDispenseAmount] = @DipenseAmount WHERE [RecordOrder] = @RecordOrder
GO
-- Park_InDataDetail rows deleted by the data-clearing service (045's Business/ParkData) are kept in Park_InDataDetail_Bak with who deleted them, when
CREATE TABLE [dbo].[Park_InDataDetail_Bak](
	[AutoID] [bigint] NULL,
	[CardInID] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InControlAddr] [int] NULL,
	[Photo_In] [varchar](260) NULL,
	[InCanvas_In] [varchar](260) NULL,
	[InLicensePlate] [nvarchar](20) NULL,
	[InRemark] [nvarchar](200) NULL,
	[InControllerNo] [varchar](20) NULL,
	[InControllerName] [nvarchar](50) NULL,
	[AreaID] [int] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [smallint] NULL,
	[ChargeSeqNo] int NULL,
	[IsFree] bit NULL,
	[RecordType] int NULL,
	[BakOperID] [int] NULL,
	[BakDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Park_InDataDetail_DeleteAndBackup]
	@autoId bigint,
	@operId int
AS
	INSERT INTO [Park_InDataDetail_Bak]([AutoID], [CardInID], [CardNo], [InDateTime], [InControlAddr], [Photo_In], [InCanvas_In], [InLicensePlate], [InRemark], [InControllerNo], [InControllerName], [AreaID], [Charge], [Amount], [PayType], [ChargeSeqNo], [IsFree], [RecordType], [BakOperID], [BakDateTime])
	SELECT [AutoID], [CardInID], [CardNo], [InDateTime], [InControlAddr], [Photo_In], [InCanvas_In], [InLicensePlate], [InRemark], [InControllerNo], [InControllerName], [AreaID], [Charge], [Amount], [PayType], [ChargeSeqNo], [IsFree], [RecordType], @operId, GETDATE() FROM [Park_InDataDetail] WHERE [AutoID] = @autoId
	DELETE FROM [Park_InDataDetail] WHERE [AutoID] = @autoId
GO
-- Park_InOutDataDetail rows deleted by the data-clearing service (045's Business/ParkData) are kept in Park_InOutDataDetail_Bak with who deleted them, when
CREATE TABLE [dbo].[Park_InOutDataDetail_Bak](
	[AutoId] [bigint] NULL,
	[ParentID] [varchar](50) NULL,
	[CardNo] [varchar](20) NOT NULL,
	[CardID] [varchar](30) NULL,
	[CardMaterial] [int] NULL,
	[CarType] [int] NULL,
	[AreaID] [int] NULL,
	[InDateTime] [datetime] NULL,
	[OutDateTime] [datetime] NULL,
	[InLicensePlate] [varchar](20) NULL,
	[IsFree] [bit] NULL,
	[ParkTime] [int] NULL,
	[StDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[ChargeTime] [int] NULL,
	[PresentTime] [int] NULL,
	[Charge] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[DiscountParkTime] [int] NULL,
	[DiscountMoney] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[Charger] [int] NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[PayType] [smallint] NULL,
	[Source] [varchar](50) NULL,
	[SourceType] [int] NULL,
	[ChargeSeqNo] int NULL,
	[InControlAddr] int NULL,
	[Photo_In] varchar(260) NULL,
	[InCanvas_In] varchar(260) NULL,
	[Watch_In] int NULL,
	[InRemark] nvarchar(200) NULL,
	[OutControlAddr] int NULL,
	[Photo_Out] varchar(260) NULL,
	[InCanvas_Out] varchar(260) NULL,
	[OutLicensePlate] nvarchar(20) NULL,
	[Watch_Out] int NULL,
	[OutRemark] nvarchar(200) NULL,
	[OutRemarkID] int NULL,
	[Photo_Certificate] varchar(260) NULL,
	[RecordType] int NULL,
	[CurrencyID] int NULL,
	[PsamCardNo] varchar(50) NULL,
	[PayCardNo] varchar(50) NULL,
	[IsCenterCharge] bit NULL,
	[IsOwner] bit NULL,
	[InOutFlag] int NULL,
	[PAutoID] bigint NULL,
	[InPLCType] int NULL,
	[InOutPLCType] int NULL,
	[TollID] int NULL,
	[InControllerNo] varchar(20) NULL,
	[OutControllerNo] varchar(20) NULL,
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
	[HasSend] int NULL,
	[CardInOutID] bigint NULL,
	[Park_InDataDetailID] bigint NULL,
	[BillSN] varchar(50) NULL,
	[ScoreDiscount] decimal(18,2) NULL,
	[ShoppingBillDiscount] decimal(18,2) NULL,
	[OtherDiscount] decimal(18,2) NULL,
	[SendFlag] int NULL,
	[BakOperID] [int] NULL,
	[BakDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Park_InOutDataDetail_DeleteAndBackup]
	@autoId bigint,
	@operId int
AS
	INSERT INTO [Park_InOutDataDetail_Bak]([AutoId], [ParentID], [CardNo], [CardID], [CardMaterial], [CarType], [AreaID], [InDateTime], [OutDateTime], [InLicensePlate], [IsFree], [ParkTime], [StDateTime], [EndDateTime], [ChargeTime], [PresentTime], [Charge], [Amount], [DiscountParkTime], [DiscountMoney], [Discount], [Aeceivable], [Charger], [ChargeDateTime], [ChargeWorkStationNo], [PayType], [Source], [SourceType], [ChargeSeqNo], [InControlAddr], [Photo_In], [InCanvas_In], [Watch_In], [InRemark], [OutControlAddr], [Photo_Out], [InCanvas_Out], [OutLicensePlate], [Watch_Out], [OutRemark], [OutRemarkID], [Photo_Certificate], [RecordType], [CurrencyID], [PsamCardNo], [PayCardNo], [IsCenterCharge], [IsOwner], [InOutFlag], [PAutoID], [InPLCType], [InOutPLCType], [TollID], [InControllerNo], [OutControllerNo], [IsHandIn], [IsHandOut], [IsOffLineIn], [IsOffLineOut], [IsRecgPlateIn], [IsRecgPlateOut], [PhotoIsDel], [PhotoIsSaveLocal], [Remark], [ExchangeId], [PayStatus], [PlatePhoto_In], [PlatePhoto_Out], [Uploaded], [HasSend], [CardInOutID], [Park_InDataDetailID], [BillSN], [ScoreDiscount], [ShoppingBillDiscount], [OtherDiscount], [SendFlag], [BakOperID], [BakDateTime])
	SELECT [AutoId], [ParentID], [CardNo], [CardID], [CardMaterial], [CarType], [AreaID], [InDateTime], [OutDateTime], [InLicensePlate], [IsFree], [ParkTime], [StDateTime], [EndDateTime], [ChargeTime], [PresentTime], [Charge], [Amount], [DiscountParkTime], [DiscountMoney], [Discount], [Aeceivable], [Charger], [ChargeDateTime], [ChargeWorkStationNo], [PayType], [Source], [SourceType], [ChargeSeqNo], [InControlAddr], [Photo_In], [InCanvas_In], [Watch_In], [InRemark], [OutControlAddr], [Photo_Out], [InCanvas_Out], [OutLicensePlate], [Watch_Out], [OutRemark], [OutRemarkID], [Photo_Certificate], [RecordType], [CurrencyID], [PsamCardNo], [PayCardNo], [IsCenterCharge], [IsOwner], [InOutFlag], [PAutoID], [InPLCType], [InOutPLCType], [TollID], [InControllerNo], [OutControllerNo], [IsHandIn], [IsHandOut], [IsOffLineIn], [IsOffLineOut], [IsRecgPlateIn], [IsRecgPlateOut], [PhotoIsDel], [PhotoIsSaveLocal], [Remark], [ExchangeId], [PayStatus], [PlatePhoto_In], [PlatePhoto_Out], [Uploaded], [HasSend], [CardInOutID], [Park_InDataDetailID], [BillSN], [ScoreDiscount], [ShoppingBillDiscount], [OtherDiscount], [SendFlag], @operId, GETDATE() FROM [Park_InOutDataDetail] WHERE [AutoId] = @autoId
	DELETE FROM [Park_InOutDataDetail] WHERE [AutoId] = @autoId
GO
-- the day and month reports VW_Park_InOutDataList runs (045's Report/Day, Report/Month and Report/Customization/Day
-- services), over the charge rows of Park_InOutDataDetail as the day reports above. The _HF forms and the month
-- forms take the operator's query authority: the A or B records (RecordFlag) the operator may see; a record with no
-- mark is an A record, as the pages pass A when the marking is off (RecordFlag stands in Park_InOutDataDetail above).
CREATE PROCEDURE [dbo].[VW_Park_Day_Query]
	@Begin datetime,
	@End datetime
AS
	EXEC VW_Park_Day_Query1 @Begin, @End
GO
CREATE PROCEDURE [dbo].[HF_VW_Park_Day_Query]
	@Begin datetime,
	@End datetime,
	@QueryAuthority varchar(10)
AS
	SELECT CONVERT(varchar(10), ChargeDateTime, 120) AS ChargeDate
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Aeceivable, 0) END) AS Aeceivable
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Discount, 0) END) AS Discount
		,0 AS ScoreDiscount
		,0 AS ShoppingBillDiscount
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Charge, 0) END) AS Charge
		,SUM(CASE WHEN IsFree = 1 THEN ISNULL(Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(CASE WHEN PayType IN (5, 7, 10) THEN 0 ELSE ISNULL(Amount, 0) END) AS Amount
		,SUM(ISNULL(Amount, 0)) AS TTotal
		,SUM(CASE WHEN PayType = 7 THEN ISNULL(Amount, 0) ELSE 0 END) AS WechatAmount
		,SUM(CASE WHEN PayType = 5 THEN ISNULL(Amount, 0) ELSE 0 END) AS AlipayAmount
		,SUM(CASE WHEN PayType = 10 THEN ISNULL(Amount, 0) ELSE 0 END) AS ThirdAmount
	FROM Park_InOutDataDetail
	WHERE ChargeDateTime BETWEEN @Begin AND @End AND ISNULL(RecordFlag, 'A') = @QueryAuthority
	GROUP BY CONVERT(varchar(10), ChargeDateTime, 120)
	ORDER BY ChargeDate
GO
CREATE PROCEDURE [dbo].[VW_Park_Day_WorkStationNo_HF]
	@Begin datetime,
	@End datetime,
	@queryAuthority varchar(10)
AS
	SELECT CONVERT(varchar(10), ChargeDateTime, 120) AS ChargeDate, ChargeWorkStationNo AS WorkstationNo
		,SUM(ISNULL(Aeceivable, 0)) AS Aeceivable, SUM(ISNULL(Discount, 0)) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,SUM(ISNULL(Charge, 0)) AS Charge, SUM(CASE WHEN IsFree = 1 THEN ISNULL(Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(ISNULL(Amount, 0)) AS Amount, 0 AS SelfOvercharged, 0 AS DayCharge, 0 AS NightCharge
	FROM Park_InOutDataDetail
	WHERE ChargeDateTime BETWEEN @Begin AND @End AND ISNULL(RecordFlag, 'A') = @queryAuthority
	GROUP BY CONVERT(varchar(10), ChargeDateTime, 120), ChargeWorkStationNo
	ORDER BY ChargeDate, WorkstationNo
GO
CREATE PROCEDURE [dbo].[VW_Park_Day_OperName_HF]
	@Begin datetime,
	@End datetime,
	@QueryAuthority varchar(10)
AS
	SELECT CONVERT(varchar(10), d.ChargeDateTime, 120) AS ChargeDate, o.OperName
		,SUM(ISNULL(d.Aeceivable, 0)) AS Aeceivable, SUM(ISNULL(d.Discount, 0)) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,SUM(ISNULL(d.Charge, 0)) AS Charge, SUM(CASE WHEN d.IsFree = 1 THEN ISNULL(d.Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(ISNULL(d.Amount, 0)) AS Amount, 0 AS SelfOvercharged, 0 AS DayCharge, 0 AS NightCharge
		,SUM(CASE WHEN d.PayType = 2 THEN 0 ELSE ISNULL(d.Amount, 0) END) AS DZPay
		,SUM(CASE WHEN d.PayType = 2 THEN ISNULL(d.Amount, 0) ELSE 0 END) AS Cash
	FROM Park_InOutDataDetail d LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	WHERE d.ChargeDateTime BETWEEN @Begin AND @End AND ISNULL(d.RecordFlag, 'A') = @QueryAuthority
	GROUP BY CONVERT(varchar(10), d.ChargeDateTime, 120), o.OperName
	ORDER BY ChargeDate, o.OperName
GO
-- the month forms: ChargeMonth is the year and month of the charge as a number (202401); the month list's deferred-pay
-- and display-terminal columns, which the table holds nothing for, come back empty
CREATE PROCEDURE [dbo].[VW_Park_Month_Query]
	@Begin datetime,
	@End datetime
AS
	SELECT YEAR(ChargeDateTime) * 100 + MONTH(ChargeDateTime) AS ChargeMonth
		,SUM(ISNULL(Aeceivable, 0)) AS Aeceivable, SUM(ISNULL(Discount, 0)) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,SUM(ISNULL(Charge, 0)) AS Charge, SUM(CASE WHEN IsFree = 1 THEN ISNULL(Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(ISNULL(Amount, 0)) AS Amount
		,NULL AS AfterPayAeceivable, NULL AS AfterPayDiscount, NULL AS AfterPayScoreDiscount, NULL AS AfterPayShoppingBillDiscount, NULL AS AfterPayCharge
		,NULL AS LCDAeceivable, NULL AS LCDDiscount, NULL AS LCDScoreDiscount, NULL AS LCDShoppingBillDiscount, NULL AS LCDAmount, NULL AS LCDCharge
	FROM Park_InOutDataDetail
	WHERE ChargeDateTime BETWEEN @Begin AND @End
	GROUP BY YEAR(ChargeDateTime) * 100 + MONTH(ChargeDateTime)
	ORDER BY ChargeMonth
GO
CREATE PROCEDURE [dbo].[VW_Park_Month_WorkStationNo]
	@Begin datetime,
	@End datetime,
	@QueryAuthority varchar(10)
AS
	SELECT ChargeWorkStationNo AS WorkstationNo, YEAR(ChargeDateTime) * 100 + MONTH(ChargeDateTime) AS ChargeMonth
		,SUM(ISNULL(Aeceivable, 0)) AS Aeceivable, SUM(ISNULL(Discount, 0)) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,SUM(ISNULL(Charge, 0)) AS Charge, SUM(CASE WHEN IsFree = 1 THEN ISNULL(Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(ISNULL(Amount, 0)) AS Amount, 0 AS SelfOvercharged, 0 AS DayCharge, 0 AS NightCharge
	FROM Park_InOutDataDetail
	WHERE ChargeDateTime BETWEEN @Begin AND @End AND ISNULL(RecordFlag, 'A') = @QueryAuthority
	GROUP BY ChargeWorkStationNo, YEAR(ChargeDateTime) * 100 + MONTH(ChargeDateTime)
	ORDER BY ChargeMonth, WorkstationNo
GO
CREATE PROCEDURE [dbo].[VW_Park_Month_OperName]
	@Begin datetime,
	@End datetime,
	@QueryAuthority varchar(10)
AS
	SELECT o.OperName, YEAR(d.ChargeDateTime) * 100 + MONTH(d.ChargeDateTime) AS ChargeMonth
		,SUM(ISNULL(d.Aeceivable, 0)) AS Aeceivable, SUM(ISNULL(d.Discount, 0)) AS Discount, 0 AS ScoreDiscount, 0 AS ShoppingBillDiscount
		,SUM(ISNULL(d.Charge, 0)) AS Charge, SUM(CASE WHEN d.IsFree = 1 THEN ISNULL(d.Charge, 0) ELSE 0 END) AS FreeCharge
		,SUM(ISNULL(d.Amount, 0)) AS Amount, 0 AS SelfOvercharged, 0 AS DayCharge, 0 AS NightCharge
		,SUM(CASE WHEN d.PayType = 2 THEN ISNULL(d.Amount, 0) ELSE 0 END) AS Cash
	FROM Park_InOutDataDetail d LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	WHERE d.ChargeDateTime BETWEEN @Begin AND @End AND ISNULL(d.RecordFlag, 'A') = @QueryAuthority
	GROUP BY o.OperName, YEAR(d.ChargeDateTime) * 100 + MONTH(d.ChargeDateTime)
	ORDER BY ChargeMonth, o.OperName
GO
-- the shift totals (045's Report/GetChargeByOperId*, Report/ParkExchange and Report/Customization/Charge, 009's
-- ParkChargeService): the charge rows of Park_InOutDataDetail charged in the period, by the operator @operID (any when
-- the page sends none, -1) at the workstation @WSNo (any when empty), counted and summed per operator. The per-item
-- forms give a row per workstation, operator, shift and pay type (the charge item): Count1 the charges, Count2 those
-- let out free, ParkTime the time parked, Price the price the page passes; WorkDate and ExchangeDate the first and last
-- charge of the row.
CREATE PROCEDURE [dbo].[GetChargeByOperId]
	@price decimal(18,2),
	@operID int,
	@beginChargeDateTime datetime,
	@endChargeDateTime datetime,
	@WSNo varchar(30)
AS
	SELECT o.OperName, COUNT(*) AS InCount, SUM(ISNULL(d.Amount, 0)) AS Amount
	FROM Park_InOutDataDetail d LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	WHERE d.ChargeDateTime BETWEEN @beginChargeDateTime AND @endChargeDateTime
		AND (@operID <= 0 OR d.Charger = @operID) AND (ISNULL(@WSNo, '') = '' OR d.ChargeWorkStationNo = @WSNo)
	GROUP BY d.Charger, o.OperName
	ORDER BY o.OperName
GO
CREATE PROCEDURE [dbo].[GetChargeByOperIdAndWsNo]
	@price decimal(18,2),
	@operID int,
	@beginChargeDateTime datetime,
	@endChargeDateTime datetime,
	@WSNo varchar(30)
AS
	SELECT ISNULL(w.FullName, d.ChargeWorkStationNo) AS WorkStationName, o.OperName, e.ExchangeName
		,MIN(d.ChargeDateTime) AS WorkDate, MAX(d.ChargeDateTime) AS ExchangeDate
		,d.PayType AS ChargeItemTypeID, CONVERT(varchar(10), d.PayType) AS ChargeItemType
		,SUM(ISNULL(d.ParkTime, 0)) AS ParkTime, COUNT(*) AS Count1, SUM(CASE WHEN d.IsFree = 1 THEN 1 ELSE 0 END) AS Count2
		,@price AS Price, SUM(ISNULL(d.Amount, 0)) AS Amount, '' AS Remark
	FROM Park_InOutDataDetail d
	LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	LEFT JOIN Park_WorkStation w ON w.WorkStationNo = d.ChargeWorkStationNo
	LEFT JOIN Park_ExchangeSet e ON e.ExchangeID = d.ExchangeId
	WHERE d.ChargeDateTime BETWEEN @beginChargeDateTime AND @endChargeDateTime
		AND (@operID <= 0 OR d.Charger = @operID) AND (ISNULL(@WSNo, '') = '' OR d.ChargeWorkStationNo = @WSNo)
	GROUP BY d.ChargeWorkStationNo, w.FullName, d.Charger, o.OperName, e.ExchangeName, d.PayType
	ORDER BY WorkStationName, o.OperName, d.PayType
GO
CREATE PROCEDURE [dbo].[Proc_Park_GetChargeTotalByOper]
	@price decimal(18,2),
	@operID int,
	@beginChargeDateTime datetime,
	@endChargeDateTime datetime
AS
	EXEC GetChargeByOperIdAndWsNo @price, @operID, @beginChargeDateTime, @endChargeDateTime, ''
GO
-- the charge totals and details of 045's Report/Customization/Charge: a row per operator and pay type (ItemValue, named
-- by the ChargeDetailType setting of that value where there is one); the day and night parts of a charge, which the
-- table holds no column for, come back 0 with the prices the page passes
CREATE PROCEDURE [dbo].[Proc_Park_GetChargeTotal]
	@dayPrice decimal(18,2),
	@nightPrice decimal(18,2),
	@dataType int,
	@detailType varchar(30),
	@beginChargeDateTime datetime,
	@endChargeDateTime datetime,
	@srcType int
AS
	SELECT o.OperName, d.PayType AS ItemValue, ISNULL(MAX(s.ItemName), CONVERT(varchar(10), d.PayType)) AS ItemName
		,COUNT(*) AS TradeTimes, SUM(ISNULL(d.Charge, 0)) AS Charge, SUM(ISNULL(d.Discount, 0)) AS Discount, SUM(ISNULL(d.Amount, 0)) AS Amount
		,SUM(ISNULL(d.ParkTime, 0)) AS ChargeTime, 0 AS DayCharge, 0 AS DayChargeTime, @dayPrice AS DayPrice
		,0 AS NightCharge, 0 AS NightChargeTime, @nightPrice AS NightPrice
	FROM Park_InOutDataDetail d
	LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	LEFT JOIN Sys_InfoSet s ON s.SysType = 'ChargeDetailType' AND s.ItemValue = CONVERT(varchar(10), d.PayType)
	WHERE d.ChargeDateTime BETWEEN @beginChargeDateTime AND @endChargeDateTime
	GROUP BY d.Charger, o.OperName, d.PayType
	ORDER BY o.OperName, d.PayType
GO
CREATE PROCEDURE [dbo].[Proc_Park_GetChargeDetail]
	@dataType int,
	@detailType varchar(30),
	@beginChargeDateTime datetime,
	@endChargeDateTime datetime,
	@srcType int
AS
	SELECT o.OperName, d.PayType AS ItemValue, ISNULL(s.ItemName, CONVERT(varchar(10), d.PayType)) AS ItemName, d.ChargeDateTime
		,d.ChargeWorkStationNo AS WorkStationNo, d.CardNo, ISNULL(d.OutLicensePlate, d.InLicensePlate) AS LicensePlate
		,ISNULL(d.Charge, 0) AS Charge, ISNULL(d.Discount, 0) AS Discount, ISNULL(d.Amount, 0) AS Amount, ISNULL(d.ParkTime, 0) AS ChargeTime
	FROM Park_InOutDataDetail d
	LEFT JOIN Pub_Operator o ON o.OperID = d.Charger
	LEFT JOIN Sys_InfoSet s ON s.SysType = 'ChargeDetailType' AND s.ItemValue = CONVERT(varchar(10), d.PayType)
	WHERE d.ChargeDateTime BETWEEN @beginChargeDateTime AND @endChargeDateTime
	ORDER BY d.ChargeDateTime
GO
-- the traffic chart by controller (045's Reports/Analysis/Handler): the cars in and out counted by the time field the
-- handler builds, over the in and out records its where clauses select, as its own traffic template counts them
CREATE PROCEDURE [dbo].[Park_TrafficAnalysisChartData_GetByController]
	@controllerNo varchar(50),
	@inTimeField varchar(500),
	@inWhere varchar(500),
	@outTimeField varchar(500),
	@outWhere varchar(500),
	@type varchar(30),
	@flag varchar(3)
AS
	EXEC('SELECT TT.Xtime, SUM(TT.YInCount) AS YInCount, SUM(TT.YOutCount) AS YOutCount FROM ('
		+ 'SELECT ' + @inTimeField + ' AS Xtime, COUNT(a.CardInID) AS YInCount, 0 AS YOutCount FROM VW_Park_InDataRecord a WHERE ' + @inWhere + ' GROUP BY ' + @inTimeField
		+ ' UNION SELECT ' + @outTimeField + ' AS Xtime, 0 AS YInCount, COUNT(a.CardInOutID) AS YOutCount FROM vw_Park_InOutData a WHERE ' + @outWhere + ' GROUP BY ' + @outTimeField
		+ ') AS TT GROUP BY TT.Xtime ORDER BY TT.Xtime')
GO
