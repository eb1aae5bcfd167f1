-- databases: Park
-- The people and attendance cards Zalronia's HR platform pushes to the console (tordenia.os.Custom.Zalronia PersonnelBusiness,
-- AttendanceBusiness and PersonnelCardDaoSqlServer): the columns their SQL reads and writes. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Acss_PersonnelInfo](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PersonNo] [varchar](50) NULL,
	[PersonName] [nvarchar](50) NULL,
	[PersonnelArea] [nvarchar](50) NULL,
	[PersonnelAreaDesc] [nvarchar](100) NULL,
	[OrganizationUnit] [nvarchar](50) NULL,
	[OrganizationUnitDesc] [nvarchar](100) NULL,
	[Opera] [varchar](10) NULL,
	[CreateDate] [datetime] NULL,
	[Status] [int] NULL
)
GO
CREATE TABLE [dbo].[Acss_AttendanceInfo](
	[AutoId] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PersonNo] [varchar](50) NULL,
	[CardNo] [varchar](50) NULL,
	[CreateDate] [datetime] NULL,
	[Status] [int] NULL
)
GO
