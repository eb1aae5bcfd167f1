-- databases: CardSystem, CardSystemRoles, PELVOTO, Park, Melteria, AlrorenMonitor
-- Tables and procedures of the role DAL (TordeNia.CardSystem.Role.DAL) that the Roles tests use, in plain T-SQL
-- for stubs/SqlServer (the paging procedure Pageation ships in 060_TordeNiaCardSystemFunction/db).
-- the one department table of each database: also the sync, spelling-code, status and third-party columns the
-- tordenia.os.Pub department DAO (006 DeptDaoSqlServer) reads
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
-- the department add of the role DAL (Pub_HR_Dept.Add: attendance and subsidy flags) and of 006's DeptDaoSqlServer.AddDept
-- (third-party ids and leaders); each passes its own set, the new DeptID comes back in @DeptID
CREATE PROCEDURE [dbo].[Pub_HR_Dept_ADD]
	@DeptID int OUTPUT,
	@DeptName varchar(100),
	@PDeptID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@OrgType int = 0,
	@CheckAttendance bit = NULL,
	@IsSubsidy bit = NULL,
	@ThirdpartyId varchar(50) = NULL,
	@ThirdpartyDataId varchar(50) = NULL,
	@ThirdpartyPID varchar(50) = NULL,
	@ThisLeader varchar(50) = NULL,
	@SuperLeader varchar(50) = NULL
AS
	INSERT INTO [Pub_HR_Dept]([DeptName],[PDeptID],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[OrgType],[CheckAttendance],[IsSubsidy],[ThirdpartyId],[ThirdpartyDataId],[ThirdpartyPID],[ThisLeader],[SuperLeader])
	VALUES (@DeptName,@PDeptID,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@OrgType,@CheckAttendance,@IsSubsidy,@ThirdpartyId,@ThirdpartyDataId,@ThirdpartyPID,@ThisLeader,@SuperLeader)
	SET @DeptID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Pub_HR_Dept_GetModel]
	@DeptID smallint
AS
	SELECT * FROM [Pub_HR_Dept] WHERE DeptID = @DeptID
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
CREATE PROCEDURE [dbo].[Sys_OperLog_ADD]
	@AutoID int OUTPUT,
	@ErrorID int,
	@ErrorDesc varchar(100),
	@OperID smallint,
	@OperDateTime datetime,
	@WorkStationNo varchar(20),
	@LogID1 char(8),
	@LogID2 int,
	@LogID3 int,
	@Description varchar(100),
	@OperResult tinyint
AS
	INSERT INTO [Sys_OperLog]([ErrorID],[ErrorDesc],[OperID],[OperDateTime],[WorkStationNo],[LogID1],[LogID2],[LogID3],[Description],[OperResult])
	VALUES (@ErrorID,@ErrorDesc,@OperID,@OperDateTime,@WorkStationNo,@LogID1,@LogID2,@LogID3,@Description,@OperResult)
	SET @AutoID = @@IDENTITY
GO
-- rows the park side uploads to the centre (081 RowsHandler / ImagesHandler write them with ParkCode); ch_type: the charge
-- type of a car in the park, '访客' while a visitor is registered for it (045's spSetChargeType)
CREATE TABLE [dbo].[Park_InData](
	[AutoID] [int] NOT NULL,
	[ParkCode] [varchar](20) NULL,
	[CardNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InPic] [varchar](260) NULL,
	[CardInID] bigint NULL,
	[ThirdBusinessId] varchar(50) NULL,
	[CardMaterial] smallint NULL,
	[LicensePlate] varchar(20) NULL,
	[AreaID] int NULL,
	[ParkTime] int NULL,
	[PresentTime] int NULL,
	[TariffID] int NULL,
	[Charge] decimal(18,2) NULL,
	[CounterAct] int NULL,
	[Amount] decimal(18,2) NULL,
	[Remark] nvarchar(200) NULL,
	[Confirmed] bit NULL,
	[Checked] bit NULL,
	[HasEdit] bit NULL,
	[HwPlate] varchar(20) NULL,
	[CarPlace] varchar(50) NULL,
	[CarType] int NULL,
	[PlateColor] varchar(20) NULL,
	[InTypeID] int NULL,
	[HasSend] int NULL,
	[SendFlag] [int] NULL,
	[ch_type] nvarchar(20) NULL
)
GO
-- operators and roles, as the logon (checklogon / BLL Pub_Operator.GetModelRoleByName) reads them; the one operator table
-- of each database: also the columns the MELTERIA (015) and PELVOTO (050) operator DALs and the park services (005) read
CREATE TABLE [dbo].[Pub_Operator](
	[OperID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserNo] [varchar](20) NULL DEFAULT '',
	[OperNo] [varchar](20) NULL,
	[OperName] [varchar](30) NULL,
	[Psw] [varchar](100) NULL,
	[Status] [int] NULL,
	[LoginRoleID] [int] NULL,
	[OperDateTime] [datetime] NULL,
	[LangID] [int] NULL,
	[LoginMode] [int] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[CardID] [varchar](20) NULL,
	[LoginCount] [int] NULL,
	[LastLoginTime] [datetime] NULL,
	[LastLoginIP] [varchar](50) NULL,
	[AcceptEmail] [bit] NULL,
	[EmailAddress] [varchar](100) NULL,
	[SignKey] [varchar](50) NULL,
	[AQReportScope] [tinyint] NOT NULL DEFAULT 0,
	[AQReportDeptID] [int] NOT NULL DEFAULT 0,
	[QueryAuthority] [varchar](2) NULL,
	[SyncType] [int] NULL,
	[SyncVersion] [int] NULL,
	[TaxOperNo] [varchar](20) NULL,
	[HasSend] [bit] NULL,
	[CheckSelfCharge] [bit] NULL,
	[OperMaxOpenCard] [int] NULL,
	[OnlySelfOperateCard] [bit] NULL,
	[CannotQueryRedList] [int] NULL,
	[CompanyIDStr] [varchar](250) NULL,
	[NotAllowViewVip] [bit] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Operator_GetModelByOperName]
	@OperName varchar(30)
AS
	SELECT * FROM [Pub_Operator] WHERE OperName = @OperName
GO
CREATE TABLE [dbo].[Pub_Role_Info](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FullName] [varchar](50) NOT NULL,
	[IsEnable] [bit] NOT NULL DEFAULT 1,
	[Remark] [varchar](50) NOT NULL DEFAULT '',
	[CreateTime] [datetime] NOT NULL,
	[OperID] [int] NOT NULL DEFAULT 0
)
GO
CREATE PROCEDURE [dbo].[Pub_Role_Info_GetModel]
	@AutoID int
AS
	SELECT * FROM [Pub_Role_Info] WHERE AutoID = @AutoID
