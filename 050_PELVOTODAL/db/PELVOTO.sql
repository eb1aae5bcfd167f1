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
	[CarTypeID] int NULL
)
GO
CREATE TABLE [dbo].[Park_Calendar](
	[Year] [int] NOT NULL,
	[Month] [int] NOT NULL,
	[Day] [int] NOT NULL,
	[DayType] [int] NOT NULL
)
GO
CREATE TABLE [dbo].[Park_TariffM](
	[TariffID] [int] NOT NULL PRIMARY KEY,
	[AreaNo] [varchar](20) NULL,
	[CarType] [int] NULL,
	[ChargeMode] [int] NULL,
	[MaxCharge] [int] NULL,
	[LastGenTime] [datetime] NULL,
	[Generated] [bit] NULL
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
CREATE TABLE [dbo].[Pub_CardInfo](
	[CardNo] [varchar](20) NOT NULL PRIMARY KEY,
	[CardID] [varchar](30) NULL,
	[CardMaterial] [int] NULL,
	[NumNo] [varchar](20) NULL,
	[CardStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_CardInfo](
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
	[Reserved] [bit] NULL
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
	[SendFlag] int NULL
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
	[LMDateTime] [datetime] NULL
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
	[SiteID] [smallint] NOT NULL PRIMARY KEY,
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
-- ==== issue 48 (045 Business/ParkVideoGroup/Service1): the video groups and their monitors as the DAL's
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
-- the controllers whose passes are audited (019 ParkParameters' audit-controller setting, read by ParkInOutParams/ParamsService)
CREATE TABLE [dbo].[Pub_AudioController](
	[ControllerNo] [varchar](50) NOT NULL PRIMARY KEY
)
GO
-- ==== end issue 48
