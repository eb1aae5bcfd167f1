-- databases: AlrorenMonitor, AlrorenElevator
-- Elevator-control tables and the procedures ALROREN.AC.DAL calls for elevator grants, controllers and the
-- floor map (Pub_UptownStruct: a cell's floors and the relay each one drives); plain T-SQL, loaded by
-- stubs/SqlServer. Paging uses the Pageation procedure of 060_TordeNiaCardSystemFunction/db.
CREATE TABLE [dbo].[Elev_GrantM](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantID] [int] NULL,
	[GrantName] [varchar](20) NOT NULL,
	[DefaultGrant] [bit] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Elev_GrantM_ADD]
	@AutoID int OUTPUT,
	@GrantID int,
	@GrantName varchar(20),
	@DefaultGrant bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Elev_GrantM]([GrantID],[GrantName],[DefaultGrant],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@GrantID,@GrantName,@DefaultGrant,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Elev_GrantM_Update]
	@AutoID int,
	@GrantID int,
	@GrantName varchar(20),
	@DefaultGrant bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Elev_GrantM] SET
	[GrantID] = @GrantID,[GrantName] = @GrantName,[DefaultGrant] = @DefaultGrant,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_GrantM_Delete]
	@AutoID int
AS
	DELETE FROM [Elev_GrantM] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_GrantM_GetModel]
	@AutoID int
AS
	SELECT * FROM [Elev_GrantM] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_GrantM_GetList]
AS
	SELECT * FROM [Elev_GrantM]
GO
-- elevator controllers, with the columns ALROREN.AC.DAL's Elev_Controller_ADD/_Update write
CREATE TABLE [dbo].[Elev_Controller](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[MainCtrlNo] [varchar](20) NULL,
	[DeviceID] [int] NULL,
	[Address] [smallint] NULL,
	[Remark] [varchar](50) NULL,
	[WorkStationNo] varchar(20) NULL,
	[CellID] smallint NULL,
	[ValidFloors] varchar(255) NULL,
	[OpenFloors] varchar(255) NULL,
	[HasSound] bit NULL,
	[KeyOption] smallint NULL,
	[PowerOption] smallint NULL,
	[MenaceSignal] varchar(3) NULL,
	[TriggerTime] smallint NULL,
	[DelayTime] smallint NULL,
	[CardInterval] smallint NULL,
	[CardInterval2] smallint NULL,
	[WarningTime] smallint NULL,
	[COperID] smallint NULL,
	[CDateTime] datetime NULL,
	[LMOperID] smallint NULL,
	[LMDateTime] datetime NULL,
	[ValidFloors2] varchar(512) NULL,
	[OpenFloors2] varchar(512) NULL,
	[IsRelated] bit NULL,
	[RelateTime] smallint NULL,
	[FloorNo1] smallint NULL,
	[RelateType] smallint NULL,
	[RelateIPAddress] varchar(16) NULL,
	[PositionType] smallint NULL,
	[CallScene] varchar(16) NULL
)
GO
CREATE PROCEDURE [dbo].[Elev_Controller_GetList]
AS
	SELECT * FROM [Elev_Controller]
GO
CREATE TABLE [dbo].[Pub_UptownStruct](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PID] [int] NULL,
	[ObjectID] [varchar](50) NULL,
	[ModuleID] [varchar](50) NULL,
	[Name] [varchar](50) NULL,
	[FullName] [varchar](200) NULL
)
GO
CREATE TABLE [dbo].[Elev_FloorSelector](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[Address] [smallint] NULL,
	[Name] [varchar](20) NULL
)
GO
-- the partner IP each elevator controller answers for (Elev_ControllerRelateIP, read through Pageation)
CREATE TABLE [dbo].[Elev_ControllerRelateIP](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[RelateIPAddress] [varchar](20) NULL
)
GO
-- each elevator controller with the address of the network node it hangs on (Elev_Controller.GetListVW, read through
-- Pageation): the node is the Pub_Node of module 2 named by MainCtrlNo, and a controller with no MainCtrlNo has node address 0
CREATE VIEW [dbo].[VW_Elev_ControllerAndNode] AS
	SELECT C.*, (CASE WHEN LEN(ISNULL(C.MainCtrlNo,''))=0 THEN 0 ELSE N.[Address] END) AS NodeAddress, N.ModuleID
	FROM Elev_Controller C
	LEFT JOIN (SELECT * FROM Pub_Node WHERE ModuleID=2) N ON C.MainCtrlNo=N.NodeNo
