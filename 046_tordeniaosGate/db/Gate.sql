-- databases: Park
-- Tables the tordenia.os.Gate card service reads: the gate's card register (Gate_CardInfo) joined to the
-- card register (Pub_CardInfo as the access DAL schema has it, plus the source user column), the type names
-- (Sys_TypeList, with the columns of both other schemas that hold it) and the user groups (Park_UserGroupM).
-- Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Gate_CardInfo](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NOT NULL,
	[CardTypeID] [int] NULL,
	[UserGroupID] [int] NULL,
	[CardStatus] [int] NULL,
	[IsMasterCard] [bit] NULL,
	[HasPsw] [bit] NULL,
	[Psw] [varchar](20) NULL,
	[AllGrant] [bit] NULL,
	[GrantID] [int] NULL,
	[StartDate] [datetime] NULL,
	[ExpiryDate] [datetime] NULL,
	[IssueDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[UploadStatus] [int] NULL
)
GO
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
CREATE TABLE [dbo].[Sys_TypeList](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](50) NOT NULL,
	[ItemID] [int] NOT NULL,
	[ItemName] [varchar](50) NULL,
	[ItemValue] [nvarchar](100) NULL,
	[LangID] [int] NULL,
	[CardTypeItemId] varchar(20) NULL
)
GO
CREATE TABLE [dbo].[Park_UserGroupM](
	[GroupID] [int] NOT NULL PRIMARY KEY,
	[GroupName] [varchar](50) NULL,
	[GroupBerth] int NULL
)
GO