GO
-- resources (menus, buttons) and the ones each role holds
CREATE TABLE [dbo].[Pub_Role_Resource](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Code] [varchar](50) NULL,
	[FullName] [varchar](50) NULL,
	[URL] [varchar](200) NULL,
	[PID] [int] NULL,
	[PIDS] [varchar](200) NULL,
	[IsLeaf] [bit] NULL,
	[OrderNum] [int] NULL,
	[Icon16] [nvarchar](256) NULL,
	[Icon32] [nvarchar](256) NULL,
	[Icon48] [nvarchar](256) NULL,
	[IsShowInMenu] [bit] NULL,
	[IsEnable] [bit] NULL,
	[CreateTime] [datetime] NULL,
	[OperID] [int] NULL,
	[IsToolBar] [bit] NULL,
	[IsCommon] [bit] NULL,
	[CommonPIDS] [nvarchar](1024) NULL,
	[IsModule] [bit] NULL,
	[OpenWidth] [int] NULL,
	[OpenHeight] [int] NULL,
	[Remark] [varchar](200) NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Role_Resource_GetList]
AS
	SELECT * FROM [Pub_Role_Resource]
GO
CREATE TABLE [dbo].[Pub_Role_Resource_Relation](
	[RoleID] [int] NOT NULL,
	[ResourceID] [int] NOT NULL
)
GO
-- dictionary categories (a tree: PID the parent, PIDS the ancestors)
CREATE TABLE [dbo].[Pub_Dict_Category](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OperID] [int] NOT NULL,
	[Code] [nvarchar](256) NOT NULL,
	[FullName] [nvarchar](256) NOT NULL,
	[PIDS] [nvarchar](1024) NOT NULL,
	[PID] [int] NOT NULL,
	[IsLeaf] [bit] NOT NULL,
	[LeafDepth] [int] NOT NULL,
	[Remark] [nvarchar](256) NOT NULL,
	[CreateTime] [datetime] NOT NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Category_ADD]
	@AutoID int OUTPUT,
	@OperID int,
	@Code nvarchar(256),
	@FullName nvarchar(256),
	@PIDS nvarchar(1024),
	@PID int,
	@IsLeaf bit,
	@LeafDepth int,
	@Remark nvarchar(256),
	@CreateTime datetime
AS
	INSERT INTO [Pub_Dict_Category]([OperID],[Code],[FullName],[PIDS],[PID],[IsLeaf],[LeafDepth],[Remark],[CreateTime])
	VALUES (@OperID,@Code,@FullName,@PIDS,@PID,@IsLeaf,@LeafDepth,@Remark,@CreateTime)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Category_GetList]
AS
	SELECT * FROM [Pub_Dict_Category]
