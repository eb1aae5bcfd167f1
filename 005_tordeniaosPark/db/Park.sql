-- Tables the tordenia.os.Park card and operator services read beside the card register (Pub_CardInfo, Sys_TypeList and
-- Park_UserGroupM ship with 046): the park card (Park_CardInfo), the car bound to a card (Park_CarInfo) and
-- the monthly tariffs (Park_MonthTariff); the columns are those CardDaoSqlServer reads and writes.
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
	[StoredLtdCarTypeID] [int] NULL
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
	[PlateColor2] [nvarchar](10) NULL
)
GO
CREATE TABLE [dbo].[Park_MonthTariff](
	[TariffID] [int] NOT NULL PRIMARY KEY,
	[TariffName] [nvarchar](50) NULL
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
