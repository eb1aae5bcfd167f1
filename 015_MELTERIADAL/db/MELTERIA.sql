-- databases: Melteria, CardSystem, AlrorenMonitor, AlrorenElevator, Park
-- MELTERIA one-card tables and the procedures MELTERIA.DAL calls for the jobs the tests follow: door grants
-- (Acss_GrantM) and system settings (Sys_InfoSet), with the columns the DAL and entities read and write;
-- plain T-SQL, loaded by stubs/SqlServer. Paging uses the Pageation procedure of 060_TordeNiaCardSystemFunction/db.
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
CREATE TABLE [dbo].[Sys_InfoSet](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](20) NOT NULL,
	[ItemName] [varchar](100) NOT NULL,
	[ItemValue] [varchar](100) NULL
)
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_ADD]
	@AutoID bigint OUTPUT,
	@SysType varchar(20),
	@ItemName varchar(100),
	@ItemValue varchar(100)
AS
	INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES (@SysType,@ItemName,@ItemValue)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_Update]
	@AutoID bigint,
	@SysType varchar(20),
	@ItemName varchar(100),
	@ItemValue varchar(100)
AS
	UPDATE [Sys_InfoSet] SET [SysType] = @SysType,[ItemName] = @ItemName,[ItemValue] = @ItemValue WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_GetList]
AS
	SELECT AutoID,SysType,ItemName,ItemValue FROM [Sys_InfoSet]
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
	[UseCount] [int] NULL,
	[QrCode] varchar(200) NULL,
	[UploadStatus] int NULL,
	[UploadTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_ExamineOrder_ADD]
	@AutoID int OUTPUT, @CardNo varchar(20), @CheckState smallint, @CheckUserID int, @CheckDate datetime, @CheckStateInfo varchar(128),
	@ApplyPersonCheckState smallint, @ApplyPersonCheckDate datetime, @ApplyPersonCheckInfo varchar(128), @COperID smallint, @CallBackState smallint,
	@AudioNo varchar(30), @CallBackCOperID int, @CallBackCDateTime datetime, @Remark varchar(64), @ApplyDate smalldatetime, @UsefulDate datetime,
	@InvaliDate datetime, @ExamineCompanyID int, @ApplyPersonID int, @ApplyCausation varchar(256), @ExamineUserID int, @BindType smallint, @VisitedCell int
AS
	INSERT INTO [Pub_ExamineOrder]([CardNo],[CheckState],[CheckUserID],[CheckDate],[CheckStateInfo],[ApplyPersonCheckState],[ApplyPersonCheckDate],
		[ApplyPersonCheckInfo],[COperID],[CallBackState],[AudioNo],[CallBackCOperID],[CallBackCDateTime],[Remark],[ApplyDate],[UsefulDate],[InvaliDate],
		[ExamineCompanyID],[ApplyPersonID],[ApplyCausation],[ExamineUserID],[BindType],[VisitedCell],[UseCount])
	VALUES (@CardNo,@CheckState,@CheckUserID,@CheckDate,@CheckStateInfo,@ApplyPersonCheckState,@ApplyPersonCheckDate,
		@ApplyPersonCheckInfo,@COperID,@CallBackState,@AudioNo,@CallBackCOperID,@CallBackCDateTime,@Remark,@ApplyDate,@UsefulDate,@InvaliDate,
		@ExamineCompanyID,@ApplyPersonID,@ApplyCausation,@ExamineUserID,@BindType,@VisitedCell,0)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Pub_ExamineOrder_Update]
	@AutoID int, @CardNo varchar(20), @CheckState smallint, @CheckUserID int, @CheckDate datetime, @CheckStateInfo varchar(128),
	@ApplyPersonCheckState smallint, @ApplyPersonCheckDate datetime, @ApplyPersonCheckInfo varchar(128), @COperID smallint, @CallBackState smallint,
	@AudioNo varchar(30), @CallBackCOperID int, @CallBackCDateTime datetime, @Remark varchar(64), @ApplyDate smalldatetime, @UsefulDate datetime,
	@InvaliDate datetime, @ExamineCompanyID int, @ApplyPersonID int, @ApplyCausation varchar(256), @ExamineUserID int, @BindType smallint, @UseCount int, @VisitedCell int
AS
	UPDATE [Pub_ExamineOrder] SET [CardNo] = @CardNo,[CheckState] = @CheckState,[CheckUserID] = @CheckUserID,[CheckDate] = @CheckDate,
		[CheckStateInfo] = @CheckStateInfo,[ApplyPersonCheckState] = @ApplyPersonCheckState,[ApplyPersonCheckDate] = @ApplyPersonCheckDate,
		[ApplyPersonCheckInfo] = @ApplyPersonCheckInfo,[COperID] = @COperID,[CallBackState] = @CallBackState,[AudioNo] = @AudioNo,
		[CallBackCOperID] = @CallBackCOperID,[CallBackCDateTime] = @CallBackCDateTime,[Remark] = @Remark,[ApplyDate] = @ApplyDate,
		[UsefulDate] = @UsefulDate,[InvaliDate] = @InvaliDate,[ExamineCompanyID] = @ExamineCompanyID,[ApplyPersonID] = @ApplyPersonID,
		[ApplyCausation] = @ApplyCausation,[ExamineUserID] = @ExamineUserID,[BindType] = @BindType,[UseCount] = @UseCount,[VisitedCell] = @VisitedCell
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_ExamineOrder_GetModel]
	@AutoID int
AS
	SELECT * FROM [Pub_ExamineOrder] WHERE AutoID = @AutoID
GO
-- the all-cards view, kept as a table here: the card, its holder and company, and the columns the checks read
CREATE TABLE [dbo].[VW_CardInfoAll](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](20) NULL,
	[NumNo] [varchar](20) NULL,
	[CardStatus] [smallint] NULL,
	[CardMaterial] [int] NULL,
	[UserID] [int] NULL,
	[UserNo] [varchar](20) NULL,
	[FstName] [nvarchar](50) NULL,
	[CompanyID] [int] NULL,
	[CompanyName] [nvarchar](100) NULL,
	[StartDateTime] [datetime] NULL,
	[ExpiryDate] [datetime] NULL,
	[AcssExpiryDate] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Acss_TimeSectD](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupID] [tinyint] NOT NULL,
	[WeekNo] [tinyint] NOT NULL,
	[Start1] [datetime] NULL, [End1] [datetime] NULL,
	[Start2] [datetime] NULL, [End2] [datetime] NULL,
	[Start3] [datetime] NULL, [End3] [datetime] NULL,
	[Start4] [datetime] NULL, [End4] [datetime] NULL,
	[Start5] [datetime] NULL, [End5] [datetime] NULL,
	[Start6] [datetime] NULL, [End6] [datetime] NULL,
	-- the entry and exit counts of each section, which ALROREN.AM.DAL's reader (the monitor server's cache) reads
	[EnterCount1] [smallint] NULL, [OutCount1] [smallint] NULL, [EnterCount2] [smallint] NULL, [OutCount2] [smallint] NULL,
	[EnterCount3] [smallint] NULL, [OutCount3] [smallint] NULL, [EnterCount4] [smallint] NULL, [OutCount4] [smallint] NULL,
	[EnterCount5] [smallint] NULL, [OutCount5] [smallint] NULL, [EnterCount6] [smallint] NULL, [OutCount6] [smallint] NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_TimeSectD_ADD]
	@AutoID smallint OUTPUT,
	@GroupID tinyint, @WeekNo tinyint,
	@Start1 datetime, @End1 datetime, @Start2 datetime, @End2 datetime, @Start3 datetime, @End3 datetime,
	@Start4 datetime, @End4 datetime, @Start5 datetime, @End5 datetime, @Start6 datetime, @End6 datetime
AS
	INSERT INTO [Acss_TimeSectD]([GroupID],[WeekNo],[Start1],[End1],[Start2],[End2],[Start3],[End3],[Start4],[End4],[Start5],[End5],[Start6],[End6])
	VALUES (@GroupID,@WeekNo,@Start1,@End1,@Start2,@End2,@Start3,@End3,@Start4,@End4,@Start5,@End5,@Start6,@End6)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Acss_TimeSectD_Update]
	@AutoID smallint,
	@GroupID tinyint, @WeekNo tinyint,
	@Start1 datetime, @End1 datetime, @Start2 datetime, @End2 datetime, @Start3 datetime, @End3 datetime,
	@Start4 datetime, @End4 datetime, @Start5 datetime, @End5 datetime, @Start6 datetime, @End6 datetime
AS
	UPDATE [Acss_TimeSectD] SET [GroupID] = @GroupID,[WeekNo] = @WeekNo,[Start1] = @Start1,[End1] = @End1,[Start2] = @Start2,[End2] = @End2,
	[Start3] = @Start3,[End3] = @End3,[Start4] = @Start4,[End4] = @End4,[Start5] = @Start5,[End5] = @End5,[Start6] = @Start6,[End6] = @End6
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_TimeSectD_GetModel]
	@AutoID smallint
AS
	SELECT * FROM [Acss_TimeSectD] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_TimeSectD_GetModelByGroupID]
	@GroupID int,
	@WeekNo int
AS
	SELECT * FROM [Acss_TimeSectD] WHERE GroupID = @GroupID AND WeekNo = @WeekNo
GO
CREATE TABLE [dbo].[Pub_HR_User](
	[UserID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserNo] [varchar](20) NOT NULL,
	[FstName] [nvarchar](50) NULL,
	[Gender] [int] NULL,
	[EnableStudentAttendanceTotal] [bit] NULL,
	[SndName] nvarchar(50) NULL,
	[IdentityType] int NULL,
	[IdentityNo] varchar(50) NULL,
	[Mobile] varchar(20) NULL,
	[EmployeeType] int NULL,
	[PersonNo] varchar(50) NULL,
	[CompanyName] nvarchar(100) NULL,
	[OtherID] varchar(64) NULL,
	[PersonCode] varchar(64) NULL,
	-- the further columns tordenia.os.Pub's UserDaoSqlServer reads and writes
	[AutoID] int NULL,
	[DeptID] int NULL,
	[Birthday] datetime NULL,
	[DutyID] int NULL,
	[PostID] int NULL,
	[HomePhone] varchar(30) NULL,
	[HomeAddr] nvarchar(200) NULL,
	[HomePCode] varchar(20) NULL,
	[OfficePhone] varchar(30) NULL,
	[CompanyAddr] nvarchar(200) NULL,
	[CompanyPCode] varchar(20) NULL,
	[Email] varchar(100) NULL,
	[SOSName] nvarchar(50) NULL,
	[SOSPhone] varchar(30) NULL,
	[SOSAddr] nvarchar(200) NULL,
	[BankID] int NULL,
	[Account] varchar(50) NULL,
	[UserStatus] int NULL,
	[Psw] varchar(50) NULL,
	[OperDateTime] datetime NULL,
	[Remark] nvarchar(200) NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[Photo] image NULL,
	[RoomID] int NULL,
	[CarDot] varchar(50) NULL,
	[HasSend] bit NULL,
	[CitizenType] int NULL,
	[Census] nvarchar(100) NULL,
	[EntrancePersonType] varchar(20) NULL,
	[UserUploadStatus] int NULL,
	[ThirdpartyPID] varchar(64) NULL,
	[OrgID] int NULL,
	[IdentityExpireDate] datetime NULL,
	[PhotoCollectType] int NULL,
	[CompanyCode] varchar(50) NULL,
	[Country] int NULL,
	[UploadStatus] int NULL
)
GO
CREATE TABLE [dbo].[Pub_HR_Attendance](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserNo] [varchar](20) NOT NULL,
	[PassTime] [datetime] NULL,
	[ControllerNo] [varchar](20) NULL,
	[AttendStatus] [int] NOT NULL,
	[LeaveRemark] [nvarchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_HR_Leave](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserNo] [varchar](20) NOT NULL,
	[StartTime] [datetime] NOT NULL,
	[EndTime] [datetime] NOT NULL,
	[Remark] [nvarchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE VIEW [dbo].[VW_Pub_HR_Attendance] AS
	SELECT a.UserNo, u.FstName AS UserName, u.Gender, a.PassTime, a.ControllerNo, a.ControllerNo AS ControllerName, a.AttendStatus,
		a.LeaveRemark, a.COperID, a.CDateTime, a.LMOperID, a.LMDateTime, u.EnableStudentAttendanceTotal
	FROM Pub_HR_Attendance a LEFT JOIN Pub_HR_User u ON u.UserNo = a.UserNo
GO
CREATE VIEW [dbo].[VW_Pub_HR_Leave] AS
	SELECT l.AutoID, l.UserNo, u.FstName AS UserName, u.Gender, l.StartTime, l.EndTime, l.Remark, l.COperID, l.CDateTime, l.LMOperID, l.LMDateTime,
		u.EnableStudentAttendanceTotal
	FROM Pub_HR_Leave l LEFT JOIN Pub_HR_User u ON u.UserNo = l.UserNo
GO
CREATE TABLE [dbo].[Pub_MonMapInfo](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MapNo] [varchar](20) NOT NULL,
	[MapName] [nvarchar](50) NULL
)
GO
CREATE TABLE [dbo].[Pub_MonDeviceInfo](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DevNo] [varchar](20) NOT NULL,
	[DevName] [nvarchar](100) NULL,
	[TypeID] [int] NULL,
	[ModuleID] [int] NULL,
	[MapNo] [varchar](20) NULL,
	[Address] [varchar](50) NULL,
	[X] [int] NULL,
	[Y] [int] NULL,
	[IsView] [bit] NULL
)
GO
CREATE TABLE [dbo].[Pub_MonDeviceStateInfo](
	[StateID] [int] NOT NULL PRIMARY KEY,
	[StateName] [nvarchar](50) NULL
)
GO
CREATE TABLE [dbo].[Pub_MonDeviceDynamicState](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DevNo] [varchar](20) NOT NULL,
	[StateID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[IsPrimary] [bit] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_MonDeviceDynamicState_ADD]
	@AutoID int OUTPUT,
	@DevNo varchar(20),
	@StateID int,
	@LMDateTime datetime,
	@IsPrimary bit
