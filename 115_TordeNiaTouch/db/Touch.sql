-- Tables the kiosk's plate finders (115 ComplexPlateFinder) read beyond 016's ParkLotSystem.sql (load that first):
-- the map-road cell sizes of the parking-guidance maps.
CREATE TABLE [dbo].[PLS_MapRoad](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MapNo] [nvarchar](200) NULL,
	[CellH] [int] NULL,
	[CellW] [int] NULL
)
GO
