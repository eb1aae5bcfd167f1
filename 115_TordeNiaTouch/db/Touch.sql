-- databases: ParkLotSystem
-- Tables the kiosk's plate finders (115 ComplexPlateFinder) read beyond 016's ParkLotSystem.sql (load that first):
-- the map-road cell sizes, route origin and barriers of the parking-guidance maps (016's PLS_MapRoad DAL writes every
-- column; the kiosk's map lookup reads Barriers), and the look-alike characters the plate matcher maps one to another.
CREATE TABLE [dbo].[PLS_MapRoad](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MapNo] [nvarchar](200) NULL,
	[CellH] [int] NULL,
	[CellW] [int] NULL,
	[BeginX] [int] NULL,
	[BeginY] [int] NULL,
	[Barriers] [nvarchar](max) NULL
)
GO
-- the road of Kiosk.sql's map 1, its cells 20 by 20 as DummyDataService's map has them
INSERT INTO [PLS_MapRoad]([MapNo],[CellH],[CellW]) VALUES ('1',20,20)
GO
CREATE TABLE [dbo].[PLS_ParkSimilitude](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Character] [nvarchar](10) NULL,
	[Numbers] [nvarchar](10) NULL
)
GO
