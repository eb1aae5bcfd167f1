-- databases: Park
-- The blacklist entries and fee queries Bravotra's platform pushes to the console (tordenia.os.Custom.Bravotra BravotraBusiness
-- BravotraBlacklistManagement, SetCostInfo): the columns their SQL writes. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Park_BravotraBlackList](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FactoryCode] [varchar](50) NULL,
	[PlateNo] [nvarchar](20) NULL,
	[BlackListName] [nvarchar](50) NULL,
	[BlackListPhone] [varchar](30) NULL,
	[BlackListRemark] [nvarchar](200) NULL,
	[BlackListState] [int] NULL,
	[BlackListStartDate] [varchar](30) NULL,
	[BlackListEndDate] [varchar](30) NULL,
	[BlackListUuid] [varchar](50) NULL,
	[CreateDate] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_BravotraCostInfo](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FactoryCode] [varchar](50) NULL,
	[PlateNo] [nvarchar](20) NULL,
	[UserUniqCode] [varchar](50) NULL,
	[LaneCode] [varchar](20) NULL,
	[CouponList] [nvarchar](max) NULL,
	[CreateDate] [datetime] NULL
)
GO
