-- databases: Park
-- The entry/exit and car-park state records JiaoGuanSuo's (Jgs) parking service takes from the console (tordenia.os.Custom.JiaoGuanSuo
-- InOutDataDaoSqlServer and ParkingStateDaoSqlServer, read by ClientCommunicatorJgs): the columns their SQL reads and writes. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[RealTimeInData](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[bh] [varchar](50) NULL,
	[mc] [nvarchar](100) NULL,
	[cjbs] [varchar](50) NULL,
	[scsj] [varchar](50) NULL,
	[jccsjid] [varchar](50) NULL,
	[hphm] [nvarchar](20) NULL,
	[hpzl] [varchar](10) NULL,
	[fs] [int] NULL,
	[crkbh] [varchar](50) NULL,
	[csys] [nvarchar](20) NULL,
	[tp] [nvarchar](500) NULL,
	[tztp] [nvarchar](500) NULL,
	[tgsj] [datetime] NULL,
	[sjzt] [varchar](10) NULL,
	[id] [varchar](50) NULL,
	[SendFlag] [int] NULL
)
GO
CREATE TABLE [dbo].[TimingInData](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[bh] [varchar](50) NULL,
	[mc] [nvarchar](100) NULL,
	[cjbs] [varchar](50) NULL,
	[cwzs] [int] NULL,
	[ztsjid] [varchar](50) NULL,
	[tcczt] [varchar](10) NULL,
	[scsj] [varchar](50) NULL,
	[sycws] [int] NULL,
	[gdcws] [int] NULL,
	[sygdcws] [int] NULL,
	[lscws] [int] NULL,
	[sylscws] [int] NULL
)
GO