AS
	INSERT INTO [Pub_MonDeviceDynamicState]([DevNo],[StateID],[LMDateTime],[IsPrimary]) VALUES (@DevNo,@StateID,@LMDateTime,@IsPrimary)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Pub_MonDeviceDynamicState_Update]
	@AutoID int,
	@DevNo varchar(20),
	@StateID int,
	@LMDateTime datetime,
	@IsPrimary bit
AS
	UPDATE [Pub_MonDeviceDynamicState] SET [DevNo] = @DevNo,[StateID] = @StateID,[LMDateTime] = @LMDateTime,[IsPrimary] = @IsPrimary WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_MonDeviceDynamicState_GetList]
AS
	SELECT AutoID,DevNo,StateID,LMDateTime,IsPrimary FROM [Pub_MonDeviceDynamicState]
GO
CREATE VIEW [dbo].[VW_MonDeviceDynamicState] AS
	SELECT s.AutoID, s.DevNo, s.StateID, st.StateName, s.LMDateTime, d.DevName, d.TypeID, d.ModuleID, d.MapNo, d.Address, d.X, d.Y, d.IsView
	FROM Pub_MonDeviceDynamicState s
	JOIN Pub_MonDeviceInfo d ON d.DevNo = s.DevNo
	LEFT JOIN Pub_MonDeviceStateInfo st ON st.StateID = s.StateID
GO
CREATE PROCEDURE [dbo].[Pub_MonDeviceDynamicState_GetModel]
	@AutoID int
AS
	SELECT AutoID,DevNo,StateID,LMDateTime,IsPrimary FROM [Pub_MonDeviceDynamicState] WHERE AutoID = @AutoID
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
CREATE PROCEDURE [dbo].[Pub_CardInfo_ADD]
	@AutoID bigint OUTPUT, @IssueDateTime datetime, @StartDateTime datetime, @ExpiryDateTime datetime, @ChangeDateTime datetime,
	@WebDel bit, @WebUpdate bit, @IssueOperID smallint, @Remark varchar(50), @RelateCardID varchar(20), @RelateCardNo varchar(20),
	@CardNo varchar(20), @ElevatorCardNo varchar(20), @CardID varchar(32), @NumNo varchar(20), @UserNo varchar(10),
	@CardMaterial smallint, @CardType smallint, @CardStatus smallint, @CntBalance decimal(9, 2)
AS
	INSERT INTO [Pub_CardInfo]([IssueDateTime],[StartDateTime],[ExpiryDateTime],[ChangeDateTime],[WebDel],[WebUpdate],[IssueOperID],[Remark],
		[RelateCardID],[RelateCardNo],[CardNo],[ElevatorCardNo],[CardID],[NumNo],[UserNo],[CardMaterial],[CardType],[CardStatus],[CntBalance])
	VALUES (@IssueDateTime,@StartDateTime,@ExpiryDateTime,@ChangeDateTime,@WebDel,@WebUpdate,@IssueOperID,@Remark,
		@RelateCardID,@RelateCardNo,@CardNo,@ElevatorCardNo,@CardID,@NumNo,@UserNo,@CardMaterial,@CardType,@CardStatus,@CntBalance)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetModel]
	@AutoID bigint
AS
	SELECT * FROM [Pub_CardInfo] WHERE AutoID = @AutoID
GO
-- Card loss and its undoing, repair (a lost card gets a new card) and replacement (a working card is swapped):
-- CardStatus 3 is a card in use (the card queries read it so), 4 a lost one. Each answers the rows it changed.
CREATE PROCEDURE [dbo].[Pub_CardInfo_Lose]
	@AutoID bigint, @OperID smallint
AS
	UPDATE [Pub_CardInfo] SET CardStatus = 4, ChangeDateTime = GETDATE() WHERE AutoID = @AutoID AND CardStatus = 3
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_UnLose]
	@AutoID bigint, @OperID smallint
AS
	UPDATE [Pub_CardInfo] SET CardStatus = 3, ChangeDateTime = GETDATE() WHERE AutoID = @AutoID AND CardStatus = 4
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_Repair]
	@AutoID bigint, @NewCardID varchar(20), @NewNumNo varchar(20), @OperID smallint
AS
	UPDATE [Pub_CardInfo] SET CardID = @NewCardID, NumNo = @NewNumNo, CardStatus = 3, ChangeDateTime = GETDATE()
	WHERE AutoID = @AutoID AND CardStatus = 4
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_Replacing]
	@AutoID bigint, @NewCardID varchar(20), @NewNumNo varchar(20), @OperID smallint
AS
	UPDATE [Pub_CardInfo] SET CardID = @NewCardID, NumNo = @NewNumNo, ChangeDateTime = GETDATE()
	WHERE AutoID = @AutoID AND CardStatus = 3
GO
CREATE TABLE [dbo].[Elev_GrantD](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantID] [int] NOT NULL,
	[ControllerNo] [varchar](20) NOT NULL,
	[TimeGroupID] [tinyint] NULL,
	[GrantFloors] [varchar](255) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[GrantFloors2] [varchar](512) NULL
)
GO
CREATE PROCEDURE [dbo].[Elev_GrantD_ADD]
	@AutoID int OUTPUT, @GrantID int, @ControllerNo varchar(20), @TimeGroupID tinyint, @GrantFloors varchar(255),
	@COperID smallint, @CDateTime datetime, @LMOperID smallint, @LMDateTime datetime, @GrantFloors2 varchar(512)
AS
	INSERT INTO [Elev_GrantD]([GrantID],[ControllerNo],[TimeGroupID],[GrantFloors],[COperID],[CDateTime],[LMOperID],[LMDateTime],[GrantFloors2])
	VALUES (@GrantID,@ControllerNo,@TimeGroupID,@GrantFloors,@COperID,@CDateTime,@LMOperID,@LMDateTime,@GrantFloors2)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Elev_GrantD_Update]
	@AutoID int, @GrantID int, @ControllerNo varchar(20), @TimeGroupID tinyint, @GrantFloors varchar(255),
	@COperID smallint, @CDateTime datetime, @LMOperID smallint, @LMDateTime datetime, @GrantFloors2 varchar(512)
AS
	UPDATE [Elev_GrantD] SET [GrantID] = @GrantID,[ControllerNo] = @ControllerNo,[TimeGroupID] = @TimeGroupID,[GrantFloors] = @GrantFloors,
		[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[GrantFloors2] = @GrantFloors2
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_GrantD_GetModel]
	@AutoID int
AS
	SELECT * FROM [Elev_GrantD] WHERE AutoID = @AutoID
GO
CREATE VIEW [dbo].[VW_Elev_GrantD] AS
	SELECT g.AutoID, g.GrantID, g.ControllerNo, g.TimeGroupID, g.GrantFloors, g.COperID, g.CDateTime, g.LMOperID, g.LMDateTime, g.GrantFloors2
	FROM Elev_GrantD g
