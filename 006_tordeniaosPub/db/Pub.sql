-- Tables and procedures the tordenia.os.Pub services read and write that no other part's schema holds in
-- the form they use. Pub_HR_Dept: the Role DAL's columns plus the sync, spelling-code, status and third-party
-- columns DeptDaoSqlServer reads; the device tree (Pub_DeviceInfo, names by Pub_DeviceType).
-- Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Pub_HR_Dept](
	[DeptID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DeptName] [varchar](100) NOT NULL,
	[PDeptID] [smallint] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[OrgType] [int] NOT NULL DEFAULT 0,
	[CheckAttendance] [bit] NULL,
	[IsSubsidy] [bit] NULL,
	[SyncType] [int] NULL,
	[SyncVersion] [int] NULL,
	[PYCode] [varchar](50) NULL,
	[WBCode] [varchar](50) NULL,
	[Status] [int] NOT NULL DEFAULT 1,
	[ThirdpartyId] [varchar](50) NULL,
	[ThirdpartyDataId] [varchar](50) NULL,
	[ThirdpartyPID] [varchar](50) NULL,
	[ThisLeader] [varchar](50) NULL,
	[SuperLeader] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Pub_DeviceType](
	[DeviceTypeID] [int] NOT NULL,
	[LangID] [int] NOT NULL,
	[DeviceTypeName] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Pub_DeviceInfo](
	[DeviceID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DeviceName] [varchar](100) NOT NULL,
	[DeviceTypeID] [int] NULL,
	[PDeviceID] [int] NULL,
	[ModuleID] [int] NULL,
	[SiteID] [int] NULL,
	[Description] [varchar](200) NULL,
	[Remark] [varchar](200) NULL,
	[RealDeviceID] [int] NULL,
	[AliasName] [varchar](100) NULL,
	[Status] [int] NULL,
	[StartDate] [datetime] NULL
)
GO
-- the visitors' companies (ExamineCompanyDaoSqlServer; the visitor queries of GuestInfoDaoSqlServer / GuestOrderDaoSqlServer join it)
CREATE TABLE [dbo].[Pub_ExamineCompany](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FullName] [nvarchar](100) NULL,
	[RoomID] [int] NULL,
	[AbbrCode] [varchar](50) NULL,
	[ContactPerson] [nvarchar](50) NULL,
	[PhoneNo] [varchar](30) NULL,
	[EcoType] [int] NULL,
	[RegisteredMoney] [decimal](18, 2) NULL,
	[RegisteredCounty] [nvarchar](50) NULL,
	[LegalRepresentative] [nvarchar](50) NULL,
	[CompanyOwner] [nvarchar](50) NULL,
	[Insway] [int] NULL,
	[TradeType] [int] NULL,
	[CompanyLicence] [varchar](50) NULL,
	[OtherID] [varchar](64) NULL,
	[UnitNumber] [varchar](50) NULL
)
GO