GO
-- estate structure below the uptown (Pub_UptownStruct): buildings, cells and rooms, read whole by the DAL's GetList
CREATE TABLE [dbo].[Pub_Hr_Building](
	[BuildID] [int] IDENTITY(1,1) NOT NULL,
	[UptownID] [int] NULL,
	[BuildNo] [int] NULL,
	[Building] [varchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Building_GetList]
AS
	SELECT * FROM [Pub_Hr_Building]
GO
CREATE TABLE [dbo].[Pub_Hr_Cell](
	[CellID] [int] IDENTITY(1,1) NOT NULL,
	[BuildID] [int] NULL,
	[CellNo] [int] NULL,
	[Cells] [varchar](50) NULL,
	[Floors] [int] NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Cell_GetList]
AS
	SELECT * FROM [Pub_Hr_Cell]
GO
CREATE TABLE [dbo].[Pub_Hr_Room](
	[RoomID] [int] IDENTITY(1,1) NOT NULL,
	[CellID] [int] NULL,
	[RoomNo] [int] NULL,
	[Room] [varchar](50) NULL,
	[FloorNo] [int] NULL,
	[DoorPlate] [varchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Room_GetList]
AS
	SELECT * FROM [Pub_Hr_Room]
GO
-- The management site's saves, edits and deletes (034's WebManage/service pages, 045's services through the role BLL):
-- the tables no other script of these databases holds and the procedures of the role DAL they reach.
-- operators as the operator search (GetListVW) pages them: each with its role's name and state
CREATE VIEW [dbo].[VW_Operator] AS
	SELECT o.*, r.[FullName], r.[IsEnable] FROM [Pub_Operator] o LEFT JOIN [Pub_Role_Info] r ON r.[AutoID] = o.[LoginRoleID]
GO
-- residents as the resident search (GetListVW) pages them: with their department's, duty's and post's names and their room
CREATE VIEW [dbo].[vw_Pub_HR_User] AS
	SELECT u.*, d.[DeptName], du.[DutyName], p.[PostName], r.[CellID], r.[RoomNo], r.[Room], r.[FloorNo], r.[DoorPlate]
	FROM [Pub_HR_User] u LEFT JOIN [Pub_HR_Dept] d ON d.[DeptID] = u.[DeptID] LEFT JOIN [Pub_HR_Duty] du ON du.[DutyID] = u.[DutyID]
	LEFT JOIN [Pub_HR_Post] p ON p.[PostID] = u.[PostID] LEFT JOIN [Pub_Hr_Room] r ON r.[RoomID] = u.[RoomID]
GO
-- duties, posts and identity types; the Park database's copies are 006's (Pub.sql)
CREATE TABLE [dbo].[Pub_HR_Duty](
	[DutyID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DutyName] [varchar](50) NOT NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[ThirdpartyId] [varchar](36) NULL,
	[ThirdpartyDataId] [varchar](36) NULL,
	[ThirdpartyPID] [varchar](36) NULL,
	[ThisLeader] [varchar](36) NULL,
	[Status] [int] NULL DEFAULT 1
)
GO
CREATE TABLE [dbo].[Pub_HR_Post](
	[PostID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PostName] [varchar](50) NOT NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[ThirdpartyId] [varchar](36) NULL,
	[ThirdpartyDataId] [varchar](36) NULL,
	[ThirdpartyPID] [varchar](36) NULL,
	[ThisLeader] [varchar](36) NULL,
	[Status] [int] NULL DEFAULT 1
)
GO
CREATE TABLE [dbo].[Pub_HR_IdentityType](
	[ITID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ITName] [varchar](20) NOT NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- dictionary items, each under its category
CREATE TABLE [dbo].[Pub_Dict_Info](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[IsEnable] [bit] NOT NULL DEFAULT 1,
	[CreateTime] [datetime] NULL,
	[OperID] [int] NULL,
	[CategoryID] [int] NOT NULL,
	[Code] [nvarchar](256) NULL,
	[FullName] [nvarchar](256) NULL,
	[PingYing] [nvarchar](256) NULL,
	[WuBi] [nvarchar](256) NULL,
	[InputCode] [nvarchar](256) NULL,
	[Remark] [nvarchar](256) NULL,
	[OrderNum] [int] NULL
)
GO
-- uptowns (the top of the estate tree) and the floors of a cell
CREATE TABLE [dbo].[Pub_Hr_Uptown](
	[UptownID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UptownNo] [smallint] NULL,
	[UpTown] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_Hr_FloorSet](
	[FloorID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CellID] [smallint] NULL,
	[FloorNo] [smallint] NULL,
	[FloorName] [varchar](20) NULL
)
GO
-- registered cars, temporary cars inside and their history (the role DAL and the MELTERIA DAL 015)
CREATE TABLE [dbo].[Park_CarRegistration](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Plate] [varchar](20) NOT NULL,
	[Color] [varchar](10) NULL,
	[Name] [varchar](50) NULL,
	[Mobile] [varchar](100) NULL,
	[IdNum] [varchar](200) NULL,
	[RoomNo] [varchar](200) NULL,
	[Comment] [varchar](200) NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_TempInsideCar](
	[CarId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Plate] [varchar](20) NOT NULL,
	[Name] [varchar](50) NULL,
	[Mobile] [varchar](100) NULL,
	[Comment] [varchar](200) NULL
)
GO
CREATE TABLE [dbo].[Park_TempInsideCarHistory](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Plate] [varchar](20) NOT NULL,
	[Name] [varchar](50) NULL,
	[Mobile] [varchar](100) NULL,
	[Comment] [varchar](200) NULL,
	[InTime] [datetime] NULL,
	[OutTime] [datetime] NULL
)
GO
-- park user groups, as 046 (Gate.sql) holds them in the Park database, with the further columns the PELVOTO (001) and
-- role (042) entities read
CREATE TABLE [dbo].[Park_UserGroupM](
	[GroupID] [int] NOT NULL PRIMARY KEY,
	[GroupName] [varchar](50) NULL,
	[GroupBerth] int NULL,
	[GroupTypeID] int NULL,
	[ReserveCount] int NULL,
	[MasterSlave] bit NULL,
	[Remark] varchar(50) NULL,
	[COperID] int NULL,
	[CDateTime] datetime NULL,
	[LMOperID] int NULL,
	[LMDateTime] datetime NULL,
	[MaxChargeOfMonth] int NULL,
	[NormalChargeCarType] int NULL,
	[OutnumberChargeCarType] int NULL,
	[TeamChargeByGroup] int NULL
)
GO
-- operators (Operator.aspx: SaveOperator, RemoveOperator, GetOperatorInfo)
CREATE PROCEDURE [dbo].[Pub_Operator_ADD]
	@UserNo varchar(10),
	@LoginMode smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@CardID varchar(20),
	@LoginCount int,
	@LastLoginTime datetime,
	@LastLoginIP char(20),
	@OperID int OUTPUT,
	@OperNo varchar(10),
	@OperName varchar(30),
	@Psw nvarchar(64),
	@Status tinyint,
	@LoginRoleID tinyint,
	@OperDateTime datetime,
	@LangID tinyint,
	@CheckSelfCharge tinyint,
	@OperMaxOpenCard int,
	@OnlySelfOperateCard tinyint,
	@AQReportScope tinyint,
	@AQReportDeptID int,
	@AcceptEmail bit,
	@EmailAddress varchar(100),
	@CannotQueryRedList int,
	@QueryAuthority varchar(2),
	@CompanyIDStr varchar(250),
	@SignKey varchar(256),
	@NotAllowViewVip tinyint
AS
	INSERT INTO [Pub_Operator]([UserNo],[LoginMode],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[CardID],[LoginCount],[LastLoginTime],[LastLoginIP],[OperNo],[OperName],[Psw],[Status],[LoginRoleID],[OperDateTime],[LangID],[CheckSelfCharge],[OperMaxOpenCard],[OnlySelfOperateCard],[AQReportScope],[AQReportDeptID],[AcceptEmail],[EmailAddress],[CannotQueryRedList],[QueryAuthority],[CompanyIDStr],[SignKey],[NotAllowViewVip])
	VALUES (@UserNo,@LoginMode,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@CardID,@LoginCount,@LastLoginTime,@LastLoginIP,@OperNo,@OperName,@Psw,@Status,@LoginRoleID,@OperDateTime,@LangID,@CheckSelfCharge,@OperMaxOpenCard,@OnlySelfOperateCard,@AQReportScope,@AQReportDeptID,@AcceptEmail,@EmailAddress,@CannotQueryRedList,@QueryAuthority,@CompanyIDStr,@SignKey,@NotAllowViewVip)
	SET @OperID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_Operator_Delete]
	@OperID int
AS
	DELETE FROM [Pub_Operator] WHERE [OperID] = @OperID
GO
CREATE PROCEDURE [dbo].[Pub_Operator_GetModel]
	@OperID int
AS
	SELECT * FROM [Pub_Operator] WHERE [OperID] = @OperID
GO
-- roles (RoleInfo.ashx); restoring the factory settings keeps the built-in role 1 (the one the menus show whole)
-- and drops every other role with the resources it holds
CREATE PROCEDURE [dbo].[Pub_Role_Info_ADD]
	@AutoID int OUTPUT,
	@FullName nvarchar(256),
	@IsEnable bit,
	@Remark nvarchar(256),
	@CreateTime datetime,
	@OperID int
AS
	INSERT INTO [Pub_Role_Info]([FullName],[IsEnable],[Remark],[CreateTime],[OperID])
	VALUES (@FullName,@IsEnable,@Remark,@CreateTime,@OperID)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_Role_Info_Update]
	@AutoID int,
	@FullName nvarchar(256),
	@IsEnable bit,
	@Remark nvarchar(256),
	@CreateTime datetime,
	@OperID int
AS
	UPDATE [Pub_Role_Info] SET [FullName] = @FullName,[IsEnable] = @IsEnable,[Remark] = @Remark,[CreateTime] = @CreateTime,[OperID] = @OperID
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Role_Info_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_Role_Info] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Role_Info_GetList]
AS
	SELECT * FROM [Pub_Role_Info]
GO
CREATE PROCEDURE [dbo].[Pub_Role_Info_Restore]
AS
	DELETE FROM [Pub_Role_Resource_Relation] WHERE [RoleID] <> 1
	DELETE FROM [Pub_Role_Info] WHERE [AutoID] <> 1