GO
CREATE TABLE [dbo].[Pub_VideoCtrl](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[FullName] [nvarchar](50) NULL,
	[Vendor] [varchar](20) NULL,
	[Address] [varchar](50) NULL,
	[PortNo] [int] NULL,
	[ModuleType] [varchar](10) NULL,
	[VGroupID] [int] NULL,
	[SerialNo] [varchar](50) NULL,
	-- the rest of what Pub_VideoCtrl's row reader (ConvertRowToEntity) and its add and update name; the flags and the
	-- direction it reads as non-null values are 0 unless set
	[DeviceID] [varchar](50) NULL,
	[Netmask] [varchar](50) NULL,
	[Gateway] [varchar](50) NULL,
	[Password] [varchar](50) NULL,
	[IsBind] [bit] NOT NULL DEFAULT 0,
	[IsEnroll] [bit] NOT NULL DEFAULT 0,
	[Location] [nvarchar](100) NULL,
	[Mac] [varchar](50) NULL,
	[OtherKey] [varchar](100) NULL,
	[IOFlag] [smallint] NOT NULL DEFAULT 0,
	[Remark] [nvarchar](200) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[LRFaceDateTime] [datetime] NULL,
	[LRIORecordDateTime] [datetime] NULL,
	[LDFaceDateTime] [datetime] NULL,
	[InstallAddress] [nvarchar](200) NULL,
	[BindControllerNo] [varchar](20) NULL,
	[BindSelectorNo] [varchar](20) NULL,
	[ElevCtrlDeviceType] [int] NULL,
	[Longitude] [decimal](18, 6) NULL,
	[Latitude] [decimal](18, 6) NULL,
	[CallElevAfterPass] [bit] NULL,
	[Dns] [varchar](50) NULL,
	[EnableQRCode] [int] NULL,
	[AutoUserSync] [bit] NULL,
	[AutoUserSyncTime] [datetime] NULL,
	[UserSyncID] [int] NULL,
	[UserSyncDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_FaceEnroll](
	[UUID] [varchar](50) NOT NULL PRIMARY KEY,
	[UserNo] [varchar](20) NULL,
	[RegisterTime] [datetime] NULL,
	[CardType] [smallint] NULL,
	[CardID] [varchar](32) NULL,
	[IDCard] [varchar](32) NULL,
	[CertificationType] [smallint] NULL,
	[EnableStudentAttendanceTotal] [bit] NULL,
	[FaceImgData] [nvarchar](max) NULL,
	[FaceFeature] [nvarchar](max) NULL,
	[STATUS] [smallint] NULL,
	[IsGuest] [bit] NULL,
	[Remark] [nvarchar](200) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[FaceStrategyAllowID] [int] NULL
)
GO
CREATE TABLE [dbo].[Pub_FaceGrant](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UUID] [varchar](50) NULL,
	[UserID] [varchar](50) NULL,
	[ModuleType] [varchar](10) NULL,
	[AllGrant] [bit] NULL,
	[GrantID] [int] NULL,
	[GrantStr] [varchar](500) NULL,
	[StartTime] [datetime] NULL,
	[ExpiryTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_FaceAdd](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UUID] [varchar](50) NULL,
	[ControllerNo] [varchar](20) NULL,
	[DownStatus] [int] NOT NULL DEFAULT 0,
	[CDateTime] [datetime] NULL,
	[ModifyTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_ExamineUser](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserName] [nvarchar](50) NULL,
	[Mobile] [varchar](20) NULL,
	[CompanyID] [int] NULL,
	[IdentityType] int NULL,
	[IdentityNo] varchar(50) NULL,
	[Gender] int NULL,
	[HomeAddr] nvarchar(200) NULL,
	[CompanyName] nvarchar(100) NULL,
	[OfficePhone] varchar(30) NULL,
	[CompanyAddr] nvarchar(200) NULL,
	[CompanyCode] varchar(50) NULL,
	[Email] varchar(100) NULL,
	[Photo] varchar(260) NULL,
	[LicensePlateNo] varchar(20) NULL,
	[LicensePlateNoPhotoPath] varchar(260) NULL,
	[IdentityPhotoPath] varchar(260) NULL,
	[IdentityPhotoPath2] varchar(260) NULL,
	[Indate] datetime NULL,
	[Remark] nvarchar(200) NULL,
	[Birthday] datetime NULL,
	[Census] nvarchar(100) NULL,
	[EmployeeType] int NULL,
	[EntrancePersonType] int NULL,
	[Position] nvarchar(50) NULL,
	[OtherID] varchar(64) NULL,
	[PersonCode] varchar(64) NULL,
	[IsEnable] int NULL,
	[UploadStatus] int NULL,
	[IDPNo] varchar(32) NULL
)
GO
CREATE TABLE [dbo].[Pub_TemperatureCtrl](
	[ControllerNo] [varchar](20) NOT NULL PRIMARY KEY,
	[PControllerNo] [varchar](20) NULL,
	[FullName] [nvarchar](50) NULL,
	[Address] [varchar](50) NULL,
	[PortNo] [int] NULL,
	[LoginUserNo] [varchar](50) NULL,
	[LoginPassword] [varchar](50) NULL,
	[Vendor] [varchar](20) NULL,
	[SerialNo] [varchar](50) NULL,
	[CtrlType] [int] NULL,
	[AlarmTip] [nvarchar](100) NULL,
	[PhotoPath] [nvarchar](200) NULL,
	[ModuleType] [int] NULL,
	[IOFlag] [int] NULL,
	[Remark] [nvarchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE VIEW [dbo].[VW_Pub_TemperatureCtrl] AS
	SELECT t.*, p.FullName AS PControllerName FROM Pub_TemperatureCtrl t LEFT JOIN Pub_TemperatureCtrl p ON p.ControllerNo = t.PControllerNo
GO
CREATE TABLE [dbo].[Pub_TemperatureLog](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PControllerNo] [varchar](20) NULL,
	[PControllerName] [varchar](30) NULL,
	[ControllerNo] [varchar](20) NULL,
	[ControllerName] [varchar](30) NULL,
	[IOFlag] [smallint] NULL,
	[Temperature] [float] NULL,
	[MaxTemperature] [float] NULL,
	[MinTemperature] [float] NULL,
	[TemperatureAlarm] [bit] NULL,
	[Photo] [varchar](250) NULL,
	[ModuleType] [int] NULL,
	[Remark] [varchar](200) NULL,
	[CDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_MonNotice](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Description] [nvarchar](500) NULL,
	[CDateTime] [datetime] NULL,
	[SourceType] [int] NULL,
	[OperID] [int] NULL,
	[Type] [int] NULL,
	[Flag] [int] NULL
)
GO
-- the access settings the monitor servers read at start (GetModelByAcss needs these three; the face camera is off)
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Access','CANBaudRate','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Access','MenaceSignal','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Access','RemotePort','0')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Access','EnableFaceCamera','0')
GO
-- MELTERIA.DAL's Pub_CardInfo, for the jobs that reach it
-- The card procedures MELTERIA.DAL (015) and NORLALIX.DAL (020) both run, defined once: 020's Delete passes no @OperID and
-- its LogOut no @ClearReason (they default to NULL); each answers the rows it changed, as both DALs read it.
-- Card states as the tree names them (085 CardModel.StatusStr, 085's log-out SQL): 1 disabled, 3 in use, 6 logged out.
CREATE PROCEDURE [dbo].[Pub_CardInfo_Update]
	@AutoID bigint, @IssueDateTime datetime, @StartDateTime datetime, @ExpiryDateTime datetime, @ChangeDateTime datetime,
	@WebDel bit, @WebUpdate bit, @IssueOperID smallint, @Remark varchar(50), @RelateCardID varchar(20), @RelateCardNo varchar(20),
	@CardNo varchar(20), @ElevatorCardNo varchar(20), @CardID varchar(32), @NumNo varchar(20), @UserNo varchar(10),
	@CardMaterial smallint, @CardType smallint, @CardStatus smallint, @CntBalance decimal(9, 2)
AS
	UPDATE [Pub_CardInfo] SET [IssueDateTime] = @IssueDateTime,[StartDateTime] = @StartDateTime,[ExpiryDateTime] = @ExpiryDateTime,
		[ChangeDateTime] = @ChangeDateTime,[WebDel] = @WebDel,[WebUpdate] = @WebUpdate,[IssueOperID] = @IssueOperID,[Remark] = @Remark,
		[RelateCardID] = @RelateCardID,[RelateCardNo] = @RelateCardNo,[CardNo] = @CardNo,[ElevatorCardNo] = @ElevatorCardNo,[CardID] = @CardID,
		[NumNo] = @NumNo,[UserNo] = @UserNo,[CardMaterial] = @CardMaterial,[CardType] = @CardType,[CardStatus] = @CardStatus,[CntBalance] = @CntBalance
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_Delete]
	@AutoID bigint, @OperID smallint = NULL
AS
	DELETE FROM [Pub_CardInfo] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_DeleteByCardID]
	@CardID varchar(32)
AS
	DELETE FROM [Pub_CardInfo] WHERE CardID = @CardID
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetModelByCardID]
	@CardID varchar(32)
AS
	SELECT * FROM [Pub_CardInfo] WHERE CardID = @CardID
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetModelByCardNo]
	@CardNo varchar(20)
AS
	SELECT * FROM [Pub_CardInfo] WHERE CardNo = @CardNo
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetList]
AS
	SELECT * FROM [Pub_CardInfo]
GO
-- all of a card: the card with its holder's name and department
CREATE PROCEDURE [dbo].[Pub_CardInfoAll_GetModel]
	@CardID varchar(32)
AS
	SELECT c.*, u.FstName, u.DeptID FROM [Pub_CardInfo] c LEFT JOIN [Pub_HR_User] u ON u.UserNo = c.UserNo WHERE c.CardID = @CardID
GO
-- a card in use is disabled, a disabled one enabled; a card of any other state is left as it is
CREATE PROCEDURE [dbo].[Pub_CardInfo_Disable]
	@AutoID bigint, @OperID smallint
AS
	UPDATE [Pub_CardInfo] SET CardStatus = 1, ChangeDateTime = GETDATE() WHERE AutoID = @AutoID AND CardStatus = 3
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_Enable]
	@AutoID bigint, @OperID smallint
AS
	UPDATE [Pub_CardInfo] SET CardStatus = 3, ChangeDateTime = GETDATE() WHERE AutoID = @AutoID AND CardStatus = 1
GO
-- a card not yet logged out is logged out, with the reason given
CREATE PROCEDURE [dbo].[Pub_CardInfo_LogOut]
	@AutoID bigint, @OperID smallint, @ClearReason varchar(64) = NULL
AS
	UPDATE [Pub_CardInfo] SET CardStatus = 6, ClearReason = @ClearReason, ChangeDateTime = GETDATE() WHERE AutoID = @AutoID AND CardStatus <> 6
GO
-- the next card code and card number not taken: one past the highest numeric one (1 when there is none)
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetNextCardNo]
AS
	SELECT CAST(ISNULL(MAX(CAST(CardNo AS bigint)), 0) + 1 AS varchar(20)) FROM [Pub_CardInfo] WHERE ISNUMERIC(CardNo) = 1
GO
CREATE PROCEDURE [dbo].[Pub_CardInfo_GetNextNumNo]
AS
	SELECT CAST(ISNULL(MAX(CAST(NumNo AS bigint)), 0) + 1 AS varchar(20)) FROM [Pub_CardInfo] WHERE ISNUMERIC(NumNo) = 1
GO
-- the cards downloaded to each device (Pub_CardRegList, as MELTERIA.Entity.Pub_CardRegList reads it): a card sent to a
-- device is recorded once with the time, and clearing a device forgets all its cards
CREATE TABLE [dbo].[Pub_CardRegList](
	[CardNo] [varchar](20) NOT NULL,
	[DeviceID] [int] NOT NULL,
	[DownloadTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_CardInfoDownloadByCardID]
	@CardNo varchar(20), @CardID varchar(32), @CardStatus smallint, @DeviceID int, @CardMaterial smallint, @OPType varchar(20), @OperID int
AS
	DELETE FROM [Pub_CardRegList] WHERE CardNo = @CardNo AND DeviceID = @DeviceID
	INSERT INTO [Pub_CardRegList]([CardNo],[DeviceID],[DownloadTime]) VALUES (@CardNo,@DeviceID,GETDATE())
GO
CREATE PROCEDURE [dbo].[Pub_CardInfoDownloadClearByCardID]
	@DeviceID int
AS
	DELETE FROM [Pub_CardRegList] WHERE DeviceID = @DeviceID
GO
-- the black and white list (Pub_Blacklist, as MELTERIA.Entity.Pub_Blacklist reads it): a card's entry of a list type is
-- set, blacked or freed (IsFree), by the operator; a card ID with no card of that material sets nothing
CREATE TABLE [dbo].[Pub_Blacklist](
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](32) NULL,
	[DeviceID] [int] NULL,
	[OperID] [int] NULL,
	[AddDateTime] [datetime] NULL,
	[SendOperID] [int] NULL,
	[SendDateTime] [datetime] NULL,
	[BlackType] [smallint] NULL,
	[IsFree] [bit] NULL
)
GO
CREATE PROCEDURE [dbo].[SetBlackList]
	@CardID varchar(32), @IsFree bit, @BlackType smallint, @CardMaterial smallint, @OperID int
AS
	DELETE FROM [Pub_Blacklist] WHERE CardID = @CardID AND BlackType = @BlackType
	INSERT INTO [Pub_Blacklist]([CardNo],[CardID],[OperID],[AddDateTime],[BlackType],[IsFree])
	SELECT CardNo, CardID, @OperID, GETDATE(), @BlackType, @IsFree FROM [Pub_CardInfo] WHERE CardID = @CardID AND CardMaterial = @CardMaterial
GO
-- the elevator's active layers (109's elevator monitor), its cameras and rooms (025's camera server)
CREATE TABLE [dbo].[Elev_ActiveLayer](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CellID] [smallint] NULL,
	[ControllerNo] [varchar](20) NULL,
	[ActiveLayer] [smallint] NULL,
	[FloorNumber] [varchar](255) NULL,
	[ActiveLayerDescription] [varchar](50) NULL,
	[GrantID] [int] NULL,
	[OperatType] [int] NULL
)
GO
CREATE PROCEDURE [dbo].[Elev_ActiveLayer_ADD]
	@AutoID int OUTPUT, @CellID smallint, @ControllerNo varchar(20), @ActiveLayer smallint, @FloorNumber varchar(255),
	@ActiveLayerDescription varchar(50), @GrantId int, @OperatType int
