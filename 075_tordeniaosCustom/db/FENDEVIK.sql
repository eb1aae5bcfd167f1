-- databases: Park
-- The FENDEVIK branch sync (tordenia.os.Custom.FENDEVIK): the branches with their databases (Pub_Code, as PubCodeDaoSqlServer
-- reads it; the columns the centre client reads kept too) and the central-charge records copied from a branch into the OS
-- (InOutChargeCenterDaoSqlServer: the columns its query reads and its sync insert writes). Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Pub_Code](
	[ID] [int] NOT NULL PRIMARY KEY,
	[Name] [nvarchar](50) NULL,
	[Domain] [varchar](100) NULL,
	[IP] [varchar](50) NULL,
	[DBServer] [varchar](100) NULL,
	[DBName] [varchar](100) NULL,
	[DBUser] [varchar](50) NULL,
	[DBPassword] [varchar](50) NULL,
	[DBIntegrated] [int] NULL,
	[DBConnection] [varchar](500) NULL,
	[CategoryID] [varchar](50) NULL,
	[Remark] [nvarchar](200) NULL,
	[Sub_DBConnection] [varchar](500) NULL,
	[FileServerUploadPath] [varchar](260) NULL,
	[FileServerIISAddress] [varchar](260) NULL,
	[DataCenterServiceAddress] [varchar](260) NULL,
	[DataCenterServiceKey] [varchar](100) NULL
)
GO
CREATE TABLE [dbo].[Park_CarType](
	[CarTariffID] [smallint] NOT NULL PRIMARY KEY,
	[CarTypeName] [varchar](20) NULL,
	[CarTypeID] int NULL
)
GO
CREATE TABLE [dbo].[Park_InOutChargeCenter](
	[AutoId] [bigint] NULL,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](30) NULL,
	[CardInId] [bigint] NULL,
	[ChargeDateTime] [datetime] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[CenterCharge] [bit] NULL,
	[DeviceCharge] [bit] NULL,
	[ParkTime] [bigint] NULL,
	[ChargeInDateTime] [datetime] NULL,
	[ChargeOutDateTime] [datetime] NULL,
	[ChargeTime] [bigint] NULL,
	[Charge] [decimal](18,2) NULL,
	[Amount] [decimal](18,2) NULL,
	[DiscountParktime] [int] NULL,
	[DiscountMoney] [decimal](18,2) NULL,
	[Discount] [decimal](18,2) NULL,
	[Aeceivable] [decimal](18,2) NULL,
	[Charger] [varchar](50) NULL,
	[PayType] [int] NULL,
	[IsFree] [bit] NULL,
	[BusinessNumber] [varchar](50) NULL,
	[POSNumber] [varchar](50) NULL,
	[ExchangeId] [varchar](50) NULL,
	[AdjustDiscount] [decimal](18,2) NULL,
	[AdjustGap] [decimal](18,2) NULL,
	[PrintBill] [bit] NULL,
	[AdjustFreeType] [int] NULL,
	[AdjustRcv] [decimal](18,2) NULL,
	[AdjustFact] [decimal](18,2) NULL,
	[ScoreDiscountMoney] [decimal](18,2) NULL,
	[ScoreDiscount] [decimal](18,2) NULL,
	[ShoppingBillDiscountMoney] [decimal](18,2) NULL,
	[ShoppingBillDiscount] [decimal](18,2) NULL,
	[CarType] [int] NULL,
	[MobileChargeType] [int] NULL,
	[OutRemarkID] [int] NULL,
	[CyveLiaCalcCharge] [bit] NULL,
	[CalcChargeType] [int] NULL,
	[BillSN] [varchar](50) NULL,
	[PayDateTime] [datetime] NULL,
	[ChargeType] [int] NULL,
	[Remark] [nvarchar](200) NULL,
	[UpLoaded] [int] NULL
)
GO