GO
-- resources (RoleResource.aspx; 045's services look one up by its code) and the ones a role holds (RoleResourceRelation.aspx)
CREATE PROCEDURE [dbo].[Pub_Role_Resource_ADD]
	@AutoID int OUTPUT,
	@Icon48 nvarchar(256),
	@OrderNum int,
	@IsShowInMenu bit,
	@IsEnable bit,
	@CreateTime datetime,
	@OperID int,
	@IsToolBar bit,
	@IsCommon bit,
	@CommonPIDS nvarchar(1024),
	@IsModule bit,
	@Code nvarchar(256),
	@OpenWidth int,
	@OpenHeight int,
	@FullName nvarchar(256),
	@URL nvarchar(256),
	@PID int,
	@PIDS nvarchar(1024),
	@IsLeaf bit,
	@Icon16 nvarchar(256),
	@Icon32 nvarchar(256)
AS
	INSERT INTO [Pub_Role_Resource]([Icon48],[OrderNum],[IsShowInMenu],[IsEnable],[CreateTime],[OperID],[IsToolBar],[IsCommon],[CommonPIDS],[IsModule],[Code],[OpenWidth],[OpenHeight],[FullName],[URL],[PID],[PIDS],[IsLeaf],[Icon16],[Icon32])
	VALUES (@Icon48,@OrderNum,@IsShowInMenu,@IsEnable,@CreateTime,@OperID,@IsToolBar,@IsCommon,@CommonPIDS,@IsModule,@Code,@OpenWidth,@OpenHeight,@FullName,@URL,@PID,@PIDS,@IsLeaf,@Icon16,@Icon32)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_Role_Resource_Update]
	@AutoID int,
	@Icon48 nvarchar(256),
	@OrderNum int,
	@IsShowInMenu bit,
	@IsEnable bit,
	@CreateTime datetime,
	@OperID int,
	@IsToolBar bit,
	@IsCommon bit,
	@CommonPIDS nvarchar(1024),
	@IsModule bit,
	@Code nvarchar(256),
	@OpenWidth int,
	@OpenHeight int,
	@FullName nvarchar(256),
	@URL nvarchar(256),
	@PID int,
	@PIDS nvarchar(1024),
	@IsLeaf bit,
	@Icon16 nvarchar(256),
	@Icon32 nvarchar(256)
AS
	UPDATE [Pub_Role_Resource] SET [Icon48] = @Icon48,[OrderNum] = @OrderNum,[IsShowInMenu] = @IsShowInMenu,[IsEnable] = @IsEnable,[CreateTime] = @CreateTime,[OperID] = @OperID,[IsToolBar] = @IsToolBar,[IsCommon] = @IsCommon,[CommonPIDS] = @CommonPIDS,[IsModule] = @IsModule,[Code] = @Code,[OpenWidth] = @OpenWidth,[OpenHeight] = @OpenHeight,[FullName] = @FullName,[URL] = @URL,[PID] = @PID,[PIDS] = @PIDS,[IsLeaf] = @IsLeaf,[Icon16] = @Icon16,[Icon32] = @Icon32
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Role_Resource_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_Role_Resource] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Role_Resource_GetModel]
	@AutoID int
AS
	SELECT * FROM [Pub_Role_Resource] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Role_Resource_GetModel_ByCode]
	@Code varchar(20)
AS
	SELECT * FROM [Pub_Role_Resource] WHERE [Code] = @Code
GO
CREATE PROCEDURE [dbo].[Pub_Role_Resource_Relation_ADD]
	@RoleID int,
	@ResourceID int
AS
	INSERT INTO [Pub_Role_Resource_Relation]([RoleID],[ResourceID]) VALUES (@RoleID,@ResourceID)
GO
CREATE PROCEDURE [dbo].[Pub_Role_Resource_Relation_Delete]
	@RoleID int,
	@ResourceID int
AS
	DELETE FROM [Pub_Role_Resource_Relation] WHERE [RoleID] = @RoleID AND [ResourceID] = @ResourceID
GO
-- the operation log (SysOperLog.aspx)
CREATE PROCEDURE [dbo].[Sys_OperLog_Update]
	@AutoID int,
	@ErrorID int,
	@ErrorDesc varchar(100),
	@OperID smallint,
	@OperDateTime datetime,
	@WorkStationNo varchar(20),
	@LogID1 char(8),
	@LogID2 int,
	@LogID3 int,
	@Description varchar(100),
	@OperResult tinyint
AS
	UPDATE [Sys_OperLog] SET [ErrorID] = @ErrorID,[ErrorDesc] = @ErrorDesc,[OperID] = @OperID,[OperDateTime] = @OperDateTime,[WorkStationNo] = @WorkStationNo,[LogID1] = @LogID1,[LogID2] = @LogID2,[LogID3] = @LogID3,[Description] = @Description,[OperResult] = @OperResult
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Sys_OperLog_Delete]
	@AutoID int
AS
	DELETE FROM [Sys_OperLog] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Sys_OperLog_GetModel]
	@AutoID int
AS
	SELECT * FROM [Sys_OperLog] WHERE [AutoID] = @AutoID
GO
-- departments (PubHrDept.aspx); 006's DeptDaoSqlServer.UpdateDept passes no @IsSubsidy
CREATE PROCEDURE [dbo].[Pub_HR_Dept_Update]
	@DeptID smallint,
	@DeptName varchar(100),
	@PDeptID smallint,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ThirdpartyId varchar(36),
	@ThirdpartyDataId varchar(36),
	@ThirdpartyPID varchar(36),
	@ThisLeader varchar(36),
	@SuperLeader varchar(36),
	@OrgType int,
	@CheckAttendance bit,
	@IsSubsidy bit = NULL
AS
	UPDATE [Pub_HR_Dept] SET [DeptName] = @DeptName,[PDeptID] = @PDeptID,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[ThirdpartyId] = @ThirdpartyId,[ThirdpartyDataId] = @ThirdpartyDataId,[ThirdpartyPID] = @ThirdpartyPID,[ThisLeader] = @ThisLeader,[SuperLeader] = @SuperLeader,[OrgType] = @OrgType,[CheckAttendance] = @CheckAttendance,[IsSubsidy] = @IsSubsidy
	WHERE [DeptID] = @DeptID
GO
CREATE PROCEDURE [dbo].[Pub_HR_Dept_Delete]
	@DeptID smallint
AS
	DELETE FROM [Pub_HR_Dept] WHERE [DeptID] = @DeptID