AS
	INSERT INTO [Elev_ActiveLayer]([CellID],[ControllerNo],[ActiveLayer],[FloorNumber],[ActiveLayerDescription],[GrantID],[OperatType])
	VALUES (@CellID,@ControllerNo,@ActiveLayer,@FloorNumber,@ActiveLayerDescription,@GrantId,@OperatType)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Elev_ActiveLayer_Update]
	@AutoID int, @CellID smallint, @ControllerNo varchar(20), @ActiveLayer smallint, @FloorNumber varchar(255),
	@ActiveLayerDescription varchar(50), @GrantId int, @OperatType int
AS
	UPDATE [Elev_ActiveLayer] SET [CellID] = @CellID,[ControllerNo] = @ControllerNo,[ActiveLayer] = @ActiveLayer,[FloorNumber] = @FloorNumber,
		[ActiveLayerDescription] = @ActiveLayerDescription,[GrantID] = @GrantId,[OperatType] = @OperatType
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_ActiveLayer_Delete]
	@GrantId smallint, @ControllerNo varchar(50)
AS
	DELETE FROM [Elev_ActiveLayer] WHERE GrantID = @GrantId AND ControllerNo = @ControllerNo
GO
CREATE PROCEDURE [dbo].[Elev_ActiveLayer_GetModel]
	@AutoID int
AS
	SELECT * FROM [Elev_ActiveLayer] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_ActiveLayer_GetModelByCNo]
	@ControllerNo varchar(20), @FloorNumber int, @GrantId int, @OperatType int
AS
	SELECT * FROM [Elev_ActiveLayer] WHERE ControllerNo = @ControllerNo AND FloorNumber = @FloorNumber AND GrantID = @GrantId AND OperatType = @OperatType
GO
CREATE PROCEDURE [dbo].[Elev_ActiveLayer_GetModelByCellId]
	@CellID int, @ControllerNo varchar(20), @FloorNumber int, @GrantId int, @OperatType int
AS
	SELECT * FROM [Elev_ActiveLayer]
	WHERE CellID = @CellID AND ControllerNo = @ControllerNo AND FloorNumber = @FloorNumber AND GrantID = @GrantId AND OperatType = @OperatType
GO
CREATE PROCEDURE [dbo].[Elev_ActiveLayer_GetList]
AS
	SELECT * FROM [Elev_ActiveLayer]
GO
CREATE TABLE [dbo].[Elev_HKCameraToElvManage](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CameraIp] [varchar](50) NULL,
	[CameraName] [varchar](50) NULL,
	[OpenType] [smallint] NULL,
	[OpenTypeName] [varchar](50) NULL,
	[FloorNumber] [smallint] NULL,
	[Struct] [varchar](50) NULL
)
GO
CREATE PROCEDURE [dbo].[Elev_HKCameraToElvManage_ADD]
	@AutoID int OUTPUT, @CameraIp varchar(50), @CameraName varchar(50), @OpenType smallint, @OpenTypeName varchar(50),
	@FloorNumber smallint, @Struct varchar(50)
AS
	INSERT INTO [Elev_HKCameraToElvManage]([CameraIp],[CameraName],[OpenType],[OpenTypeName],[FloorNumber],[Struct])
	VALUES (@CameraIp,@CameraName,@OpenType,@OpenTypeName,@FloorNumber,@Struct)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Elev_HKCameraToElvManage_Update]
	@AutoID int, @CameraIp varchar(50), @CameraName varchar(50), @OpenType smallint, @OpenTypeName varchar(50),
	@FloorNumber smallint, @Struct varchar(50)
AS
	UPDATE [Elev_HKCameraToElvManage] SET [CameraIp] = @CameraIp,[CameraName] = @CameraName,[OpenType] = @OpenType,
		[OpenTypeName] = @OpenTypeName,[FloorNumber] = @FloorNumber,[Struct] = @Struct
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_HKCameraToElvManage_Delete]
	@AutoID int
AS
	DELETE FROM [Elev_HKCameraToElvManage] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_HKCameraToElvManage_GetModel]
	@AutoID int
AS
	SELECT * FROM [Elev_HKCameraToElvManage] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_HKCameraToElvManage_GetModel_ByIp]
	@CameraIp varchar(50)
AS
	SELECT * FROM [Elev_HKCameraToElvManage] WHERE CameraIp = @CameraIp
GO
CREATE PROCEDURE [dbo].[Elev_HKCameraToElvManage_GetList]
AS
	SELECT * FROM [Elev_HKCameraToElvManage]
GO
CREATE TABLE [dbo].[Elev_RoomManage](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[RoomNumber] [varchar](50) NULL,
	[FrontAndBackDoorLimit] [smallint] NULL,
	[PositionType] [smallint] NULL,
	[FrontAndBackDoorLimitDescription] [varchar](50) NULL,
	[PositionTypeDescription] [varchar](50) NULL,
	[Struct] [varchar](50) NULL,
	[Elev] [varchar](50) NULL
)
GO
CREATE PROCEDURE [dbo].[Elev_RoomManage_ADD]
	@AutoID int OUTPUT, @RoomNumber varchar(50), @FrontAndBackDoorLimit smallint, @PositionType smallint,
	@FrontAndBackDoorLimitDescription varchar(50), @PositionTypeDescription varchar(50), @Struct varchar(50), @Elev varchar(50)
AS
	INSERT INTO [Elev_RoomManage]([RoomNumber],[FrontAndBackDoorLimit],[PositionType],[FrontAndBackDoorLimitDescription],[PositionTypeDescription],[Struct],[Elev])
	VALUES (@RoomNumber,@FrontAndBackDoorLimit,@PositionType,@FrontAndBackDoorLimitDescription,@PositionTypeDescription,@Struct,@Elev)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Elev_RoomManage_Update]
	@AutoID int, @RoomNumber varchar(50), @FrontAndBackDoorLimit smallint, @PositionType smallint,
	@FrontAndBackDoorLimitDescription varchar(50), @PositionTypeDescription varchar(50), @Struct varchar(50), @Elev varchar(50)
AS
	UPDATE [Elev_RoomManage] SET [RoomNumber] = @RoomNumber,[FrontAndBackDoorLimit] = @FrontAndBackDoorLimit,[PositionType] = @PositionType,
		[FrontAndBackDoorLimitDescription] = @FrontAndBackDoorLimitDescription,[PositionTypeDescription] = @PositionTypeDescription,
		[Struct] = @Struct,[Elev] = @Elev
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_RoomManage_Delete]
	@AutoID int
AS
	DELETE FROM [Elev_RoomManage] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_RoomManage_GetModel]
	@AutoID int
AS
	SELECT * FROM [Elev_RoomManage] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_RoomManage_GetModel_ByRoomNumber]
	@RoomNumber varchar(50), @Struct varchar(50)
AS
	SELECT * FROM [Elev_RoomManage] WHERE RoomNumber = @RoomNumber AND Struct = @Struct
GO
CREATE PROCEDURE [dbo].[Elev_RoomManage_GetList]
AS
	SELECT * FROM [Elev_RoomManage]
GO
-- visitors (Pub_ExamineUser, Pub_ExamineOrder, which the access monitor 112 reads), deposits (059's deposit page),
-- workstations (097's device deploy), the monitored devices' states, settings rows ====
CREATE PROCEDURE [dbo].[Pub_ExamineUser_ADD]
	@AutoID int OUTPUT, @CompanyAddr varchar(64), @CompanyCode varchar(64), @Email varchar(32), @Photo varchar(256), @LicensePlateNo varchar(32),
	@LicensePlateNoPhotoPath varchar(256), @IdentityPhotoPath varchar(256), @IdentityPhotoPath2 varchar(256), @Indate datetime, @Remark varchar(64),
	@IdentityType smallint, @IdentityNo varchar(44), @UserName varchar(24), @Gender smallint, @Mobile varchar(16), @HomeAddr varchar(64),
	@CompanyName varchar(64), @OfficePhone varchar(64), @Birthday datetime, @Census nvarchar(20), @EmployeeType nvarchar(20), @Position nvarchar(32),
	@OtherID nvarchar(200), @IsEnable smallint, @IDPNo varchar(32), @EntrancePersonType varchar(40)
AS
	INSERT INTO [Pub_ExamineUser]([CompanyAddr],[CompanyCode],[Email],[Photo],[LicensePlateNo],[LicensePlateNoPhotoPath],[IdentityPhotoPath],[IdentityPhotoPath2],
		[Indate],[Remark],[IdentityType],[IdentityNo],[UserName],[Gender],[Mobile],[HomeAddr],
		[CompanyName],[OfficePhone],[Birthday],[Census],[EmployeeType],[Position],[OtherID],[IsEnable],
		[IDPNo],[EntrancePersonType])
	VALUES (@CompanyAddr,@CompanyCode,@Email,@Photo,@LicensePlateNo,@LicensePlateNoPhotoPath,@IdentityPhotoPath,@IdentityPhotoPath2,
		@Indate,@Remark,@IdentityType,@IdentityNo,@UserName,@Gender,@Mobile,@HomeAddr,
		@CompanyName,@OfficePhone,@Birthday,@Census,@EmployeeType,@Position,@OtherID,@IsEnable,
		@IDPNo,@EntrancePersonType)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_ExamineUser_Update]
	@AutoID int, @CompanyAddr varchar(64), @CompanyCode varchar(64), @Email varchar(32), @Photo varchar(256), @LicensePlateNo varchar(32),
	@LicensePlateNoPhotoPath varchar(256), @IdentityPhotoPath varchar(256), @IdentityPhotoPath2 varchar(256), @Indate datetime, @Remark varchar(64),
	@IdentityType smallint, @IdentityNo varchar(44), @UserName varchar(24), @Gender smallint, @Mobile varchar(16), @HomeAddr varchar(64),
	@CompanyName varchar(64), @OfficePhone varchar(64), @Birthday datetime, @Census nvarchar(20), @EmployeeType nvarchar(20), @Position nvarchar(32),
	@OtherID nvarchar(200), @IsEnable smallint, @IDPNo varchar(32), @EntrancePersonType varchar(40)
AS
	UPDATE [Pub_ExamineUser] SET [CompanyAddr] = @CompanyAddr,[CompanyCode] = @CompanyCode,[Email] = @Email,[Photo] = @Photo,[LicensePlateNo] = @LicensePlateNo,
		[LicensePlateNoPhotoPath] = @LicensePlateNoPhotoPath,[IdentityPhotoPath] = @IdentityPhotoPath,[IdentityPhotoPath2] = @IdentityPhotoPath2,[Indate] = @Indate,[Remark] = @Remark,
		[IdentityType] = @IdentityType,[IdentityNo] = @IdentityNo,[UserName] = @UserName,[Gender] = @Gender,[Mobile] = @Mobile,
		[HomeAddr] = @HomeAddr,[CompanyName] = @CompanyName,[OfficePhone] = @OfficePhone,[Birthday] = @Birthday,[Census] = @Census,
		[EmployeeType] = @EmployeeType,[Position] = @Position,[OtherID] = @OtherID,[IsEnable] = @IsEnable,[IDPNo] = @IDPNo,
		[EntrancePersonType] = @EntrancePersonType
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_ExamineUser_UpdateIsEnable]
	@AutoID int, @IsEnable smallint
AS
	UPDATE [Pub_ExamineUser] SET IsEnable = @IsEnable WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_ExamineUser_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_ExamineUser] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_ExamineUser_GetModel]
	@AutoID int
AS
	SELECT * FROM [Pub_ExamineUser] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_ExamineUser_GetList]
AS
	SELECT * FROM [Pub_ExamineUser]
GO
CREATE PROCEDURE [dbo].[Pub_ExamineOrder_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_ExamineOrder] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_ExamineOrder_GetList]
AS
	SELECT * FROM [Pub_ExamineOrder]
