-- databases: AlrorenMonitor
-- Access-management tables and the procedures ALROREN.AM.DAL calls for grants, time sections, controllers and
-- areas (the columns the DAL and entities read and write); plain T-SQL, loaded by stubs/SqlServer. Paging
-- uses the Pageation procedure of 060_TordeNiaCardSystemFunction/db.
CREATE TABLE [dbo].[Acss_GrantM](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantName] [varchar](20) NOT NULL,
	[IsDeleted] [bit] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_ADD]
	@AutoID int OUTPUT,
	@GrantName varchar(20),
	@IsDeleted bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Acss_GrantM]([GrantName],[IsDeleted],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@GrantName,@IsDeleted,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_Update]
	@AutoID int,
	@GrantName varchar(20),
	@IsDeleted bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Acss_GrantM] SET
	[GrantName] = @GrantName,[IsDeleted] = @IsDeleted,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_Delete]
	@AutoID int
AS
	DELETE FROM [Acss_GrantM] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_GetModel]
	@AutoID int
AS
	SELECT AutoID,GrantName,IsDeleted,Remark,COperID,CDateTime,LMOperID,LMDateTime FROM [Acss_GrantM] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_GetList]
AS
	SELECT AutoID,GrantName,IsDeleted,Remark,COperID,CDateTime,LMOperID,LMDateTime FROM [Acss_GrantM]
GO
CREATE TABLE [dbo].[Acss_TimeSectD](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupID] [tinyint] NOT NULL,
	[WeekNo] [tinyint] NOT NULL,
	[Start1] [datetime] NULL, [End1] [datetime] NULL, [EnterCount1] [smallint] NULL, [OutCount1] [smallint] NULL,
	[Start2] [datetime] NULL, [End2] [datetime] NULL, [EnterCount2] [smallint] NULL, [OutCount2] [smallint] NULL,
	[Start3] [datetime] NULL, [End3] [datetime] NULL, [EnterCount3] [smallint] NULL, [OutCount3] [smallint] NULL,
	[Start4] [datetime] NULL, [End4] [datetime] NULL, [EnterCount4] [smallint] NULL, [OutCount4] [smallint] NULL,
	[Start5] [datetime] NULL, [End5] [datetime] NULL, [EnterCount5] [smallint] NULL, [OutCount5] [smallint] NULL,
	[Start6] [datetime] NULL, [End6] [datetime] NULL, [EnterCount6] [smallint] NULL, [OutCount6] [smallint] NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_TimeSectD_GetModelByGroupID]
	@GroupID int,
	@WeekNo int
AS
	SELECT * FROM [Acss_TimeSectD] WHERE GroupID = @GroupID AND WeekNo = @WeekNo
GO
CREATE TABLE [dbo].[Acss_Controller](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[WorkStationNo] [varchar](20) NULL,
	[NodeNo] [varchar](20) NULL,
	[DeviceID] [int] NULL,
	[CommType] [int] NULL,
	[Channel] [varchar](50) NULL,
	[Address] [smallint] NULL,
	[LogicAddr] [int] NULL,
	[CompanyName] [varchar](50) NULL,
	[AreaIDS] [varchar](200) NULL,
	[Remark] [varchar](50) NULL,
	[AreaNo] [varchar](20) NULL,
	[FullName] [varchar](100) NULL,
	[MainCtrlNo] [varchar](20) NULL,
	[MagnetTime] [int] NULL,
	[ControllerLastRecordIndex] [int] NULL,
	[NeedQueryDoorStatus] [bit] NULL,
	[DoorStatusQueryInterval] [int] NULL,
	[FireAlert] [bit] NULL,
	[CheckAttendance] [bit] NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_Controller_GetList]
AS
	SELECT * FROM [Acss_Controller]
GO
CREATE TABLE [dbo].[Acss_AreaParams](
	[AreaID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaNo] [varchar](20) NOT NULL,
	[AreaName] [varchar](50) NULL,
	[AreaIDS] [varchar](200) NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_AreaParams_GetList]
AS
	SELECT * FROM [Acss_AreaParams]
GO
CREATE TABLE [dbo].[Acss_CardInfo](
	[CardNo] [varchar](20) NOT NULL PRIMARY KEY,
	[CardTypeID] [smallint] NULL,
	[UserGroupID] [smallint] NULL,
	[CardStatus] [smallint] NULL,
	[IsMasterCard] [bit] NULL,
	[HasPsw] [bit] NULL,
	[Psw] [varchar](6) NULL,
	[HolidayLevel] [smallint] NULL,
	[AllGrant] [bit] NULL,
	[GrantID] [int] NULL,
	[StartDate] [datetime] NULL,
	[ExpiryDate] [datetime] NULL,
	[IssueDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[GrantStr] [varchar](250) NULL,
	[AllCounsGrant] [bit] NULL,
	[CounsGrantID] [int] NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_CardInfo_ADD]
	@CardNo varchar(20),
	@CardTypeID smallint,
	@UserGroupID smallint,
	@CardStatus smallint,
	@IsMasterCard bit,
	@HasPsw bit,
	@Psw varchar(6),
	@HolidayLevel smallint,
	@AllGrant bit,
	@GrantID int,
	@StartDate datetime,
	@ExpiryDate datetime,
	@IssueDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@GrantStr varchar(250),
	@AllCounsGrant bit,
	@CounsGrantID int
AS
	INSERT INTO [Acss_CardInfo]([CardNo],[CardTypeID],[UserGroupID],[CardStatus],[IsMasterCard],[HasPsw],[Psw],[HolidayLevel],[AllGrant],[GrantID],[StartDate],[ExpiryDate],[IssueDateTime],[LMOperID],[LMDateTime],[GrantStr],[AllCounsGrant],[CounsGrantID])
	VALUES (@CardNo,@CardTypeID,@UserGroupID,@CardStatus,@IsMasterCard,@HasPsw,@Psw,@HolidayLevel,@AllGrant,@GrantID,@StartDate,@ExpiryDate,@IssueDateTime,@LMOperID,@LMDateTime,@GrantStr,@AllCounsGrant,@CounsGrantID)
GO
CREATE PROCEDURE [dbo].[Acss_CardInfo_GetModel]
	@CardNo varchar(20)
AS
	SELECT * FROM [Acss_CardInfo] WHERE CardNo = @CardNo
GO
-- cards inside an area (anti-passback) and the card register they join to (Pub_CardInfo as the MELTERIA DAL schema has it, with the cancel reason the shared card service writes)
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