GO
-- duties (PubHrDuty.aspx; 006's DutyDaoSqlServer passes the same set)
CREATE PROCEDURE [dbo].[Pub_HR_Duty_ADD]
	@DutyID smallint OUTPUT,
	@DutyName varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ThirdpartyId varchar(36),
	@ThirdpartyDataId varchar(36),
	@ThirdpartyPID varchar(36),
	@ThisLeader varchar(36),
	@Status int
AS
	INSERT INTO [Pub_HR_Duty]([DutyName],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[ThirdpartyId],[ThirdpartyDataId],[ThirdpartyPID],[ThisLeader],[Status])
	VALUES (@DutyName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ThirdpartyId,@ThirdpartyDataId,@ThirdpartyPID,@ThisLeader,@Status)
	SET @DutyID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_HR_Duty_Update]
	@DutyID smallint,
	@DutyName varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ThirdpartyId varchar(36),
	@ThirdpartyDataId varchar(36),
	@ThirdpartyPID varchar(36),
	@ThisLeader varchar(36),
	@Status int
AS
	UPDATE [Pub_HR_Duty] SET [DutyName] = @DutyName,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[ThirdpartyId] = @ThirdpartyId,[ThirdpartyDataId] = @ThirdpartyDataId,[ThirdpartyPID] = @ThirdpartyPID,[ThisLeader] = @ThisLeader,[Status] = @Status
	WHERE [DutyID] = @DutyID
GO
CREATE PROCEDURE [dbo].[Pub_HR_Duty_Delete]
	@DutyID smallint
AS
	DELETE FROM [Pub_HR_Duty] WHERE [DutyID] = @DutyID
GO
CREATE PROCEDURE [dbo].[Pub_HR_Duty_GetModel]
	@DutyID smallint
AS
	SELECT * FROM [Pub_HR_Duty] WHERE [DutyID] = @DutyID
GO
CREATE PROCEDURE [dbo].[Pub_HR_Duty_GetList]
AS
	SELECT * FROM [Pub_HR_Duty]
GO
-- posts (PubHrPost.aspx); 006's PostDaoSqlServer also passes the third-party ids, the leader and the status
CREATE PROCEDURE [dbo].[Pub_HR_Post_ADD]
	@PostID smallint OUTPUT,
	@PostName varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ThirdpartyId varchar(36) = NULL,
	@ThirdpartyDataId varchar(36) = NULL,
	@ThirdpartyPID varchar(36) = NULL,
	@ThisLeader varchar(36) = NULL,
	@Status int = 1
AS
	INSERT INTO [Pub_HR_Post]([PostName],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[ThirdpartyId],[ThirdpartyDataId],[ThirdpartyPID],[ThisLeader],[Status])
	VALUES (@PostName,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ThirdpartyId,@ThirdpartyDataId,@ThirdpartyPID,@ThisLeader,@Status)
	SET @PostID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_HR_Post_Update]
	@PostID smallint,
	@PostName varchar(50),
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ThirdpartyId varchar(36) = NULL,
	@ThirdpartyDataId varchar(36) = NULL,
	@ThirdpartyPID varchar(36) = NULL,
	@ThisLeader varchar(36) = NULL,
	@Status int = 1
AS
	UPDATE [Pub_HR_Post] SET [PostName] = @PostName,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[ThirdpartyId] = @ThirdpartyId,[ThirdpartyDataId] = @ThirdpartyDataId,[ThirdpartyPID] = @ThirdpartyPID,[ThisLeader] = @ThisLeader,[Status] = @Status
	WHERE [PostID] = @PostID
GO
CREATE PROCEDURE [dbo].[Pub_HR_Post_Delete]
	@PostID smallint
AS
	DELETE FROM [Pub_HR_Post] WHERE [PostID] = @PostID
GO
CREATE PROCEDURE [dbo].[Pub_HR_Post_GetModel]
	@PostID smallint
AS
	SELECT * FROM [Pub_HR_Post] WHERE [PostID] = @PostID
GO
CREATE PROCEDURE [dbo].[Pub_HR_Post_GetList]
AS
	SELECT * FROM [Pub_HR_Post]
GO
-- identity types (PubHRIdentityTypeInfo.aspx)
CREATE PROCEDURE [dbo].[Pub_HR_IdentityType_ADD]
	@ITID smallint OUTPUT,
	@ITName varchar(20),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Pub_HR_IdentityType]([ITName],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@ITName,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @ITID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_HR_IdentityType_Update]
	@ITID smallint,
	@ITName varchar(20),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Pub_HR_IdentityType] SET [ITName] = @ITName,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE [ITID] = @ITID
GO
CREATE PROCEDURE [dbo].[Pub_HR_IdentityType_Delete]
	@ITID smallint
AS
	DELETE FROM [Pub_HR_IdentityType] WHERE [ITID] = @ITID
GO
CREATE PROCEDURE [dbo].[Pub_HR_IdentityType_GetModel]
	@ITID smallint
AS
	SELECT * FROM [Pub_HR_IdentityType] WHERE [ITID] = @ITID
GO
CREATE PROCEDURE [dbo].[Pub_HR_IdentityType_GetList]
AS
	SELECT * FROM [Pub_HR_IdentityType]
GO
-- banks (PubBank.ashx)
CREATE PROCEDURE [dbo].[Pub_Bank_Delete]
	@BankID smallint
AS
	DELETE FROM [Pub_Bank] WHERE [BankID] = @BankID
GO
CREATE PROCEDURE [dbo].[Pub_Bank_GetList]
AS
	SELECT * FROM [Pub_Bank]
GO
-- dictionaries (DictCategory.aspx, DictInfo.aspx)
CREATE PROCEDURE [dbo].[Pub_Dict_Category_Update]
	@AutoID int,
	@OperID int,
	@Code nvarchar(256),
	@FullName nvarchar(256),
	@PIDS nvarchar(1024),
	@PID int,
	@IsLeaf bit,
	@LeafDepth int,
	@Remark nvarchar(256),
	@CreateTime datetime
AS
	UPDATE [Pub_Dict_Category] SET [OperID] = @OperID,[Code] = @Code,[FullName] = @FullName,[PIDS] = @PIDS,[PID] = @PID,[IsLeaf] = @IsLeaf,[LeafDepth] = @LeafDepth,[Remark] = @Remark,[CreateTime] = @CreateTime
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Category_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_Dict_Category] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Category_GetModel]
	@AutoID int
AS
	SELECT * FROM [Pub_Dict_Category] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Info_ADD]
	@AutoID int OUTPUT,
	@IsEnable bit,
	@CreateTime datetime,
	@OperID int,
	@CategoryID int,
	@Code nvarchar(256),
	@FullName nvarchar(256),
	@PingYing nvarchar(256),
	@WuBi nvarchar(256),
	@InputCode nvarchar(256),
	@Remark nvarchar(256),
	@OrderNum int