GO
-- a card's deposits: no key column, so a deposit is the row whose every column the DAL passes matches (NULL matching
-- NULL); an update finds it by the card and the time it was paid
CREATE TABLE [dbo].[Pub_Foregift](
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](20) NULL,
	[PayDateTime] [datetime] NULL,
	[TollOperID] [smallint] NULL,
	[Foregift] [decimal](9, 2) NULL,
	[RefundDateTime] [datetime] NULL,
	[BackOperID] [smallint] NULL,
	[RefundAmount] [decimal](9, 2) NULL,
	[CurrencyID] [tinyint] NULL,
	[Remark] [varchar](50) NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Foregift_ADD]
	@CardNo varchar(20), @CardID varchar(20), @PayDateTime datetime, @TollOperID smallint, @Foregift decimal(9, 2),
	@RefundDateTime datetime, @BackOperID smallint, @RefundAmount decimal(9, 2), @CurrencyID tinyint, @Remark varchar(50)
AS
	INSERT INTO [Pub_Foregift]([CardNo],[CardID],[PayDateTime],[TollOperID],[Foregift],[RefundDateTime],[BackOperID],[RefundAmount],[CurrencyID],[Remark])
	VALUES (@CardNo,@CardID,@PayDateTime,@TollOperID,@Foregift,@RefundDateTime,@BackOperID,@RefundAmount,@CurrencyID,@Remark)
GO
CREATE PROCEDURE [dbo].[Pub_Foregift_Update]
	@CardNo varchar(20), @CardID varchar(20), @PayDateTime datetime, @TollOperID smallint, @Foregift decimal(9, 2),
	@RefundDateTime datetime, @BackOperID smallint, @RefundAmount decimal(9, 2), @CurrencyID tinyint, @Remark varchar(50)
AS
	UPDATE [Pub_Foregift] SET [CardID] = @CardID,[TollOperID] = @TollOperID,[Foregift] = @Foregift,[RefundDateTime] = @RefundDateTime,
		[BackOperID] = @BackOperID,[RefundAmount] = @RefundAmount,[CurrencyID] = @CurrencyID,[Remark] = @Remark
	WHERE CardNo = @CardNo AND PayDateTime = @PayDateTime
GO
CREATE PROCEDURE [dbo].[Pub_Foregift_Delete]
	@CardNo varchar(20), @PayDateTime datetime, @TollOperID smallint, @Foregift decimal(9, 2), @RefundDateTime datetime,
	@BackOperID smallint, @RefundAmount decimal(9, 2), @CurrencyID tinyint, @Remark varchar(50), @CardID varchar(20)
AS
	DELETE FROM [Pub_Foregift]
	WHERE (CardNo = @CardNo OR CardNo IS NULL AND @CardNo IS NULL) AND (PayDateTime = @PayDateTime OR PayDateTime IS NULL AND @PayDateTime IS NULL)
		AND (TollOperID = @TollOperID OR TollOperID IS NULL AND @TollOperID IS NULL) AND (Foregift = @Foregift OR Foregift IS NULL AND @Foregift IS NULL)
		AND (RefundDateTime = @RefundDateTime OR RefundDateTime IS NULL AND @RefundDateTime IS NULL)
		AND (BackOperID = @BackOperID OR BackOperID IS NULL AND @BackOperID IS NULL)
		AND (RefundAmount = @RefundAmount OR RefundAmount IS NULL AND @RefundAmount IS NULL)
		AND (CurrencyID = @CurrencyID OR CurrencyID IS NULL AND @CurrencyID IS NULL) AND (Remark = @Remark OR Remark IS NULL AND @Remark IS NULL)
		AND (CardID = @CardID OR CardID IS NULL AND @CardID IS NULL)
GO
CREATE PROCEDURE [dbo].[Pub_Foregift_GetModel]
	@CardNo varchar(20), @PayDateTime datetime, @TollOperID smallint, @Foregift decimal(9, 2), @RefundDateTime datetime,
	@BackOperID smallint, @RefundAmount decimal(9, 2), @CurrencyID tinyint, @Remark varchar(50), @CardID varchar(20)
AS
	SELECT * FROM [Pub_Foregift]
	WHERE (CardNo = @CardNo OR CardNo IS NULL AND @CardNo IS NULL) AND (PayDateTime = @PayDateTime OR PayDateTime IS NULL AND @PayDateTime IS NULL)
		AND (TollOperID = @TollOperID OR TollOperID IS NULL AND @TollOperID IS NULL) AND (Foregift = @Foregift OR Foregift IS NULL AND @Foregift IS NULL)
		AND (RefundDateTime = @RefundDateTime OR RefundDateTime IS NULL AND @RefundDateTime IS NULL)
		AND (BackOperID = @BackOperID OR BackOperID IS NULL AND @BackOperID IS NULL)
		AND (RefundAmount = @RefundAmount OR RefundAmount IS NULL AND @RefundAmount IS NULL)
		AND (CurrencyID = @CurrencyID OR CurrencyID IS NULL AND @CurrencyID IS NULL) AND (Remark = @Remark OR Remark IS NULL AND @Remark IS NULL)
		AND (CardID = @CardID OR CardID IS NULL AND @CardID IS NULL)
GO
CREATE PROCEDURE [dbo].[Pub_Foregift_GetList]
AS
	SELECT * FROM [Pub_Foregift]
GO
-- the workstations: 026's columns (DeviceTree.sql names the same table in Park) and the camera address MELTERIA.DAL adds
CREATE TABLE [dbo].[Pub_PCSet](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PCNo] [nvarchar](100) NULL,
	[HostName] [nvarchar](100) NULL,
	[IPAddress] [nvarchar](100) NULL,
	[PortNo] [smallint] NULL,
	[Location] [smallint] NULL,
	[HasGPS] [bit] NULL,
	[GPSCOM] [smallint] NULL,
	[Remark] [nvarchar](100) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[UserID] [bigint] NULL,
	[CameraIPAddress] [varchar](16) NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_ADD]
	@AutoID bigint OUTPUT, @COperID smallint, @CDateTime datetime, @LMOperID smallint, @LMDateTime datetime, @UserID bigint,
	@PCNo varchar(20), @HostName varchar(30), @IPAddress varchar(16), @PortNo smallint, @Location smallint, @HasGPS bit,
	@GPSCOM smallint, @Remark varchar(50), @CameraIPAddress varchar(16)
AS
	INSERT INTO [Pub_PCSet]([COperID],[CDateTime],[LMOperID],[LMDateTime],[UserID],[PCNo],[HostName],[IPAddress],[PortNo],[Location],
		[HasGPS],[GPSCOM],[Remark],[CameraIPAddress])
	VALUES (@COperID,@CDateTime,@LMOperID,@LMDateTime,@UserID,@PCNo,@HostName,@IPAddress,@PortNo,@Location,@HasGPS,@GPSCOM,@Remark,@CameraIPAddress)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_Update]
	@AutoID bigint, @COperID smallint, @CDateTime datetime, @LMOperID smallint, @LMDateTime datetime, @UserID bigint,
	@PCNo varchar(20), @HostName varchar(30), @IPAddress varchar(16), @PortNo smallint, @Location smallint, @HasGPS bit,
	@GPSCOM smallint, @Remark varchar(50), @CameraIPAddress varchar(16)
AS
	UPDATE [Pub_PCSet] SET [COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[UserID] = @UserID,
		[PCNo] = @PCNo,[HostName] = @HostName,[IPAddress] = @IPAddress,[PortNo] = @PortNo,[Location] = @Location,[HasGPS] = @HasGPS,
		[GPSCOM] = @GPSCOM,[Remark] = @Remark,[CameraIPAddress] = @CameraIPAddress
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_Delete]
	@AutoID bigint
AS
	DELETE FROM [Pub_PCSet] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_GetModel]
	@AutoID bigint
AS
	SELECT * FROM [Pub_PCSet] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_PCSet_GetList]
AS
	SELECT * FROM [Pub_PCSet]
GO
CREATE PROCEDURE [dbo].[Pub_MonDeviceDynamicState_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_MonDeviceDynamicState] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_Delete]
	@AutoID bigint
AS
	DELETE FROM [Sys_InfoSet] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_GetModel]
	@AutoID bigint
AS
	SELECT * FROM [Sys_InfoSet] WHERE AutoID = @AutoID
