-- databases: AlrorenMonitor
-- Tables the access monitor (107) reads and writes: doors, controllers, nodes, areas, locations, camera set,
-- door status, IO records, open-mode names and the Access settings.
CREATE TABLE [dbo].[Acss_Controller](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[NodeNo] [varchar](20) NULL,
	[Address] [smallint] NULL,
	[AreaNo] [varchar](20) NULL
)
GO
-- the doors, with what the monitor server (112) reads of them too (ALROREN.AM.DAL's Acss_DoorSet)
CREATE TABLE [dbo].[Acss_DoorSet](
	[AutoID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[DoorNo] [tinyint] NOT NULL,
	[RoomID] [smallint] NULL,
	[SameRoomID] [smallint] NULL,
	[IOFlag] [smallint] NULL,
	[CameraNo] [varchar](20) NULL,
	[DoorName] [varchar](50) NULL,
	[AreaNo] [varchar](20) NULL,
	[CtrlGroupID] [int] NULL,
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
CREATE TABLE [dbo].[Pub_Node](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[NodeNo] [varchar](20) NOT NULL,
	[ModuleID] [int] NULL,
	[Address] [int] NULL
)
GO
CREATE TABLE [dbo].[Acss_AreaParams](
	[AreaID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaNo] [varchar](20) NOT NULL,
	[AreaName] [varchar](50) NULL,
	[AreaIDS] [varchar](200) NULL
)
GO
CREATE TABLE [dbo].[Pub_UptownStruct](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PID] [int] NOT NULL,
	[FullName] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Acss_CameraSet](
	[No] [varchar](20) NOT NULL PRIMARY KEY,
	[Name] [varchar](50) NULL,
	[IP] [varchar](50) NULL,
	[UserName] [varchar](50) NULL,
	[Password] [varchar](50) NULL,
	[Port] [int] NULL
)
GO
CREATE TABLE [dbo].[Acss_DoorStatus](
	[ControllerNo] [varchar](20) NOT NULL,
	[DoorNo] [tinyint] NOT NULL,
	[OpenMode] [int] NULL,
	[UpdateTime] [datetime] NULL,
	[Connected] [int] NULL,
	[ConnectedChangeTime] [datetime] NULL,
	[Opened] [int] NULL,
	[OpenedChangeTime] [datetime] NULL,
	[OpenedTimeout] [int] NULL,
	[OpenedTimeoutChangeTime] [datetime] NULL,
	[Broken] [int] NULL,
	[BrokenChangeTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Acss_IORecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[DoorNo] [tinyint] NOT NULL,
	[CardID] [varchar](20) NULL,
	[CardMaterial] [int] NULL,
	[IODateTime] [datetime] NULL,
	[OpenMode] [int] NULL,
	[CollectDateTime] [datetime] NULL,
	[Photo] [varchar](200) NULL,
	[OperID] int NULL,
	[UploadStatus] int NULL,
	[UploadTime] datetime NULL,
	[Remark] nvarchar(200) NULL,
	[AlarmUploadStatus] int NULL,
	[UploadedAttendance] int NULL
)
GO
CREATE TABLE [dbo].[Acss_InData](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardID] [varchar](20) NULL,
	[AreaNo] [varchar](20) NULL,
	[DoorID] [smallint] NULL,
	[InDateTime] [datetime] NULL,
	[OpenMode] [smallint] NULL,
	[Times] [int] NULL
)
GO
CREATE TABLE [dbo].[Sys_TypeList](
	[SysType] [varchar](50) NOT NULL,
	[ItemID] [int] NOT NULL,
	[ItemName] [varchar](50) NULL,
	[LangID] [int] NULL
)
GO
CREATE TABLE [dbo].[Sys_InfoSet](
	[SysType] [varchar](50) NOT NULL,
	[ItemName] [varchar](50) NOT NULL,
	[ItemValue] [varchar](200) NULL
)
GO