GO
-- procedures of the ALROREN.AC.DAL classes the elevator monitor (109) reaches: controllers and relays (Elev_Relay stands
-- in 109's script); the partner IPs (Elev_ControllerRelateIP) are only read, through Pageation
CREATE PROCEDURE [dbo].[Elev_Controller_ADD]
	@ControllerNo varchar(20),
	@WorkStationNo varchar(20),
	@DeviceID smallint,
	@Address smallint,
	@CellID smallint,
	@ValidFloors varchar(255),
	@OpenFloors varchar(255),
	@MainCtrlNo varchar(20),
	@HasSound bit,
	@KeyOption smallint,
	@PowerOption smallint,
	@MenaceSignal varchar(3),
	@TriggerTime smallint,
	@DelayTime smallint,
	@CardInterval smallint,
	@CardInterval2 smallint,
	@WarningTime smallint,
	@Remark varchar(12),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ValidFloors2 varchar(512),
	@OpenFloors2 varchar(512),
	@IsRelated bit,
	@RelateTime smallint,
	@FloorNo1 smallint,
	@RelateType smallint,
	@RelateIPAddress varchar(16),
	@PositionType smallint,
	@CallScene varchar(16)
AS
	INSERT INTO [Elev_Controller]([ControllerNo],[WorkStationNo],[DeviceID],[Address],[CellID],[ValidFloors],[OpenFloors],[MainCtrlNo],[HasSound],[KeyOption],[PowerOption],[MenaceSignal],[TriggerTime],[DelayTime],[CardInterval],[CardInterval2],[WarningTime],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime],[ValidFloors2],[OpenFloors2],[IsRelated],[RelateTime],[FloorNo1],[RelateType],[RelateIPAddress],[PositionType],[CallScene])
	VALUES (@ControllerNo,@WorkStationNo,@DeviceID,@Address,@CellID,@ValidFloors,@OpenFloors,@MainCtrlNo,@HasSound,@KeyOption,@PowerOption,@MenaceSignal,@TriggerTime,@DelayTime,@CardInterval,@CardInterval2,@WarningTime,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime,@ValidFloors2,@OpenFloors2,@IsRelated,@RelateTime,@FloorNo1,@RelateType,@RelateIPAddress,@PositionType,@CallScene)
GO
CREATE PROCEDURE [dbo].[Elev_Controller_Update]
	@ControllerNo varchar(20),
	@WorkStationNo varchar(20),
	@DeviceID smallint,
	@Address smallint,
	@CellID smallint,
	@ValidFloors varchar(255),
	@OpenFloors varchar(255),
	@MainCtrlNo varchar(20),
	@HasSound bit,
	@KeyOption smallint,
	@PowerOption smallint,
	@MenaceSignal varchar(3),
	@TriggerTime smallint,
	@DelayTime smallint,
	@CardInterval smallint,
	@CardInterval2 smallint,
	@WarningTime smallint,
	@Remark varchar(12),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime,
	@ValidFloors2 varchar(512),
	@OpenFloors2 varchar(512),
	@IsRelated bit,
	@RelateTime smallint,
	@FloorNo1 smallint,
	@RelateType smallint,
	@RelateIPAddress varchar(16),
	@PositionType smallint,
	@CallScene varchar(16)
AS
	UPDATE [Elev_Controller] SET [WorkStationNo] = @WorkStationNo,[DeviceID] = @DeviceID,[Address] = @Address,[CellID] = @CellID,[ValidFloors] = @ValidFloors,[OpenFloors] = @OpenFloors,[MainCtrlNo] = @MainCtrlNo,[HasSound] = @HasSound,[KeyOption] = @KeyOption,[PowerOption] = @PowerOption,[MenaceSignal] = @MenaceSignal,[TriggerTime] = @TriggerTime,[DelayTime] = @DelayTime,[CardInterval] = @CardInterval,[CardInterval2] = @CardInterval2,[WarningTime] = @WarningTime,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime,[ValidFloors2] = @ValidFloors2,[OpenFloors2] = @OpenFloors2,[IsRelated] = @IsRelated,[RelateTime] = @RelateTime,[FloorNo1] = @FloorNo1,[RelateType] = @RelateType,[RelateIPAddress] = @RelateIPAddress,[PositionType] = @PositionType,[CallScene] = @CallScene
	WHERE [ControllerNo] = @ControllerNo
GO
CREATE PROCEDURE [dbo].[Elev_Controller_Delete]
	@ControllerNo varchar(20)
AS
	DELETE FROM [Elev_Controller] WHERE [ControllerNo] = @ControllerNo
GO
CREATE PROCEDURE [dbo].[Elev_Controller_GetModel]
	@ControllerNo varchar(20)
AS
	SELECT * FROM [Elev_Controller] WHERE [ControllerNo] = @ControllerNo
GO
CREATE PROCEDURE [dbo].[Elev_Controller_GetList]
AS
	SELECT * FROM [Elev_Controller]
GO
CREATE PROCEDURE [dbo].[Elev_Relay_ADD]
	@AutoID int OUTPUT,
	@ControllerNo varchar(20),
	@RelayNo smallint,
	@FloorNo smallint,
	@Remark varchar(50)
AS
	INSERT INTO [Elev_Relay]([ControllerNo],[RelayNo],[FloorNo],[Remark])
	VALUES (@ControllerNo,@RelayNo,@FloorNo,@Remark)
	SET @AutoID = SCOPE_IDENTITY()
GO
CREATE PROCEDURE [dbo].[Elev_Relay_Update]
	@AutoID int,
	@ControllerNo varchar(20),
	@RelayNo smallint,
	@FloorNo smallint,
	@Remark varchar(50)
AS
	UPDATE [Elev_Relay] SET [ControllerNo] = @ControllerNo,[RelayNo] = @RelayNo,[FloorNo] = @FloorNo,[Remark] = @Remark
	WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_Relay_Delete]
	@AutoID int
AS
	DELETE FROM [Elev_Relay] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_Relay_GetModel]
	@AutoID int
AS
	SELECT * FROM [Elev_Relay] WHERE [AutoID] = @AutoID
GO
CREATE PROCEDURE [dbo].[Elev_Relay_GetList]
AS
	SELECT * FROM [Elev_Relay]
GO