GO
-- tables the jobs' plain SQL names: the dynamic QR codes the access monitor (112) checks a code against,
-- the bank-terminal doors (Acss_CcbDoorSet) its dining-code service looks up by controller, and the monitor device types
-- the monitor map (025) reads; the columns the DAL's and the monitor's SQL and entities name ====
CREATE TABLE [dbo].[Pub_DynamicQRCode](
	[DynamicCode] [int] NOT NULL PRIMARY KEY,
	[QRCode] [varchar](256) NULL,
	[NumNo] [varchar](20) NULL,
	[CardId] [varchar](32) NULL,
	[CreateDateTime] [datetime] NULL,
	[EffectiveDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Acss_CcbDoorSet](
	[ControllerNo] [varchar](64) NULL,
	[ServerAddress] [varchar](256) NULL,
	[FirmCode] [varchar](64) NULL,
	[DeviceNumber] [varchar](64) NOT NULL PRIMARY KEY,
	[MerFlag] [int] NULL,
	[MerchantId] [varchar](64) NULL,
	[PosId] [varchar](64) NULL,
	[BranchId] [varchar](64) NULL,
	[SCode] [varchar](256) NULL,
	[DeviceBindingStatus] [bit] NULL,
	[CDateTime] [datetime] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_MonDeviceTypeInfo](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TypeID] [int] NULL,
	[TypeName] [varchar](100) NULL,
	[ModuleIDS] [varchar](512) NULL,
	[ImgData] [image] NULL,
	[ImgPath] [varchar](256) NULL,
	[PID] [int] NULL,
	[ImgWidth] [int] NULL,
	[ImgHeight] [int] NULL
)
GO
-- procedures shared by 015 and 004/043: run by MELTERIA.DAL and by ALROREN.AM.DAL / ALROREN.AC.DAL under the same names;
-- this script loads after 004's and 043's, so each is written once here, taking both DALs' parameters (those only one
-- DAL passes default to NULL, and an update leaves the column as it was when they are not given). The tables they need,
-- with the columns of both DALs and of the door/controller/record readers of 101 (Park) and 107/112 (AlrorenMonitor), whose
-- later CREATE TABLE of the same name is then skipped; in AlrorenMonitor 004's Acss_Controller and Acss_AreaParams stand first.
-- doors; BindRoomID keeps the room a door was bound to (Acss_DoorSet_Update_BindRoomIDAdd), for unbind and rebind (004)
CREATE TABLE [dbo].[Acss_DoorSet](
	[AutoID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] varchar(20) NOT NULL,
	[DoorNo] tinyint NOT NULL,
	[RoomID] smallint NULL,
	[SameRoomID] smallint NULL,
	[IOFlag] smallint NULL,
	[CameraNo] varchar(20) NULL,
	[DoorName] varchar(50) NULL,
	[AreaNo] varchar(20) NULL,
	[CtrlGroupID] int NULL,
	[Location] varchar(100) NULL,
	[OpenDelay] int NULL,
	[OpenMethod] int NULL,
	[OpenMode] int NULL,
	[DoorType] int NULL,
	[FirstCard] int NULL,
	[MultiCount] int NULL,
	[CardInterval] int NULL,
	[AntiFollow] int NULL,
	[VideoControllerNo] varchar(20) NULL,
	[HasMagnet] bit NULL,
	[Model] varchar(50) NULL,
	[Picture] varchar(260) NULL,
	[Longitude] decimal(12, 8) NULL,
	[Latitude] decimal(12, 8) NULL,
	[OtherID] varchar(100) NULL,
	[Remark] varchar(100) NULL,
	[FCStTime] datetime NULL,
	[FCEndTime] datetime NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[MagnetTime] smallint NULL,
	[CellID] smallint NULL,
	[FloorNo] smallint NULL,
	[Attd] bit NULL,
	[TimeSectStateGroupID] int NULL,
	[BDID] varchar(20) NULL,
	[TempControllerNo] varchar(20) NULL,
	[EnableTemperatureCheck] bit NULL,
	[EnableIBMS] bit NULL,
	[Kx485Address1] int NULL,
	[Kx485Address2] int NULL,
	[EnableCardholderAsVisitor] bit NULL,
	[BindRoomID] smallint NULL
)
GO
CREATE TABLE [dbo].[Acss_Controller](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] varchar(20) NOT NULL,
	[WorkStationNo] varchar(20) NULL,
	[NodeNo] varchar(20) NULL,
	[DeviceID] int NULL,
	[CommType] int NULL,
	[Channel] varchar(50) NULL,
	[Address] smallint NULL,
	[LogicAddr] int NULL,
	[CompanyName] varchar(50) NULL,
	[AreaIDS] varchar(200) NULL,
	[Remark] varchar(50) NULL,
	[AreaNo] varchar(20) NULL,
	[FullName] varchar(100) NULL,
	[MainCtrlNo] varchar(20) NULL,
	[MagnetTime] int NULL,
	[ControllerLastRecordIndex] int NULL,
	[NeedQueryDoorStatus] bit NULL,
	[DoorStatusQueryInterval] int NULL,
	[FireAlert] bit NULL,
	[CheckAttendance] bit NULL,
	[CtrlGroupID] smallint NULL,
	[CtrlType] smallint NULL,
	[MultiCount] smallint NULL,
	[DoorType] smallint NULL,
	[AntiFollow] bit NULL,
	[IOFlag] smallint NULL,
	[OpenMode] smallint NULL,
	[OpenDelay] smallint NULL,
	[CardInterval] smallint NULL,
	[MenaceSignal] varchar(3) NULL,
	[FirstCard] bit NULL,
	[FCStTime] datetime NULL,
	[FCEndTime] datetime NULL,
	[Logo] varchar(16) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[HasMagnet] bit NULL,
	[CardInterval2] smallint NULL,
	[MACAddr] varchar(23) NULL,
	[CellID] smallint NULL,
	[FloorNo] smallint NULL,
	[RoomID] smallint NULL,
	[RealStatus] smallint NULL,
	[DoorState] smallint NULL,
	[CtrlState] smallint NULL,
	[AlarmSign] smallint NULL,
	[DoorNo] smallint NULL,
	[CardMaterial] smallint NULL,
	[CardID] varchar(16) NULL,
	[IODateTime] datetime NULL,
	[CtrlVersion] smallint NULL,
	[KeyboardType] smallint NULL,
	[Location] smallint NULL,
	[Psw] varchar(20) NULL,
	[SysPsw] varchar(20) NULL,
	[AlarmTime] smallint NULL,
	[SecurityMode] smallint NULL,
	[EnableMonitorDoor] bit NULL,
	[Language] smallint NULL,
	[Port] int NULL,
	[CtrlSerial] smallint NULL,
	[AuthMode] smallint NULL,
	[EnableBlueCom] bit NULL,
	[NetMask] varchar(15) NULL,
	[Gateway] varchar(15) NULL,
	[DnsMain] varchar(15) NULL,
	[DnsBakup] varchar(15) NULL
)
GO
CREATE TABLE [dbo].[Acss_AreaParams](
	[AreaID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaNo] varchar(20) NOT NULL,
	[AreaName] varchar(50) NULL,
	[AreaIDS] varchar(200) NULL,
	[Location] smallint NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Acss_IORecord](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] varchar(20) NOT NULL,
	[DoorNo] tinyint NOT NULL,
	[CardID] varchar(20) NULL,
	[CardMaterial] int NULL,
	[IODateTime] datetime NULL,
	[OpenMode] int NULL,
	[CollectDateTime] datetime NULL,
	[Photo] varchar(200) NULL,
	[OperID] int NULL,
	[UploadStatus] int NULL,
	[UploadTime] datetime NULL,
	[Remark] nvarchar(200) NULL,
	[AlarmUploadStatus] int NULL,
	[UploadedAttendance] int NULL
)
GO
CREATE TABLE [dbo].[Acss_UserGroup](
	[GroupID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupName] varchar(20) NULL,
	[GroupCount] tinyint NULL,
	[MasterSlave] bit NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Pub_Site](
	[SiteID] smallint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[SiteName] varchar(20) NULL,
	[SiteTypeID] smallint NULL,
	[Background] image NULL,
	[PSiteID] smallint NULL,
	[Address] varchar(50) NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL
)
GO
CREATE TABLE [dbo].[Elev_CardInfo](
	[CardNo] varchar(20) NOT NULL PRIMARY KEY,
	[CardTypeID] smallint NULL,
	[CardStatus] smallint NULL,
	[DefGroup] bit NULL,
	[StartDate] datetime NULL,
	[ExpiryDate] datetime NULL,
	[HolidayLevel] smallint NULL,
	[GrantID1] int NULL,
	[GrantID2] int NULL,
	[GrantID3] int NULL,
	[GrantID4] int NULL,
	[GrantID5] int NULL,
	[GrantID6] int NULL,
	[GrantID7] int NULL,
	[GrantID8] int NULL,
	[IssueDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[RoomId] varchar(20) NULL
)
GO
-- door grant details (the doors and time groups of a grant, Acss_GrantM)
CREATE TABLE [dbo].[Acss_GrantD](
	[AutoID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantID] int NULL,
	[CtrlGroupID] smallint NULL,
	[ControllerNo] varchar(20) NULL,
	[DoorNo] tinyint NULL,
	[TimeGroupID] tinyint NULL,
	[IsDeleted] bit NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_DoorSet_ADD]
	@AutoID smallint OUTPUT,
	@AntiFollow bit,
	@IOFlag smallint,
	@OpenMode smallint,
	@OpenDelay smallint,
	@CardInterval smallint,
	@FirstCard bit,
	@FCStTime datetime,
	@FCEndTime datetime,
	@Remark varchar(12),
	@COperID smallint,
	@ControllerNo varchar(20),
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@HasMagnet bit,
	@MagnetTime smallint,
	@CellID smallint,
	@FloorNo smallint,
	@RoomID smallint,
	@Attd bit,
	@TimeSectStateGroupID int,
	@DoorNo tinyint,
	@DoorName varchar(20),
	@Location smallint,
	@AreaNo varchar(20),
	@CtrlGroupID smallint,
	@MultiCount smallint,
	@DoorType smallint,
	@OpenMethod int = NULL,
	@CameraNo varchar(20) = NULL,
	@SameRoomID smallint = NULL,
	@BDID varchar(20) = NULL,
	@OtherID varchar(100) = NULL,
	@TempControllerNo varchar(20) = NULL,
	@VideoControllerNo varchar(20) = NULL,
	@EnableTemperatureCheck bit = NULL,
	@Longitude decimal(18, 8) = NULL,
	@Latitude decimal(18, 8) = NULL,
	@EnableIBMS bit = NULL,
	@Model varchar(30) = NULL,
	@Picture varchar(max) = NULL,
	@Kx485Address1 int = NULL,
	@Kx485Address2 int = NULL,
	@EnableCardholderAsVisitor bit = NULL
AS
	INSERT INTO [Acss_DoorSet]([AntiFollow],[IOFlag],[OpenMode],[OpenDelay],[CardInterval],[FirstCard],[FCStTime],[FCEndTime],[Remark],[COperID],[ControllerNo],[CDateTime],[LMOperID],[LMDateTime],[HasMagnet],[MagnetTime],[CellID],[FloorNo],[RoomID],[Attd],[TimeSectStateGroupID],[DoorNo],[DoorName],[Location],[AreaNo],[CtrlGroupID],[MultiCount],[DoorType],[OpenMethod],[CameraNo],[SameRoomID],[BDID],[OtherID],[TempControllerNo],[VideoControllerNo],[EnableTemperatureCheck],[Longitude],[Latitude],[EnableIBMS],[Model],[Picture],[Kx485Address1],[Kx485Address2],[EnableCardholderAsVisitor])
	VALUES (@AntiFollow,@IOFlag,@OpenMode,@OpenDelay,@CardInterval,@FirstCard,@FCStTime,@FCEndTime,@Remark,@COperID,@ControllerNo,@CDateTime,@LMOperID,@LMDateTime,@HasMagnet,@MagnetTime,@CellID,@FloorNo,@RoomID,@Attd,@TimeSectStateGroupID,@DoorNo,@DoorName,@Location,@AreaNo,@CtrlGroupID,@MultiCount,@DoorType,@OpenMethod,@CameraNo,@SameRoomID,@BDID,@OtherID,@TempControllerNo,@VideoControllerNo,@EnableTemperatureCheck,@Longitude,@Latitude,@EnableIBMS,@Model,@Picture,@Kx485Address1,@Kx485Address2,@EnableCardholderAsVisitor)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Acss_DoorSet_Update]
	@AutoID smallint,
	@AntiFollow bit,
	@IOFlag smallint,
	@OpenMode smallint,
	@OpenDelay smallint,
	@CardInterval smallint,
	@FirstCard bit,
	@FCStTime datetime,
	@FCEndTime datetime,
	@Remark varchar(12),
	@COperID smallint,
	@ControllerNo varchar(20),
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@HasMagnet bit,
	@MagnetTime smallint,
	@CellID smallint,
	@FloorNo smallint,
	@RoomID smallint,
	@Attd bit,
	@TimeSectStateGroupID int,
	@DoorNo tinyint,
	@DoorName varchar(20),
	@Location smallint,
	@AreaNo varchar(20),
	@CtrlGroupID smallint,
	@MultiCount smallint,
	@DoorType smallint,
	@OpenMethod int = NULL,
	@CameraNo varchar(20) = NULL,
	@SameRoomID smallint = NULL,
	@BDID varchar(20) = NULL,
	@OtherID varchar(100) = NULL,
	@TempControllerNo varchar(20) = NULL,
	@VideoControllerNo varchar(20) = NULL,
	@EnableTemperatureCheck bit = NULL,
	@Longitude decimal(18, 8) = NULL,
	@Latitude decimal(18, 8) = NULL,
	@EnableIBMS bit = NULL,
	@Model varchar(30) = NULL,
	@Picture varchar(max) = NULL,
	@Kx485Address1 int = NULL,
	@Kx485Address2 int = NULL,
	@EnableCardholderAsVisitor bit = NULL
AS
	UPDATE [Acss_DoorSet] SET [AntiFollow] = @AntiFollow,[IOFlag] = @IOFlag,[OpenMode] = @OpenMode,[OpenDelay] = @OpenDelay,[CardInterval] = @CardInterval,[FirstCard] = @FirstCard,[FCStTime] = @FCStTime,[FCEndTime] = @FCEndTime,[Remark] = @Remark,[COperID] = @COperID,[ControllerNo] = @ControllerNo,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[HasMagnet] = @HasMagnet,[MagnetTime] = @MagnetTime,[CellID] = @CellID,[FloorNo] = @FloorNo,[RoomID] = @RoomID,[Attd] = @Attd,[TimeSectStateGroupID] = @TimeSectStateGroupID,[DoorNo] = @DoorNo,[DoorName] = @DoorName,[Location] = @Location,[AreaNo] = @AreaNo,[CtrlGroupID] = @CtrlGroupID,[MultiCount] = @MultiCount,[DoorType] = @DoorType,[OpenMethod] = ISNULL(@OpenMethod,[OpenMethod]),[CameraNo] = ISNULL(@CameraNo,[CameraNo]),[SameRoomID] = ISNULL(@SameRoomID,[SameRoomID]),[BDID] = ISNULL(@BDID,[BDID]),[OtherID] = ISNULL(@OtherID,[OtherID]),[TempControllerNo] = ISNULL(@TempControllerNo,[TempControllerNo]),[VideoControllerNo] = ISNULL(@VideoControllerNo,[VideoControllerNo]),[EnableTemperatureCheck] = ISNULL(@EnableTemperatureCheck,[EnableTemperatureCheck]),[Longitude] = ISNULL(@Longitude,[Longitude]),[Latitude] = ISNULL(@Latitude,[Latitude]),[EnableIBMS] = ISNULL(@EnableIBMS,[EnableIBMS]),[Model] = ISNULL(@Model,[Model]),[Picture] = ISNULL(@Picture,[Picture]),[Kx485Address1] = ISNULL(@Kx485Address1,[Kx485Address1]),[Kx485Address2] = ISNULL(@Kx485Address2,[Kx485Address2]),[EnableCardholderAsVisitor] = ISNULL(@EnableCardholderAsVisitor,[EnableCardholderAsVisitor])
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_DoorSet_Delete]
	@AutoID smallint
