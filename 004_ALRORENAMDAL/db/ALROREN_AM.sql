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
-- controllers, with the columns ALROREN.AM.DAL's Acss_Controller_ADD/_Update (015's script) write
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
	[CheckAttendance] [bit] NULL,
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
CREATE PROCEDURE [dbo].[Acss_Controller_GetList]
AS
	SELECT * FROM [Acss_Controller]
GO
-- areas, with the columns ALROREN.AM.DAL's Acss_AreaParams_ADD/_Update (015's script) write
CREATE TABLE [dbo].[Acss_AreaParams](
	[AreaID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaNo] [varchar](20) NOT NULL,
	[AreaName] [varchar](50) NULL,
	[AreaIDS] [varchar](200) NULL,
	[Location] smallint NULL,
	[Remark] varchar(50) NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL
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
-- procedures of the ALROREN.AM.DAL classes the monitor server (112) reaches at start (its cache of grants, count grants,
-- controllers, cards, areas, doors and time sections): the rest of their families. Acss_GrantD stands in 015's script.
-- count grant details (the doors, time groups and enabled count periods of a count grant)
CREATE TABLE [dbo].[Acss_CounsGrantD](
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
	[LMDateTime] datetime NULL,
	[EnableTime1] bit NULL,
	[EnableTime2] bit NULL,
	[EnableTime3] bit NULL,
	[EnableTime4] bit NULL,
	[EnableTime5] bit NULL,
	[EnableTime6] bit NULL,
	[EnableTime7] bit NULL,
	[EnableTime8] bit NULL,
	[StartTime] datetime NULL,
	[ExpireTime] datetime NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_CounsGrantD_ADD]
	@AutoID int OUTPUT,
	@GrantID int,
	@CtrlGroupID smallint,
	@ControllerNo varchar(20),
	@DoorNo tinyint,
	@TimeGroupID tinyint,
	@IsDeleted bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@EnableTime1 bit,
	@EnableTime2 bit,
	@EnableTime3 bit,
	@EnableTime4 bit,
	@EnableTime5 bit,
	@EnableTime6 bit,
	@EnableTime7 bit,
	@EnableTime8 bit,
	@StartTime datetime,
	@ExpireTime datetime
AS
	INSERT INTO [Acss_CounsGrantD]([GrantID],[CtrlGroupID],[ControllerNo],[DoorNo],[TimeGroupID],[IsDeleted],[COperID],[CDateTime],[LMOperID],[LMDateTime],[EnableTime1],[EnableTime2],[EnableTime3],[EnableTime4],[EnableTime5],[EnableTime6],[EnableTime7],[EnableTime8],[StartTime],[ExpireTime])
	VALUES (@GrantID,@CtrlGroupID,@ControllerNo,@DoorNo,@TimeGroupID,@IsDeleted,@COperID,@CDateTime,@LMOperID,@LMDateTime,@EnableTime1,@EnableTime2,@EnableTime3,@EnableTime4,@EnableTime5,@EnableTime6,@EnableTime7,@EnableTime8,@StartTime,@ExpireTime)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Acss_CounsGrantD_Update]
	@AutoID int,
	@GrantID int,
	@CtrlGroupID smallint,
	@ControllerNo varchar(20),
	@DoorNo tinyint,
	@TimeGroupID tinyint,
	@IsDeleted bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@EnableTime1 bit,
	@EnableTime2 bit,
	@EnableTime3 bit,
	@EnableTime4 bit,
	@EnableTime5 bit,
	@EnableTime6 bit,
	@EnableTime7 bit,
	@EnableTime8 bit,
	@StartTime datetime,
	@ExpireTime datetime
AS
	UPDATE [Acss_CounsGrantD] SET [GrantID] = @GrantID,[CtrlGroupID] = @CtrlGroupID,[ControllerNo] = @ControllerNo,[DoorNo] = @DoorNo,[TimeGroupID] = @TimeGroupID,[IsDeleted] = @IsDeleted,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[EnableTime1] = @EnableTime1,[EnableTime2] = @EnableTime2,[EnableTime3] = @EnableTime3,[EnableTime4] = @EnableTime4,[EnableTime5] = @EnableTime5,[EnableTime6] = @EnableTime6,[EnableTime7] = @EnableTime7,[EnableTime8] = @EnableTime8,[StartTime] = @StartTime,[ExpireTime] = @ExpireTime
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_CounsGrantD_Delete]
	@AutoID int
AS
	DELETE FROM [Acss_CounsGrantD] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_CounsGrantD_GetModel]
	@AutoID int
AS
	SELECT * FROM [Acss_CounsGrantD] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_CounsGrantD_GetList]
AS
	SELECT * FROM [Acss_CounsGrantD]