AS
	INSERT INTO [Pub_Dict_Info]([IsEnable],[CreateTime],[OperID],[CategoryID],[Code],[FullName],[PingYing],[WuBi],[InputCode],[Remark],[OrderNum])
	VALUES (@IsEnable,@CreateTime,@OperID,@CategoryID,@Code,@FullName,@PingYing,@WuBi,@InputCode,@Remark,@OrderNum)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Info_Update]
	@AutoID int,
	@IsEnable bit,
	@CreateTime datetime,
	@OperID int,
	@CategoryID int,
	@Code nvarchar(256),
	@FullName nvarchar(256),
	@PingYing nvarchar(256),
	@WuBi nvarchar(256),
	@InputCode nvarchar(256),
	@Remark nvarchar(256),
	@OrderNum int
AS
	UPDATE [Pub_Dict_Info] SET [IsEnable] = @IsEnable,[CreateTime] = @CreateTime,[OperID] = @OperID,[CategoryID] = @CategoryID,[Code] = @Code,[FullName] = @FullName,[PingYing] = @PingYing,[WuBi] = @WuBi,[InputCode] = @InputCode,[Remark] = @Remark,[OrderNum] = @OrderNum
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Info_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_Dict_Info] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_Dict_Info_GetModel]
	@AutoID int
AS
	SELECT * FROM [Pub_Dict_Info] WHERE [AutoID] = @AutoID
GO
-- the estate: uptowns (PubHrUptown.aspx), cells (PubHrCell.aspx), floors (PubHrFloorSet.aspx)
CREATE PROCEDURE [dbo].[Pub_Hr_Uptown_ADD]
	@UptownID smallint OUTPUT,
	@UptownNo smallint,
	@UpTown varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Pub_Hr_Uptown]([UptownNo],[UpTown],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@UptownNo,@UpTown,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @UptownID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Uptown_Update]
	@UptownID smallint,
	@UptownNo smallint,
	@UpTown varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Pub_Hr_Uptown] SET [UptownNo] = @UptownNo,[UpTown] = @UpTown,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE [UptownID] = @UptownID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Uptown_Delete]
	@UptownID smallint
AS
	DELETE FROM [Pub_Hr_Uptown] WHERE [UptownID] = @UptownID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Uptown_GetModel]
	@UptownID smallint
AS
	SELECT * FROM [Pub_Hr_Uptown] WHERE [UptownID] = @UptownID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Uptown_GetList]
AS
	SELECT * FROM [Pub_Hr_Uptown]
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Cell_ADD]
	@CellID smallint OUTPUT,
	@BuildID smallint,
	@CellNo smallint,
	@Cells varchar(50),
	@Floors smallint,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Pub_Hr_Cell]([BuildID],[CellNo],[Cells],[Floors],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@BuildID,@CellNo,@Cells,@Floors,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @CellID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Cell_Update]
	@CellID smallint,
	@BuildID smallint,
	@CellNo smallint,
	@Cells varchar(50),
	@Floors smallint,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Pub_Hr_Cell] SET [BuildID] = @BuildID,[CellNo] = @CellNo,[Cells] = @Cells,[Floors] = @Floors,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE [CellID] = @CellID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Cell_Delete]
	@CellID smallint
AS
	DELETE FROM [Pub_Hr_Cell] WHERE [CellID] = @CellID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_Cell_GetModel]
	@CellID smallint
AS
	SELECT * FROM [Pub_Hr_Cell] WHERE [CellID] = @CellID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_FloorSet_Update]
	@FloorID smallint,
	@CellID smallint,
	@FloorNo smallint,
	@FloorName varchar(20)
AS
	UPDATE [Pub_Hr_FloorSet] SET [CellID] = @CellID,[FloorNo] = @FloorNo,[FloorName] = @FloorName
	WHERE [FloorID] = @FloorID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_FloorSet_GetModel]
	@FloorID smallint
AS
	SELECT * FROM [Pub_Hr_FloorSet] WHERE [FloorID] = @FloorID
GO
CREATE PROCEDURE [dbo].[Pub_Hr_FloorSet_GetList]
AS
	SELECT * FROM [Pub_Hr_FloorSet]
GO
-- residents (ParkTempInsideCar.aspx) on the one Pub_HR_User table (015/db), whose key the role DAL reads as AutoID;
-- the NORLALIX DAL (020) passes the same set up to @EmployeeType; columns the table does not hold are not written
CREATE PROCEDURE [dbo].[Pub_HR_User_ADD]
	@AutoID int OUTPUT,
	@DutyID smallint,
	@PostID smallint,
	@HomePhone varchar(20),
	@Mobile varchar(15),
	@HomeAddr varchar(60),
	@HomePCode varchar(10),
	@CompanyName varchar(50),
	@OfficePhone varchar(20),
	@CompanyAddr varchar(60),
	@CompanyPCode varchar(10),
	@UserNo varchar(10),
	@Email varchar(30),
	@SOSName varchar(20),
	@SOSPhone varchar(20),
	@SOSAddr varchar(60),
	@BankID smallint,
	@Account varchar(30),
	@UserStatus smallint,
	@Psw varchar(6),
	@OperDateTime datetime,
	@Remark varchar(200),
	@DeptID smallint,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@Photo image,
	@RoomID smallint,
	@CarDot varchar(50),
	@FstName varchar(20),
	@SndName varchar(20),
	@Gender smallint,
	@Birthday datetime,
	@IdentityType smallint,
	@IdentityNo varchar(44),
	@CitizenType int,
	@Census nvarchar(20),
	@EmployeeType nvarchar(20),
	@PropertyName varchar(50) = NULL,
	@PropertyId varchar(50) = NULL,
	@IdentityCategories smallint = NULL,
	@OrgID smallint = NULL,
	@NationID smallint = NULL,
	@PhotoCollectType smallint = NULL,
	@IdentityExpireDate datetime = NULL,
	@CompanyCode varchar(30) = NULL,
	@Country int = NULL,
	@IdLabel varchar(30) = NULL
