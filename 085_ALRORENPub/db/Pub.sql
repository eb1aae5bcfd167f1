-- databases: Park
-- Tables the shared services (ALROREN.Pub) read and write: system settings (Sys_InfoSet, as the MELTERIA DAL
-- schema has it), and what a card cancel touches besides the card (Park_InData, Pub_CardOperate, Sys_OperLog;
-- Park_InData and Sys_OperLog as the Role DAL schema has them, Park_InData with the plate and card material).
-- Visitor orders and visitors (Pub_ExamineOrder as the MELTERIA DAL schema has it; Pub_ExamineUser with the
-- enable flag the guest service sets and the identity its visitor check matches). The card register Pub_CardInfo stands in 004_ALRORENAMDAL/db. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Sys_InfoSet](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](20) NOT NULL,
	[ItemName] [varchar](100) NOT NULL,
	[ItemValue] [varchar](100) NULL
)
GO
CREATE TABLE [dbo].[Park_InData](
	[AutoID] [int] NOT NULL,
	[ParkCode] [varchar](20) NULL,
	[CardNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InPic] [varchar](260) NULL,
	[LicensePlate] [varchar](20) NULL,
	[CardMaterial] [smallint] NULL,
	[SendFlag] [int] NULL
)
GO
CREATE TABLE [dbo].[Pub_CardOperate](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[OperDateTime] [datetime] NULL,
	[CardOperType] [smallint] NULL,
	[OperID] [smallint] NULL,
	[ClearReason] [varchar](100) NULL
)
GO
CREATE TABLE [dbo].[Sys_OperLog](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ErrorID] [int] NULL,
	[ErrorDesc] [varchar](100) NULL,
	[OperID] [smallint] NULL,
	[OperDateTime] [datetime] NULL,
	[WorkStationNo] [varchar](20) NULL,
	[LogID1] [char](8) NULL,
	[LogID2] [int] NULL,
	[LogID3] [int] NULL,
	[Description] [varchar](100) NULL,
	[OperResult] [tinyint] NULL
)
GO
CREATE TABLE [dbo].[Pub_ExamineOrder](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](30) NOT NULL,
	[CardNo] [varchar](20) NULL,
	[CheckState] [smallint] NULL,
	[CheckUserID] [int] NULL,
	[CheckDate] [datetime] NULL,
	[CheckStateInfo] [varchar](128) NULL,
	[ApplyPersonCheckState] [smallint] NULL,
	[ApplyPersonCheckDate] [datetime] NULL,
	[ApplyPersonCheckInfo] [varchar](128) NULL,
	[COperID] [smallint] NULL,
	[CallBackState] [smallint] NULL,
	[CallBackCOperID] [int] NULL,
	[CallBackCDateTime] [datetime] NULL,
	[Remark] [varchar](64) NULL,
	[ApplyDate] [datetime] NULL,
	[UsefulDate] [datetime] NULL,
	[InvaliDate] [datetime] NULL,
	[ExamineCompanyID] [int] NULL,
	[ApplyPersonID] [int] NULL,
	[ApplyCausation] [varchar](256) NULL,
	[ExamineUserID] [int] NULL,
	[BindType] [smallint] NULL,
	[VisitedCell] [int] NULL,
	[UseCount] [int] NULL
)
GO
CREATE TABLE [dbo].[Pub_ExamineUser](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserName] [nvarchar](50) NULL,
	[Mobile] [varchar](20) NULL,
	[CompanyID] [int] NULL,
	[IsEnable] [bit] NULL,
	[IdentityType] [int] NULL,
	[IdentityNo] [varchar](50) NULL
)
GO
-- The park layer (ALROREN.Park): manual gate openings, and centre payments made outside the park, as its services read
-- them (the other park tables it reads stand in 005_tordeniaosPark/db, 050_PELVOTODAL/db and 079_TordeNiaCardSystemRoleDAL/db).
CREATE TABLE [dbo].[Park_ManualOpen](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[NearCardInId] [bigint] NULL,
	[OccurDateTime] [datetime] NULL,
	[ControllerNo] [varchar](20) NULL,
	[WorkStationNo] [varchar](20) NULL,
	[OperType] [nvarchar](50) NULL,
	[OperID] [int] NULL,
	[OperName] [nvarchar](30) NULL,
	[InOutFlag] [int] NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[UploadStatus] [int] NULL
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
-- the park sites a centre client serves (the client's Fenvelor park data sync lists them with their own databases; its booking
-- gateway signs with each site's data-centre key)
CREATE TABLE [dbo].[Pub_Code](
	[ID] [int] NOT NULL PRIMARY KEY,
	[Name] [nvarchar](50) NULL,
	[DBConnection] [varchar](500) NULL,
	[FileServerUploadPath] [varchar](260) NULL,
	[FileServerIISAddress] [varchar](260) NULL,
	[DataCenterServiceAddress] [varchar](260) NULL,
	[DataCenterServiceKey] [varchar](100) NULL
)
GO
-- monthly cards applied for and paid online (as the cloud's card DAO has them), with what the park has told the cloud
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
-- face compare records (FaceDaoSqlServer): the columns of the AM DAL's Acss_VIORecord, with the upload flag and time
-- the centre's face record report jobs set
CREATE TABLE [dbo].[Acss_VIORecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NULL,
	[RecordID] [bigint] NULL,
	[CompareType] [smallint] NULL,
	[UUID] [varchar](40) NULL,
	[UserName] [varchar](20) NULL,
	[CardType] [smallint] NULL,
	[CardID] [varchar](20) NULL,
	[Location] [varchar](50) NULL,
	[CapturedImg] [varchar](max) NULL,
	[CompareImg] [varchar](max) NULL,
	[Similarity] [decimal](18, 2) NULL,
	[Threshold] [decimal](18, 2) NULL,
	[FaceContrast] [bit] NULL,
	[CompareDateTime] [datetime] NULL,
	[UploadStatus] [smallint] NULL,
	[UploadTime] [datetime] NULL
)
GO
