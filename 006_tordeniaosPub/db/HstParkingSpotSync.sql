-- databases: Park
-- The live space counts HstParkingSpotDaoSqlServer reads (one row per car park: totals and free spaces, all, monthly
-- and guest), as the free-space uploads (Altevik's among them) take them. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[HST_ParkingSpotSync](
	[actTime] [datetime] NULL,
	[parkingSpotId] [varchar](50) NULL,
	[totBerthNum] [int] NULL,
	[monthlyBerthNum] [int] NULL,
	[guesBerthNum] [int] NULL,
	[totRemainNum] [int] NULL,
	[monthlyRemainNum] [int] NULL,
	[guesRemainNum] [int] NULL,
	[platformId] [varchar](50) NULL,
	[Status] [int] NULL
)
GO