AS
	DELETE FROM [Acss_DoorSet] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_DoorSet_GetModel]
	@AutoID smallint
AS
	SELECT * FROM [Acss_DoorSet] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_DoorSet_GetList]
AS
	SELECT * FROM [Acss_DoorSet]
GO
CREATE PROCEDURE [dbo].[Acss_Controller_ADD]
	@ControllerNo varchar(20),
	@CtrlGroupID smallint,
	@CtrlType smallint,
	@MultiCount smallint,
	@DoorType smallint,
	@AntiFollow bit,
	@IOFlag smallint,
	@OpenMode smallint,
	@OpenDelay smallint,
	@CardInterval smallint,
	@MenaceSignal varchar(3),
	@WorkStationNo varchar(20),
	@FirstCard bit,
	@FCStTime datetime,
	@FCEndTime datetime,
	@CompanyName varchar(16),
	@Logo varchar(16),
	@Remark varchar(12),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@DeviceID smallint,
	@HasMagnet bit,
	@MagnetTime smallint,
	@CardInterval2 smallint,
	@MACAddr varchar(23),
	@CellID smallint,
	@FloorNo smallint,
	@RoomID smallint,
	@MainCtrlNo varchar(20),
	@RealStatus smallint,
	@CommType smallint,
	@DoorState smallint,
	@CtrlState smallint,
	@AlarmSign smallint,
	@DoorNo smallint,
	@CardMaterial smallint,
	@CardID varchar(16),
	@IODateTime datetime,
	@CtrlVersion smallint,
	@NodeNo varchar(20),
	@AutoID int OUTPUT,
	@Channel varchar(16),
	@KeyboardType smallint,
	@AreaIDS varchar(512),
	@Address smallint,
	@LogicAddr smallint,
	@Location smallint,
	@AreaNo varchar(20),
	@FullName varchar(32),
	@Psw varchar(20) = NULL,
	@SysPsw varchar(20) = NULL,
	@AlarmTime smallint = NULL,
	@SecurityMode smallint = NULL,
	@EnableMonitorDoor bit = NULL,
	@Language smallint = NULL,
	@Port int = NULL,
	@CheckAttendance bit = NULL,
	@CtrlSerial smallint = NULL,
	@AuthMode smallint = NULL,
	@EnableBlueCom bit = NULL,
	@NetMask varchar(15) = NULL,
	@Gateway varchar(15) = NULL,
	@DnsMain varchar(15) = NULL,
	@DnsBakup varchar(15) = NULL,
	@NeedQueryDoorStatus bit = NULL,
	@DoorStatusQueryInterval smallint = NULL
AS
	INSERT INTO [Acss_Controller]([ControllerNo],[CtrlGroupID],[CtrlType],[MultiCount],[DoorType],[AntiFollow],[IOFlag],[OpenMode],[OpenDelay],[CardInterval],[MenaceSignal],[WorkStationNo],[FirstCard],[FCStTime],[FCEndTime],[CompanyName],[Logo],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[DeviceID],[HasMagnet],[MagnetTime],[CardInterval2],[MACAddr],[CellID],[FloorNo],[RoomID],[MainCtrlNo],[RealStatus],[CommType],[DoorState],[CtrlState],[AlarmSign],[DoorNo],[CardMaterial],[CardID],[IODateTime],[CtrlVersion],[NodeNo],[Channel],[KeyboardType],[AreaIDS],[Address],[LogicAddr],[Location],[AreaNo],[FullName],[Psw],[SysPsw],[AlarmTime],[SecurityMode],[EnableMonitorDoor],[Language],[Port],[CheckAttendance],[CtrlSerial],[AuthMode],[EnableBlueCom],[NetMask],[Gateway],[DnsMain],[DnsBakup],[NeedQueryDoorStatus],[DoorStatusQueryInterval])
	VALUES (@ControllerNo,@CtrlGroupID,@CtrlType,@MultiCount,@DoorType,@AntiFollow,@IOFlag,@OpenMode,@OpenDelay,@CardInterval,@MenaceSignal,@WorkStationNo,@FirstCard,@FCStTime,@FCEndTime,@CompanyName,@Logo,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@DeviceID,@HasMagnet,@MagnetTime,@CardInterval2,@MACAddr,@CellID,@FloorNo,@RoomID,@MainCtrlNo,@RealStatus,@CommType,@DoorState,@CtrlState,@AlarmSign,@DoorNo,@CardMaterial,@CardID,@IODateTime,@CtrlVersion,@NodeNo,@Channel,@KeyboardType,@AreaIDS,@Address,@LogicAddr,@Location,@AreaNo,@FullName,@Psw,@SysPsw,@AlarmTime,@SecurityMode,@EnableMonitorDoor,@Language,@Port,@CheckAttendance,@CtrlSerial,@AuthMode,@EnableBlueCom,@NetMask,@Gateway,@DnsMain,@DnsBakup,@NeedQueryDoorStatus,@DoorStatusQueryInterval)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Acss_Controller_Update]
	@ControllerNo varchar(20),
	@CtrlGroupID smallint,
	@CtrlType smallint,
	@MultiCount smallint,
	@DoorType smallint,
	@AntiFollow bit,
	@IOFlag smallint,
	@OpenMode smallint,
	@OpenDelay smallint,
	@CardInterval smallint,
	@MenaceSignal varchar(3),
	@WorkStationNo varchar(20),
	@FirstCard bit,
	@FCStTime datetime,
	@FCEndTime datetime,
	@CompanyName varchar(16),
	@Logo varchar(16),
	@Remark varchar(12),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@DeviceID smallint,
	@HasMagnet bit,
	@MagnetTime smallint,
	@CardInterval2 smallint,
	@MACAddr varchar(23),
	@CellID smallint,
	@FloorNo smallint,
	@RoomID smallint,
	@MainCtrlNo varchar(20),
	@RealStatus smallint,
	@CommType smallint,
	@DoorState smallint,
	@CtrlState smallint,
	@AlarmSign smallint,
	@DoorNo smallint,
	@CardMaterial smallint,
	@CardID varchar(16),
	@IODateTime datetime,
	@CtrlVersion smallint,
	@NodeNo varchar(20),
	@AutoID int,
	@Channel varchar(16),
	@KeyboardType smallint,
	@AreaIDS varchar(512),
	@Address smallint,
	@LogicAddr smallint,
	@Location smallint,
	@AreaNo varchar(20),
	@FullName varchar(32),
	@Psw varchar(20) = NULL,
	@SysPsw varchar(20) = NULL,
	@AlarmTime smallint = NULL,
	@SecurityMode smallint = NULL,
	@EnableMonitorDoor bit = NULL,
	@Language smallint = NULL,
	@Port int = NULL,
	@CheckAttendance bit = NULL,
	@ControllerLastRecordIndex bigint = NULL,
	@CtrlSerial smallint = NULL,
	@AuthMode smallint = NULL,
	@EnableBlueCom bit = NULL,
	@NetMask varchar(15) = NULL,
	@Gateway varchar(15) = NULL,
	@DnsMain varchar(15) = NULL,
	@DnsBakup varchar(15) = NULL,
	@NeedQueryDoorStatus bit = NULL,
	@DoorStatusQueryInterval smallint = NULL
AS
	UPDATE [Acss_Controller] SET [ControllerNo] = @ControllerNo,[CtrlGroupID] = @CtrlGroupID,[CtrlType] = @CtrlType,[MultiCount] = @MultiCount,[DoorType] = @DoorType,[AntiFollow] = @AntiFollow,[IOFlag] = @IOFlag,[OpenMode] = @OpenMode,[OpenDelay] = @OpenDelay,[CardInterval] = @CardInterval,[MenaceSignal] = @MenaceSignal,[WorkStationNo] = @WorkStationNo,[FirstCard] = @FirstCard,[FCStTime] = @FCStTime,[FCEndTime] = @FCEndTime,[CompanyName] = @CompanyName,[Logo] = @Logo,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[DeviceID] = @DeviceID,[HasMagnet] = @HasMagnet,[MagnetTime] = @MagnetTime,[CardInterval2] = @CardInterval2,[MACAddr] = @MACAddr,[CellID] = @CellID,[FloorNo] = @FloorNo,[RoomID] = @RoomID,[MainCtrlNo] = @MainCtrlNo,[RealStatus] = @RealStatus,[CommType] = @CommType,[DoorState] = @DoorState,[CtrlState] = @CtrlState,[AlarmSign] = @AlarmSign,[DoorNo] = @DoorNo,[CardMaterial] = @CardMaterial,[CardID] = @CardID,[IODateTime] = @IODateTime,[CtrlVersion] = @CtrlVersion,[NodeNo] = @NodeNo,[Channel] = @Channel,[KeyboardType] = @KeyboardType,[AreaIDS] = @AreaIDS,[Address] = @Address,[LogicAddr] = @LogicAddr,[Location] = @Location,[AreaNo] = @AreaNo,[FullName] = @FullName,[Psw] = ISNULL(@Psw,[Psw]),[SysPsw] = ISNULL(@SysPsw,[SysPsw]),[AlarmTime] = ISNULL(@AlarmTime,[AlarmTime]),[SecurityMode] = ISNULL(@SecurityMode,[SecurityMode]),[EnableMonitorDoor] = ISNULL(@EnableMonitorDoor,[EnableMonitorDoor]),[Language] = ISNULL(@Language,[Language]),[Port] = ISNULL(@Port,[Port]),[CheckAttendance] = ISNULL(@CheckAttendance,[CheckAttendance]),[ControllerLastRecordIndex] = ISNULL(@ControllerLastRecordIndex,[ControllerLastRecordIndex]),[CtrlSerial] = ISNULL(@CtrlSerial,[CtrlSerial]),[AuthMode] = ISNULL(@AuthMode,[AuthMode]),[EnableBlueCom] = ISNULL(@EnableBlueCom,[EnableBlueCom]),[NetMask] = ISNULL(@NetMask,[NetMask]),[Gateway] = ISNULL(@Gateway,[Gateway]),[DnsMain] = ISNULL(@DnsMain,[DnsMain]),[DnsBakup] = ISNULL(@DnsBakup,[DnsBakup]),[NeedQueryDoorStatus] = ISNULL(@NeedQueryDoorStatus,[NeedQueryDoorStatus]),[DoorStatusQueryInterval] = ISNULL(@DoorStatusQueryInterval,[DoorStatusQueryInterval])
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_Controller_Delete]
	@ControllerNo varchar(20)
AS
	DELETE FROM [Acss_Controller] WHERE [ControllerNo] = @ControllerNo
GO
CREATE PROCEDURE [dbo].[Acss_Controller_GetModel]
	@ControllerNo varchar(20)
AS
	SELECT * FROM [Acss_Controller] WHERE [ControllerNo] = @ControllerNo
GO
CREATE PROCEDURE [dbo].[Acss_AreaParams_ADD]
	@AreaNo varchar(20),
	@Location smallint,
	@AreaID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Acss_AreaParams]([AreaNo],[Location],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@AreaNo,@Location,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)