AS
	INSERT INTO [Pub_HR_User]([DutyID],[PostID],[HomePhone],[Mobile],[HomeAddr],[HomePCode],[CompanyName],[OfficePhone],[CompanyAddr],[CompanyPCode],[UserNo],[Email],[SOSName],[SOSPhone],[SOSAddr],[BankID],[Account],[UserStatus],[Psw],[OperDateTime],[Remark],[DeptID],[COperID],[CDateTime],[LMOperID],[LMDateTime],[Photo],[RoomID],[CarDot],[FstName],[SndName],[Gender],[Birthday],[IdentityType],[IdentityNo],[CitizenType],[Census],[EmployeeType],[OrgID],[PhotoCollectType],[IdentityExpireDate],[CompanyCode],[Country])
	VALUES (@DutyID,@PostID,@HomePhone,@Mobile,@HomeAddr,@HomePCode,@CompanyName,@OfficePhone,@CompanyAddr,@CompanyPCode,@UserNo,@Email,@SOSName,@SOSPhone,@SOSAddr,@BankID,@Account,@UserStatus,@Psw,@OperDateTime,@Remark,@DeptID,@COperID,@CDateTime,@LMOperID,@LMDateTime,@Photo,@RoomID,@CarDot,@FstName,@SndName,@Gender,@Birthday,@IdentityType,@IdentityNo,@CitizenType,@Census,@EmployeeType,@OrgID,@PhotoCollectType,@IdentityExpireDate,@CompanyCode,@Country)
	SET @AutoID = SCOPE_IDENTITY()
	UPDATE [Pub_HR_User] SET [AutoID] = @AutoID WHERE [UserID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_HR_User_Update]
	@AutoID int,
	@DutyID smallint,
	@PostID smallint,
	@HomePhone varchar(20),
	@Mobile varchar(15),
	@HomeAddr varchar(60),
	@HomePCode varchar(10),
	@CompanyName varchar(50),
	@OfficePhone varchar(20),
	@CompanyAddr varchar(60),
	@CompanyPCode varchar(10),
	@UserNo varchar(10),
	@Email varchar(30),
	@SOSName varchar(20),
	@SOSPhone varchar(20),
	@SOSAddr varchar(60),
	@BankID smallint,
	@Account varchar(30),
	@UserStatus smallint,
	@Psw varchar(6),
	@OperDateTime datetime,
	@Remark varchar(200),
	@DeptID smallint,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@Photo image,
	@RoomID smallint,
	@CarDot varchar(50),
	@FstName varchar(20),
	@SndName varchar(20),
	@Gender smallint,
	@Birthday datetime,
	@IdentityType smallint,
	@IdentityNo varchar(44),
	@CitizenType int,
	@Census nvarchar(20),
	@EmployeeType nvarchar(20),
	@PropertyName varchar(50) = NULL,
	@PropertyId varchar(50) = NULL,
	@IdentityCategories smallint = NULL,
	@OrgID smallint = NULL,
	@NationID smallint = NULL,
	@PhotoCollectType smallint = NULL,
	@IdentityExpireDate datetime = NULL,
	@CompanyCode varchar(30) = NULL,
	@Country int = NULL,
	@IdLabel varchar(30) = NULL
AS
	UPDATE [Pub_HR_User] SET [DutyID] = @DutyID,[PostID] = @PostID,[HomePhone] = @HomePhone,[Mobile] = @Mobile,[HomeAddr] = @HomeAddr,[HomePCode] = @HomePCode,[CompanyName] = @CompanyName,[OfficePhone] = @OfficePhone,[CompanyAddr] = @CompanyAddr,[CompanyPCode] = @CompanyPCode,[UserNo] = @UserNo,[Email] = @Email,[SOSName] = @SOSName,[SOSPhone] = @SOSPhone,[SOSAddr] = @SOSAddr,[BankID] = @BankID,[Account] = @Account,[UserStatus] = @UserStatus,[Psw] = @Psw,[OperDateTime] = @OperDateTime,[Remark] = @Remark,[DeptID] = @DeptID,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[Photo] = @Photo,[RoomID] = @RoomID,[CarDot] = @CarDot,[FstName] = @FstName,[SndName] = @SndName,[Gender] = @Gender,[Birthday] = @Birthday,[IdentityType] = @IdentityType,[IdentityNo] = @IdentityNo,[CitizenType] = @CitizenType,[Census] = @Census,[EmployeeType] = @EmployeeType,[OrgID] = @OrgID,[PhotoCollectType] = @PhotoCollectType,[IdentityExpireDate] = @IdentityExpireDate,[CompanyCode] = @CompanyCode,[Country] = @Country
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_HR_User_Delete]
	@AutoID int
AS
	DELETE FROM [Pub_HR_User] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Pub_HR_User_GetModel]
	@AutoID int
AS
	SELECT * FROM [Pub_HR_User] WHERE [AutoID] = @AutoID
GO
-- the residents' cache (GetModelByCache) reads them all
CREATE PROCEDURE [dbo].[Pub_HR_User_GetList]
AS
	SELECT * FROM [Pub_HR_User]
GO
-- 045's month-charge service looks the driver up by the card's user number
CREATE PROCEDURE [dbo].[Pub_HR_User_GetModelByUserNo]
	@UserNo varchar(10)
AS
	SELECT * FROM [Pub_HR_User] WHERE [UserNo] = @UserNo
GO
-- temporary cars (ParkTempInsideCar.aspx); the adds answer the rows written
CREATE PROCEDURE [dbo].[Park_TempInsideCar_ADD]
	@Plate varchar(20),
	@Name varchar(50),
	@Mobile varchar(100),
	@Comment varchar(200)
AS
	INSERT INTO [Park_TempInsideCar]([Plate],[Name],[Mobile],[Comment])
	VALUES (@Plate,@Name,@Mobile,@Comment)
GO
CREATE PROCEDURE [dbo].[Park_TempInsideCar_Update]
	@Plate varchar(20),
	@Name varchar(50),
	@Mobile varchar(100),
	@Comment varchar(200),
	@CarId int
AS
	UPDATE [Park_TempInsideCar] SET [Plate] = @Plate,[Name] = @Name,[Mobile] = @Mobile,[Comment] = @Comment
	WHERE [CarId] = @CarId
GO
-- car registrations (ParkCarRegistration.ashx) and the history of temporary cars inside; the MELTERIA DAL (015) runs
-- the same procedures with the same parameters
CREATE PROCEDURE [dbo].[Park_CarRegistration_ADD]
	@Plate varchar(20),
	@Color varchar(10),
	@Name varchar(50),
	@Mobile varchar(100),
	@IdNum varchar(200),
	@RoomNo varchar(200),
	@Comment varchar(200)
AS
	INSERT INTO [Park_CarRegistration]([Plate],[Color],[Name],[Mobile],[IdNum],[RoomNo],[Comment])
	VALUES (@Plate,@Color,@Name,@Mobile,@IdNum,@RoomNo,@Comment)
GO
CREATE PROCEDURE [dbo].[Park_CarRegistration_Update]
	@Plate varchar(20),
	@Color varchar(10),
	@Name varchar(50),
	@Mobile varchar(100),
	@IdNum varchar(200),
	@RoomNo varchar(200),
	@Comment varchar(200),
	@AutoId int
AS
	UPDATE [Park_CarRegistration] SET [Plate] = @Plate,[Color] = @Color,[Name] = @Name,[Mobile] = @Mobile,[IdNum] = @IdNum,[RoomNo] = @RoomNo,[Comment] = @Comment
	WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Park_CarRegistration_Delete]
	@AutoId int
AS
	DELETE FROM [Park_CarRegistration] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Park_CarRegistration_GetModel]
	@AutoId int
