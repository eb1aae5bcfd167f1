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
	[Start6] [datetime] NULL, [End6] [datetime] NULL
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
-- ==== issue 51 (MELTERIA.DAL, for the jobs that reach it): Pub_CardInfo ====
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
-- ==== issue 51: the elevator's active layers (109's elevator monitor), its cameras and rooms (025's camera server) ====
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
-- ==== issue 51: visitors (Pub_ExamineUser, Pub_ExamineOrder, which the access monitor 112 reads), deposits (059's deposit page),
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
-- ==== issue 51: tables the jobs' plain SQL names: the dynamic QR codes the access monitor (112) checks a code against,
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
