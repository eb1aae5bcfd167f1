-- databases: Park
-- The OA approvals Talrato's OA server gives the console (tordenia.os.Custom.Talrato OaCarDaoSqlServer, OaPersonDaoSqlServer):
-- OaID and OaType name the OA form's record; Status 0 until the console has synced it. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Talrato_OaCar](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OaID] [bigint] NOT NULL,
	[PlateNo] [nvarchar](20) NULL,
	[PlateType] [nvarchar](50) NULL,
	[BeginDate] [varchar](30) NULL,
	[EndDate] [varchar](30) NULL,
	[OaType] [int] NOT NULL,
	[GrantID] [int] NULL,
	[Applicant] [nvarchar](50) NULL,
	[Tel] [varchar](30) NULL,
	[Status] [int] NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[Talrato_OaPerson](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OaID] [bigint] NOT NULL,
	[UserName] [nvarchar](50) NULL,
	[BeginDate] [varchar](30) NULL,
	[EndDate] [varchar](30) NULL,
	[OaType] [int] NOT NULL,
	[Status] [int] NOT NULL DEFAULT 0
)
GO
