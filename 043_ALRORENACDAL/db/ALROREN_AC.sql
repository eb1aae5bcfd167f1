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
CREATE TABLE [dbo].[Elev_Controller](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[MainCtrlNo] [varchar](20) NULL,
	[DeviceID] [int] NULL,
	[Address] [int] NULL,
	[Remark] [varchar](50) NULL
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