GO
CREATE PROCEDURE [dbo].[Acss_AreaParams_Update]
	@AreaNo varchar(20),
	@Location smallint,
	@AreaID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Acss_AreaParams] SET [AreaNo] = @AreaNo,[Location] = @Location,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE [AreaID] = @AreaID
GO
CREATE PROCEDURE [dbo].[Acss_AreaParams_Delete]
	@AreaNo varchar(20)
AS
	DELETE FROM [Acss_AreaParams] WHERE [AreaNo] = @AreaNo
GO
CREATE PROCEDURE [dbo].[Acss_AreaParams_GetModel]
	@AreaNo varchar(20)
AS
	SELECT * FROM [Acss_AreaParams] WHERE [AreaNo] = @AreaNo
GO
CREATE PROCEDURE [dbo].[Acss_IORecord_ADD]
	@AutoID bigint OUTPUT,
	@ControllerNo varchar(20),
	@DoorNo smallint,
	@CardID varchar(16),
	@CardMaterial smallint,
	@IODateTime datetime,
	@OpenMode smallint,
	@CollectDateTime datetime,
	@OperID smallint
AS
	INSERT INTO [Acss_IORecord]([ControllerNo],[DoorNo],[CardID],[CardMaterial],[IODateTime],[OpenMode],[CollectDateTime],[OperID])
	VALUES (@ControllerNo,@DoorNo,@CardID,@CardMaterial,@IODateTime,@OpenMode,@CollectDateTime,@OperID)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Acss_IORecord_Update]
	@AutoID bigint,
	@ControllerNo varchar(20),
	@DoorNo smallint,
	@CardID varchar(16),
	@CardMaterial smallint,
	@IODateTime datetime,
	@OpenMode smallint,
	@CollectDateTime datetime,
	@OperID smallint
AS
	UPDATE [Acss_IORecord] SET [ControllerNo] = @ControllerNo,[DoorNo] = @DoorNo,[CardID] = @CardID,[CardMaterial] = @CardMaterial,[IODateTime] = @IODateTime,[OpenMode] = @OpenMode,[CollectDateTime] = @CollectDateTime,[OperID] = @OperID
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_IORecord_Delete]
	@AutoID bigint
AS
	DELETE FROM [Acss_IORecord] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_IORecord_GetModel]
	@AutoID bigint
AS
	SELECT * FROM [Acss_IORecord] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_IORecord_GetList]
AS
	SELECT * FROM [Acss_IORecord]
GO
CREATE PROCEDURE [dbo].[Acss_TimeSectD_Delete]
	@AutoID smallint
AS
	DELETE FROM [Acss_TimeSectD] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_TimeSectD_GetList]
AS
	SELECT * FROM [Acss_TimeSectD]
GO
CREATE PROCEDURE [dbo].[Acss_UserGroup_ADD]
	@GroupID smallint OUTPUT,
	@GroupName varchar(20),
	@GroupCount tinyint,
	@MasterSlave bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Acss_UserGroup]([GroupName],[GroupCount],[MasterSlave],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@GroupName,@GroupCount,@MasterSlave,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @GroupID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Acss_UserGroup_Update]
	@GroupID smallint,
	@GroupName varchar(20),
	@GroupCount tinyint,
	@MasterSlave bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Acss_UserGroup] SET [GroupName] = @GroupName,[GroupCount] = @GroupCount,[MasterSlave] = @MasterSlave,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE [GroupID] = @GroupID
GO
CREATE PROCEDURE [dbo].[Acss_UserGroup_Delete]
	@GroupID smallint
AS
	DELETE FROM [Acss_UserGroup] WHERE [GroupID] = @GroupID
GO
CREATE PROCEDURE [dbo].[Acss_UserGroup_GetModel]
	@GroupID smallint
AS
	SELECT * FROM [Acss_UserGroup] WHERE [GroupID] = @GroupID
GO
CREATE PROCEDURE [dbo].[Acss_UserGroup_GetList]
AS
	SELECT * FROM [Acss_UserGroup]
GO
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
	INSERT INTO [Pub_Site]([LMOperID],[LMDateTime],[SiteName],[SiteTypeID],[Background],[PSiteID],[Address],[Remark],[COperID],[CDateTime])
	VALUES (@LMOperID,@LMDateTime,@SiteName,@SiteTypeID,@Background,@PSiteID,@Address,@Remark,@COperID,@CDateTime)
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
	UPDATE [Pub_Site] SET [LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[SiteName] = @SiteName,[SiteTypeID] = @SiteTypeID,[Background] = @Background,[PSiteID] = @PSiteID,[Address] = @Address,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime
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
CREATE PROCEDURE [dbo].[Elev_CardInfo_ADD]
	@CardNo varchar(20),
	@CardTypeID smallint,
	@CardStatus smallint,
	@DefGroup bit,
	@StartDate datetime,
	@ExpiryDate datetime,
	@HolidayLevel smallint,
	@GrantID1 int,
	@GrantID2 int,
	@GrantID3 int,
	@GrantID4 int,
	@GrantID5 int,
	@GrantID6 int,
	@GrantID7 int,
	@GrantID8 int,
	@IssueDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@RoomId varchar(20) = NULL
AS
	INSERT INTO [Elev_CardInfo]([CardNo],[CardTypeID],[CardStatus],[DefGroup],[StartDate],[ExpiryDate],[HolidayLevel],[GrantID1],[GrantID2],[GrantID3],[GrantID4],[GrantID5],[GrantID6],[GrantID7],[GrantID8],[IssueDateTime],[LMOperID],[LMDateTime],[RoomId])
	VALUES (@CardNo,@CardTypeID,@CardStatus,@DefGroup,@StartDate,@ExpiryDate,@HolidayLevel,@GrantID1,@GrantID2,@GrantID3,@GrantID4,@GrantID5,@GrantID6,@GrantID7,@GrantID8,@IssueDateTime,@LMOperID,@LMDateTime,@RoomId)
GO
CREATE PROCEDURE [dbo].[Elev_CardInfo_Update]
	@CardNo varchar(20),
	@CardTypeID smallint,
	@CardStatus smallint,
	@DefGroup bit,
	@StartDate datetime,
	@ExpiryDate datetime,
	@HolidayLevel smallint,
	@GrantID1 int,
	@GrantID2 int,
	@GrantID3 int,
	@GrantID4 int,
	@GrantID5 int,
	@GrantID6 int,
	@GrantID7 int,
	@GrantID8 int,
	@IssueDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@RoomId varchar(20) = NULL
AS
	UPDATE [Elev_CardInfo] SET [CardTypeID] = @CardTypeID,[CardStatus] = @CardStatus,[DefGroup] = @DefGroup,[StartDate] = @StartDate,[ExpiryDate] = @ExpiryDate,[HolidayLevel] = @HolidayLevel,[GrantID1] = @GrantID1,[GrantID2] = @GrantID2,[GrantID3] = @GrantID3,[GrantID4] = @GrantID4,[GrantID5] = @GrantID5,[GrantID6] = @GrantID6,[GrantID7] = @GrantID7,[GrantID8] = @GrantID8,[IssueDateTime] = @IssueDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[RoomId] = ISNULL(@RoomId,[RoomId])
	WHERE [CardNo] = @CardNo
GO
CREATE PROCEDURE [dbo].[Elev_CardInfo_Delete]
	@CardNo varchar(20)
AS
	DELETE FROM [Elev_CardInfo] WHERE [CardNo] = @CardNo
GO
CREATE PROCEDURE [dbo].[Elev_CardInfo_GetModel]
	@CardNo varchar(20)
AS
	SELECT * FROM [Elev_CardInfo] WHERE [CardNo] = @CardNo
GO
CREATE PROCEDURE [dbo].[Elev_CardInfo_GetList]
AS
	SELECT * FROM [Elev_CardInfo]
GO
CREATE PROCEDURE [dbo].[Elev_GrantD_Delete]
	@AutoID int
AS
	DELETE FROM [Elev_GrantD] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_GrantD_GetList]
AS
	SELECT * FROM [Elev_GrantD]
GO
-- the room a door holds as one of an interlocked pair (Acss_DoorSet.UpdateRoomID of both DALs): door @newAutoID takes
-- room @newRoomID and door @oldAutoID gives it up; the door paired with it (@SameDoorAutoID, 004 only) names that room
-- as its same room (SameRoomID), by which the monitors find a door's partner
CREATE PROCEDURE [dbo].[Acss_DoorSet_UpdateRoomID]
	@oldAutoID smallint,
	@newAutoID smallint,
	@newRoomID smallint,
	@SameDoorAutoID smallint = NULL
AS
	UPDATE [Acss_DoorSet] SET [RoomID] = NULL WHERE [AutoID] = @oldAutoID AND [AutoID] <> @newAutoID
	UPDATE [Acss_DoorSet] SET [RoomID] = @newRoomID WHERE [AutoID] = @newAutoID
	UPDATE [Acss_DoorSet] SET [SameRoomID] = @newRoomID WHERE [AutoID] = @SameDoorAutoID
GO
-- the linked areas of an area (Acss_AreaParams.Update(AreaID, AreaIDS)): the comma list of area ids
CREATE PROCEDURE [dbo].[Acss_AreaParams_UpdateAreaIDS]
	@AreaID smallint,
	@AreaIDS varchar(512)
AS
	UPDATE [Acss_AreaParams] SET [AreaIDS] = @AreaIDS WHERE [AreaID] = @AreaID
GO
-- whether the door paired with this one was just passed (Acss_IORecord.CheckSameDoor), as the access monitor (107) checks
-- it: the door whose room is this door's SameRoomID; @AutoID is that door's newest record when it is under 3 minutes
-- old, else 0
CREATE PROCEDURE [dbo].[Acss_IORecord_CheckSameDoor]
	@AutoID bigint OUTPUT,
	@ControllerNo varchar(20),
	@DoorNo smallint
AS
	DECLARE @IODateTime datetime
	SET @AutoID = 0
	SELECT TOP 1 @AutoID = r.AutoID, @IODateTime = r.IODateTime
	FROM [Acss_IORecord] r
	INNER JOIN (SELECT TOP 1 ControllerNo, DoorNo FROM [Acss_DoorSet]
		WHERE RoomID = (SELECT TOP 1 SameRoomID FROM [Acss_DoorSet] WHERE ControllerNo = @ControllerNo AND DoorNo = @DoorNo)) d
		ON d.ControllerNo = r.ControllerNo AND d.DoorNo = r.DoorNo
	ORDER BY r.AutoID DESC
	IF @AutoID > 0 AND NOT (DATEDIFF(MINUTE, @IODateTime, GETDATE()) < 3)
		SET @AutoID = 0
GO
-- a copy of door grant @AutoID (CopyAcssGrantM of both DALs): a new grant of the same name and remark, made by @COperID
-- now, with the grant's doors and time groups (Acss_GrantD); no rows when there is no such grant
CREATE PROCEDURE [dbo].[Accs_GrantM_Copy]
	@AutoID int,
	@COperID smallint
AS
	DECLARE @NewID int
	IF NOT EXISTS (SELECT 1 FROM [Acss_GrantM] WHERE AutoID = @AutoID)
		RETURN 0
	INSERT INTO [Acss_GrantM]([GrantName],[IsDeleted],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	SELECT [GrantName],[IsDeleted],[Remark],@COperID,GETDATE(),@COperID,GETDATE() FROM [Acss_GrantM] WHERE AutoID = @AutoID
	SET @NewID = SCOPE_IDENTITY()
	INSERT INTO [Acss_GrantD]([GrantID],[CtrlGroupID],[ControllerNo],[DoorNo],[TimeGroupID],[IsDeleted],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	SELECT @NewID,[CtrlGroupID],[ControllerNo],[DoorNo],[TimeGroupID],[IsDeleted],@COperID,GETDATE(),@COperID,GETDATE()
	FROM [Acss_GrantD] WHERE GrantID = @AutoID
GO
