-- Tables and procedures the monitor server (112) reads at start beyond 060 Pageation.sql, 015 MELTERIA.sql and
-- 004 ALROREN_AM.sql (load those first) and 107's monitor tables (load those after this script).
CREATE TABLE [dbo].[Pub_UptownStruct](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PID] [int] NULL,
	[Name] [varchar](50) NULL,
	[FullName] [varchar](200) NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_UptownStruct_GetList]
AS
	SELECT * FROM [Pub_UptownStruct]
GO
-- settings the monitor server dereferences at start
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','Enable16CtrlCrossWeb','false')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Access','CameraPath','')
GO
CREATE TABLE [dbo].[Acss_DoorSet](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[DoorNo] [int] NOT NULL,
	[DoorName] [varchar](50) NULL,
	[RoomID] [int] NULL,
	[AreaNo] [varchar](20) NULL,
	[CtrlGroupID] [int] NULL,
	[IOFlag] [int] NULL,
	[CameraNo] [varchar](20) NULL,
	[Location] [varchar](100) NULL,
	[OpenDelay] [int] NULL,
	[OpenMethod] [int] NULL,
	[OpenMode] [int] NULL,
	[DoorType] [int] NULL,
	[FirstCard] [int] NULL,
	[MultiCount] [int] NULL,
	[CardInterval] [int] NULL,
	[AntiFollow] [int] NULL,
	[VideoControllerNo] [varchar](20) NULL,
	[HasMagnet] [bit] NULL
)
GO
-- doors that share a room with another door
CREATE PROCEDURE [dbo].[Acss_DoorSet_GetDoubleList]
AS
	SELECT * FROM [Acss_DoorSet] WHERE RoomID IN (SELECT RoomID FROM [Acss_DoorSet] GROUP BY RoomID HAVING COUNT(*) > 1)
GO
CREATE TABLE [dbo].[Pub_Node](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[NodeNo] [varchar](20) NOT NULL,
	[ModuleID] [int] NULL,
	[Address] [int] NULL
)
GO
