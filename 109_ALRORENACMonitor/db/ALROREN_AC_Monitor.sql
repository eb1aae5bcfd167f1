-- databases: AlrorenMonitor, AlrorenElevator
-- Tables the elevator monitor (109) reads and writes beyond 043's ALROREN_AC.sql (load that first): the relays
-- (floors) of each elevator controller, from which it builds its devices, and the elevator card records it logs.
-- relays, with the remark ALROREN.AC.DAL's Elev_Relay_ADD/_Update (043's script) write
CREATE TABLE [dbo].[Elev_Relay](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[RelayNo] [smallint] NOT NULL,
	[FloorNo] [varchar](20) NULL,
	[Remark] varchar(50) NULL
)
GO
CREATE TABLE [dbo].[Elev_IORecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NULL,
	[RelayNo] [smallint] NULL,
	[CardID] [varchar](20) NULL,
	[CardMaterial] [int] NULL,
	[IODateTime] [datetime] NULL,
	[OpenMode] [int] NULL,
	[CollectDateTime] [datetime] NULL,
	[OperID] [int] NULL,
	[IsGuest] [int] NULL,
	[ElevCtrlDeviceType] [int] NULL,
	[SelectorAddress] [int] NULL
)
GO
-- the cells of the estate with their building and uptown (the role part's Pub_Hr_Cell and Pub_Hr_Building, 079's Roles.sql),
-- by which the monitor names the place of a controller's cell (DefaultDataService.Locations); the uptowns, which no script held
CREATE TABLE [dbo].[Pub_Hr_Uptown](
	[UptownID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UptownNo] [int] NULL,
	[UpTown] [varchar](50) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE VIEW [dbo].[VW_HR_Cell] AS
	SELECT C.CellID, C.BuildID, C.CellNo, C.Cells, C.Floors, B.UptownID, B.BuildNo, B.Building, U.UptownNo, U.UpTown
	FROM Pub_Hr_Cell C
	LEFT JOIN Pub_Hr_Building B ON C.BuildID = B.BuildID
	LEFT JOIN Pub_Hr_Uptown U ON B.UptownID = U.UptownID
GO
