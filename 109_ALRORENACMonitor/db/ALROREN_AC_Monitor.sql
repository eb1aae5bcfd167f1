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