AS
	SELECT * FROM [Park_CarRegistration] WHERE [AutoId] = @AutoId
GO
CREATE PROCEDURE [dbo].[Park_CarRegistration_GetList]
AS
	SELECT * FROM [Park_CarRegistration]
GO
CREATE PROCEDURE [dbo].[Park_TempInsideCarHistory_ADD]
	@Plate varchar(20),
	@Name varchar(50),
	@Mobile varchar(100),
	@Comment varchar(200)
AS
	INSERT INTO [Park_TempInsideCarHistory]([Plate],[Name],[Mobile],[Comment],[InTime])
	VALUES (@Plate,@Name,@Mobile,@Comment,GETDATE())
GO
-- a car leaves: its history record still inside gets its out time
CREATE PROCEDURE [dbo].[Park_TempInsideCarHistory_Update]
	@Plate varchar(20)
AS
	UPDATE [Park_TempInsideCarHistory] SET [OutTime] = GETDATE() WHERE [Plate] = @Plate AND [OutTime] IS NULL
GO
-- a park card's user group, as the PELVOTO DAL (050, 045's month-charge service) reads it
CREATE PROCEDURE [dbo].[Park_UserGroupM_GetModel]
	@GroupID smallint
AS
	SELECT * FROM [Park_UserGroupM] WHERE [GroupID] = @GroupID
GO
-- residents the site deletes: the DAL writes each one here (Pub_HR_User_LogicalDelete_ADD) before it removes it from Pub_HR_User
CREATE TABLE [dbo].[Pub_HR_User_LogicalDelete](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DutyID] smallint NULL,
	[PostID] smallint NULL,
	[HomePhone] varchar(20) NULL,
	[Mobile] varchar(15) NULL,
	[HomeAddr] varchar(60) NULL,
	[HomePCode] varchar(10) NULL,
	[CompanyName] varchar(50) NULL,
	[OfficePhone] varchar(20) NULL,
	[CompanyAddr] varchar(60) NULL,
	[CompanyPCode] varchar(10) NULL,
	[UserNo] varchar(10) NULL,
	[Email] varchar(30) NULL,
	[SOSName] varchar(20) NULL,
	[SOSPhone] varchar(20) NULL,
	[SOSAddr] varchar(60) NULL,
	[BankID] smallint NULL,
	[Account] varchar(30) NULL,
	[UserStatus] smallint NULL,
	[Psw] varchar(6) NULL,
	[OperDateTime] datetime NULL,
	[Remark] varchar(200) NULL,
	[DeptID] smallint NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[Photo] image NULL,
	[RoomID] smallint NULL,
	[CarDot] varchar(50) NULL,
	[FstName] varchar(20) NULL,
	[SndName] varchar(20) NULL,
	[Gender] smallint NULL,
	[Birthday] datetime NULL,
	[IdentityType] smallint NULL,
	[IdentityNo] varchar(44) NULL,
	[CitizenType] int NULL,
	[Census] nvarchar(20) NULL,
	[EmployeeType] nvarchar(20) NULL,
	[PropertyName] varchar(50) NULL,
	[PropertyId] varchar(50) NULL,
	[IdentityCategories] smallint NULL,
	[OrgID] smallint NULL,
	[NationID] smallint NULL,
	[PhotoCollectType] smallint NULL,
	[IdentityExpireDate] datetime NULL,
	[CompanyCode] varchar(30) NULL,
	[Country] int NULL,
	[IdLabel] varchar(30) NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_HR_User_LogicalDelete_ADD]
	@AutoID int OUTPUT,
	@DutyID smallint,
	@PostID smallint,
	@HomePhone varchar(20),
	@Mobile varchar(15),
	@HomeAddr varchar(60),
	@HomePCode varchar(10),
	@CompanyName varchar(50),
	@OfficePhone varchar(20),
	@CompanyAddr varchar(60),
	@CompanyPCode varchar(10),
	@UserNo varchar(10),
	@Email varchar(30),
	@SOSName varchar(20),
	@SOSPhone varchar(20),
	@SOSAddr varchar(60),
	@BankID smallint,
	@Account varchar(30),
	@UserStatus smallint,
	@Psw varchar(6),
	@OperDateTime datetime,
	@Remark varchar(200),
	@DeptID smallint,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@Photo image,
	@RoomID smallint,
	@CarDot varchar(50),
	@FstName varchar(20),
	@SndName varchar(20),
	@Gender smallint,
	@Birthday datetime,
	@IdentityType smallint,
	@IdentityNo varchar(44),
	@CitizenType int,
	@Census nvarchar(20),
	@EmployeeType nvarchar(20),
	@PropertyName varchar(50),
	@PropertyId varchar(50),
	@IdentityCategories smallint,
	@OrgID smallint,
	@NationID smallint,
	@PhotoCollectType smallint,
	@IdentityExpireDate datetime,
	@CompanyCode varchar(30),
	@Country int,
	@IdLabel varchar(30)
AS
	INSERT INTO [Pub_HR_User_LogicalDelete]([DutyID],[PostID],[HomePhone],[Mobile],[HomeAddr],[HomePCode],[CompanyName],[OfficePhone],[CompanyAddr],[CompanyPCode],[UserNo],[Email],[SOSName],[SOSPhone],[SOSAddr],[BankID],[Account],[UserStatus],[Psw],[OperDateTime],[Remark],[DeptID],[COperID],[CDateTime],[LMOperID],[LMDateTime],[Photo],[RoomID],[CarDot],[FstName],[SndName],[Gender],[Birthday],[IdentityType],[IdentityNo],[CitizenType],[Census],[EmployeeType],[PropertyName],[PropertyId],[IdentityCategories],[OrgID],[NationID],[PhotoCollectType],[IdentityExpireDate],[CompanyCode],[Country],[IdLabel])
	VALUES (@DutyID,@PostID,@HomePhone,@Mobile,@HomeAddr,@HomePCode,@CompanyName,@OfficePhone,@CompanyAddr,@CompanyPCode,@UserNo,@Email,@SOSName,@SOSPhone,@SOSAddr,@BankID,@Account,@UserStatus,@Psw,@OperDateTime,@Remark,@DeptID,@COperID,@CDateTime,@LMOperID,@LMDateTime,@Photo,@RoomID,@CarDot,@FstName,@SndName,@Gender,@Birthday,@IdentityType,@IdentityNo,@CitizenType,@Census,@EmployeeType,@PropertyName,@PropertyId,@IdentityCategories,@OrgID,@NationID,@PhotoCollectType,@IdentityExpireDate,@CompanyCode,@Country,@IdLabel)
	SET @AutoID = SCOPE_IDENTITY()
GO