GO
CREATE PROCEDURE [dbo].[Acss_GrantD_ADD]
	@AutoID int OUTPUT,
	@GrantID int,
	@CtrlGroupID smallint,
	@ControllerNo varchar(20),
	@DoorNo tinyint,
	@TimeGroupID tinyint,
	@IsDeleted bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Acss_GrantD]([GrantID],[CtrlGroupID],[ControllerNo],[DoorNo],[TimeGroupID],[IsDeleted],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@GrantID,@CtrlGroupID,@ControllerNo,@DoorNo,@TimeGroupID,@IsDeleted,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Acss_GrantD_Update]
	@AutoID int,
	@GrantID int,
	@CtrlGroupID smallint,
	@ControllerNo varchar(20),
	@DoorNo tinyint,
	@TimeGroupID tinyint,
	@IsDeleted bit,
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Acss_GrantD] SET [GrantID] = @GrantID,[CtrlGroupID] = @CtrlGroupID,[ControllerNo] = @ControllerNo,[DoorNo] = @DoorNo,[TimeGroupID] = @TimeGroupID,[IsDeleted] = @IsDeleted,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantD_Delete]
	@AutoID int
AS
	DELETE FROM [Acss_GrantD] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantD_GetModel]
	@AutoID int
AS
	SELECT * FROM [Acss_GrantD] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantD_GetList]
AS
	SELECT * FROM [Acss_GrantD]
GO
CREATE PROCEDURE [dbo].[Acss_CardInfo_Update]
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
	UPDATE [Acss_CardInfo] SET [CardTypeID] = @CardTypeID,[UserGroupID] = @UserGroupID,[CardStatus] = @CardStatus,[IsMasterCard] = @IsMasterCard,[HasPsw] = @HasPsw,[Psw] = @Psw,[HolidayLevel] = @HolidayLevel,[AllGrant] = @AllGrant,[GrantID] = @GrantID,[StartDate] = @StartDate,[ExpiryDate] = @ExpiryDate,[IssueDateTime] = @IssueDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[GrantStr] = @GrantStr,[AllCounsGrant] = @AllCounsGrant,[CounsGrantID] = @CounsGrantID
	WHERE [CardNo] = @CardNo
GO
CREATE PROCEDURE [dbo].[Acss_CardInfo_Delete]
	@CardNo varchar(20)
AS
	DELETE FROM [Acss_CardInfo] WHERE [CardNo] = @CardNo
GO
CREATE PROCEDURE [dbo].[Acss_CardInfo_GetList]
AS
	SELECT * FROM [Acss_CardInfo]
GO
-- a door bound to a room (Acss_DoorSet.DoorSetBindAdd, when a door is activated): it takes the room and keeps it as its
-- bound room (BindRoomID, 015's Acss_DoorSet); @IsAddMon is taken as given, no column holds it
CREATE PROCEDURE [dbo].[Acss_DoorSet_Update_BindRoomIDAdd]
	@AutoID smallint,
	@RoomID int,
	@IsAddMon bit
AS
	UPDATE [Acss_DoorSet] SET [RoomID] = @RoomID, [BindRoomID] = @RoomID WHERE [AutoID] = @AutoID
GO
-- unbound (DoorSetUnBind, when the room's elevator is released): the doors bound to the room leave it
CREATE PROCEDURE [dbo].[Acss_DoorSet_Update_UnBind]
	@RoomID int
AS
	UPDATE [Acss_DoorSet] SET [RoomID] = NULL WHERE [BindRoomID] = @RoomID
GO
-- bound again (DoorSetReBind, when the elevator controller is back): the doors bound to the room take it again
CREATE PROCEDURE [dbo].[Acss_DoorSet_Update_ReBind]
	@RoomID int
AS
	UPDATE [Acss_DoorSet] SET [RoomID] = [BindRoomID] WHERE [BindRoomID] = @RoomID
GO
-- each controller with the address of the network node it hangs on (Acss_Controller.GetListVW and GetControllerAndNode: the
-- monitor server's controller cache and QR-code check): the Pub_Node of module 1 named by NodeNo, as the monitors join it;
-- a controller on no node has node address 0
CREATE VIEW [dbo].[VW_Acss_ControllerAndNode] AS
	SELECT C.*, (CASE WHEN LEN(ISNULL(C.NodeNo,''))=0 THEN 0 ELSE N.[Address] END) AS NodeAddress, N.ModuleID
	FROM Acss_Controller C
	LEFT JOIN (SELECT * FROM Pub_Node WHERE ModuleID=1) N ON C.NodeNo=N.NodeNo
GO
-- the access cards with their card register row, holder, grant name and the doors their grant holds, one row a door
-- (Acss_CardInfo.GetListVW: the monitor server's card cache, which it searches by controller, door and card id)
CREATE VIEW [dbo].[VW_AcssCardInfo] AS
	SELECT A.CardNo, P.CardID, P.NumNo, P.UserNo, P.CardMaterial, P.IssueDateTime, P.StartDateTime, A.CardStatus, A.CardTypeID,
		A.ExpiryDate, A.GrantID, A.CounsGrantID, A.GrantStr, A.AllGrant, A.AllCounsGrant, A.UserGroupID, A.HolidayLevel, A.HasPsw,
		A.Psw, A.IsMasterCard, G.GrantName, U.FstName, U.SndName, U.DeptID, U.Gender, U.Mobile, U.CompanyName, D.ControllerNo, D.DoorNo
	FROM Acss_CardInfo A
	INNER JOIN Pub_CardInfo P ON A.CardNo = P.CardNo
	LEFT JOIN Pub_HR_User U ON P.UserNo = U.UserNo
	LEFT JOIN Acss_GrantM G ON A.GrantID = G.AutoID
	LEFT JOIN Acss_GrantD D ON D.GrantID = A.GrantID
GO
