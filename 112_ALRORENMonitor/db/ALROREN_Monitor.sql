-- databases: AlrorenMonitor
-- Tables and procedures the monitor server (112) reads at start beyond 060 Pageation.sql, 015 MELTERIA.sql and
-- 004 ALROREN_AM.sql (load those first) and 107's monitor tables (load those after this script; the doors, Acss_DoorSet, stand there).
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
-- the WG access work reads the card number's byte order from it on every packet; 1 reverses it
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Access','ReverseReadCard','0')
GO
-- the park client (057) the door notices and card swipes are posted to (its api.aspx gateway), at the port and with the key
-- its App.config serves them (the "c" section's branch)
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','BaseServerIpPort','localhost:8090')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','PrivateKey','branch-key')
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
