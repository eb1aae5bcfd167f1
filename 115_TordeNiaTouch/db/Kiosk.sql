-- databases: ParkLotSystem
-- The kiosk's tables beyond 016's ParkLotSystem.sql (115 DataService and its plate finders, the kiosk 118 and its route
-- tool 119): terminals, elevators and the routes between them, the map roads, the car park's entry records, the
-- self-service stations with their logs, events and charges, the cloud's scan notices, and the kiosk settings
-- DeviceContext.Init reads at start (SelfService_default; a SelfService_<wsNo> row overrides one for that station).
-- Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[PLS_Terminal](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalNo] [varchar](20) NOT NULL,
	[FullName] [nvarchar](50) NULL,
	[MapNo] [nvarchar](200) NULL,
	[X] [int] NULL,
	[Y] [int] NULL,
	[Channel] [int] NULL,
	[ReaderType] [int] NULL,
	[Baud] [int] NULL
)
GO
-- the car park's locator and park sections; FindTerminalByID joins its one row to the terminal
CREATE TABLE [dbo].[PLS_ParkInfo](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CarLocalizerSect] [int] NULL,
	[ParkSect] [int] NULL
)
GO
INSERT INTO [PLS_ParkInfo]([CarLocalizerSect],[ParkSect]) VALUES (0,0)
GO
CREATE TABLE [dbo].[PLS_MapTerminal](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalNo] [varchar](20) NOT NULL,
	[MapNo] [nvarchar](200) NULL,
	[X] [int] NULL,
	[Y] [int] NULL
)
GO
-- the road segments of a map, each end as "x_y"
CREATE TABLE [dbo].[PLS_MapLine](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MapNo] [nvarchar](200) NULL,
	[StartXY] [varchar](50) NULL,
	[EndXY] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[PLS_Elevator](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ElevatorNo] [varchar](20) NOT NULL,
	[FullName] [nvarchar](50) NULL,
	[ValidFloors] [varchar](200) NULL,
	[StartOpenTime] [varchar](20) NULL,
	[EndOpenTime] [varchar](20) NULL
)
GO
CREATE TABLE [dbo].[PLS_MapElevator](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ElevatorNo] [varchar](20) NOT NULL,
	[MapNo] [nvarchar](200) NULL,
	[X] [int] NULL,
	[Y] [int] NULL
)
GO
-- the routes the route tool (119) stores: terminal to elevator, elevator to bay and elevator to bay group
CREATE TABLE [dbo].[PLS_TerminalToElevator](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalID] [varchar](20) NULL,
	[ElevatorNo] [varchar](20) NULL,
	[MapNo] [nvarchar](200) NULL,
	[LinePath] [nvarchar](max) NULL
)
GO
CREATE TABLE [dbo].[PLS_ElevatorToParkLot](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ElevatorNo] [varchar](20) NULL,
	[MapNo] [nvarchar](200) NULL,
	[LotNoID] [varchar](50) NULL,
	[LinePath] [nvarchar](max) NULL
)
GO
CREATE TABLE [dbo].[PLS_ElevatorToGroup](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ElevatorNo] [varchar](20) NULL,
	[MapNo] [nvarchar](200) NULL,
	[GroupNo] [nvarchar](200) NULL,
	[LinePath] [nvarchar](max) NULL
)
GO
-- ... elevator to elevator (DataService.GetElevatorToElevatorPath), terminal to bay (Park_SeIfPath, its route in Path) and
-- to bay group (the kiosk's RoadViewModel reads both), and from a barcode (a PLS_NetMapObject) to bay, group and elevator
CREATE TABLE [dbo].[PLS_ElevatorToElevator](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SrcElevatorNo] [varchar](20) NULL,
	[TagElevatorNo] [varchar](20) NULL,
	[MapNo] [nvarchar](200) NULL,
	[LinePath] [nvarchar](max) NULL
)
GO
CREATE TABLE [dbo].[Park_SeIfPath](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalID] [varchar](20) NULL,
	[LotNoID] [varchar](50) NULL,
	[Path] [nvarchar](max) NULL,
	[MapNo] [nvarchar](200) NULL
)
GO
CREATE TABLE [dbo].[PLS_TerminalToGroup](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TerminalNo] [varchar](20) NULL,
	[GroupNo] [nvarchar](200) NULL,
	[LinePath] [nvarchar](max) NULL,
	[MapNo] [nvarchar](200) NULL
)
GO
CREATE TABLE [dbo].[PLS_BarcodeToParkLot](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BarcodeNo] [varchar](20) NULL,
	[LotNoID] [varchar](50) NULL,
	[LinePath] [nvarchar](max) NULL,
	[MapNo] [nvarchar](200) NULL
)
GO
CREATE TABLE [dbo].[PLS_BarcodeToGroup](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BarcodeNo] [varchar](20) NULL,
	[GroupNo] [nvarchar](200) NULL,
	[LinePath] [nvarchar](max) NULL,
	[MapNo] [nvarchar](200) NULL
)
GO
CREATE TABLE [dbo].[PLS_BarcodeToElevator](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BarcodeNo] [varchar](20) NULL,
	[ElevatorNo] [varchar](20) NULL,
	[LinePath] [nvarchar](max) NULL,
	[MapNo] [nvarchar](200) NULL
)
GO
-- the car park's entry records and areas, as the plate finders read them
CREATE TABLE [dbo].[Park_InData](
	[CardInID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[CardMaterial] [smallint] NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[CarPlace] [varchar](20) NULL,
	[PlateNil] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_InDataDetail](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardInID] [bigint] NULL,
	[InDateTime] [datetime] NULL,
	[Photo_In] [varchar](260) NULL
)
GO
CREATE TABLE [dbo].[Park_AreaParams](
	[AreaID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaNo] [varchar](20) NOT NULL,
	[PAreaNo] [varchar](20) NULL,
	[Remark] [varchar](50) NULL
)
GO
-- the self-service stations (SelfServiceDevice, DataService; the kiosk's heartbeat and version marks)
CREATE TABLE [dbo].[Park_SelfServiceWorkStation](
	[ATMID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WorkStationNo] [varchar](20) NOT NULL,
	[DeviceID] [smallint] NOT NULL,
	[SiteID] [smallint] NOT NULL,
	[IP] [varchar](50) NULL,
	[Addr] [smallint] NOT NULL,
	[Header] [nvarchar](200) NULL,
	[Footer] [nvarchar](200) NULL,
	[TollOperID] [smallint] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[Remark] [nvarchar](200) NULL,
	[Cash_In_100] [smallint] NULL, [Cash_In_50] [smallint] NULL, [Cash_In_20] [smallint] NULL, [Cash_In_10] [smallint] NULL,
	[Cash_In_5] [smallint] NULL, [Cash_In_2] [smallint] NULL, [Cash_In_1] [smallint] NULL, [Cash_In_05] [smallint] NULL,
	[Cash_In_U] [smallint] NULL, [Coin_In_1] [smallint] NULL, [Coin_In_05] [smallint] NULL,
	[Cash_Out_100] [smallint] NULL, [Cash_Out_50] [smallint] NULL, [Cash_Out_20] [smallint] NULL, [Cash_Out_10] [smallint] NULL,
	[Cash_Out_5] [smallint] NULL, [Cash_Out_2] [smallint] NULL, [Cash_Out_1] [smallint] NULL, [Cash_Out_05] [smallint] NULL,
	[Coin_Out_1] [smallint] NULL, [Coin_Out_05] [smallint] NULL,
	[Cash_Out_U_50] [smallint] NULL, [Cash_Out_U_20] [smallint] NULL, [Cash_Out_U_10] [smallint] NULL, [Cash_Out_U_5] [smallint] NULL,
	[Cash_Out_U_1] [smallint] NULL, [Coin_Out_U_1] [smallint] NULL, [Coin_Out_U_05] [smallint] NULL,
	[Cash_Out_L_50] [smallint] NULL, [Cash_Out_L_20] [smallint] NULL, [Cash_Out_L_10] [smallint] NULL, [Cash_Out_L_5] [smallint] NULL,
	[Cash_Out_L_1] [smallint] NULL, [Coin_Out_L_1] [smallint] NULL, [Coin_Out_L_05] [smallint] NULL,
	[ReaderType] [smallint] NULL,
	[CardTimeOut] [smallint] NULL,
	[AudioIP] [varchar](50) NULL,
	[AudioPort] [int] NULL,
	[PlatePrefix] [nvarchar](10) NULL,
	[CurrentState] [smallint] NULL,
	[WorkName] [nvarchar](50) NULL,
	[VerNumber] [varchar](50) NULL,
	[VerPrevious] [varchar](50) NULL,
	[UpgradeTime] [datetime] NULL,
	[LMCheckStatusDateTime] [datetime] NULL,
	[ReserveMoneyOne] [int] NOT NULL DEFAULT 0,
	[ReserveMoneyFiveAngle] [int] NOT NULL DEFAULT 0,
	[IsToll] [bit] NULL,
	[MaxAlertValue_1] [smallint] NULL, [MinAlertValue_1] [smallint] NULL,
	[MaxAlertValue_05] [smallint] NULL, [MinAlertValue_05] [smallint] NULL,
	[TaxFlag] [bit] NULL
)
GO
CREATE TABLE [dbo].[Park_SelfServiceLog](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WorkStationNo] [varchar](20) NULL,
	[OpDateTime] [datetime] NULL,
	[OperID] [varchar](20) NULL,
	[CardNo] [varchar](20) NULL,
	[Cash_In_20] [smallint] NULL, [Cash_In_10] [smallint] NULL, [Cash_In_5] [smallint] NULL,
	[Coin_In_1] [smallint] NULL, [Coin_In_05] [smallint] NULL,
	[Cash_In_20_2] [smallint] NULL, [Cash_In_10_2] [smallint] NULL, [Cash_In_5_2] [smallint] NULL,
	[Coin_In_1_2] [smallint] NULL, [Coin_In_05_2] [smallint] NULL,
	[Coin_Out_1] [smallint] NULL, [Coin_Out_05] [smallint] NULL, [Coin_Out_1_2] [smallint] NULL, [Coin_Out_05_2] [smallint] NULL,
	[InOut] [int] NULL,
	[PrintStr] [nvarchar](max) NULL
)
GO
CREATE TABLE [dbo].[Park_SelfServiceEvent](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Source] [varchar](20) NULL,
	[WorkStationNo] [varchar](20) NULL,
	[Type1] [nvarchar](50) NULL,
	[Type2] [nvarchar](50) NULL,
	[Description] [nvarchar](500) NULL,
	[CDateTime] [datetime] NULL
)
GO
-- the kiosk's charges (DbContext.Insert of Park_SelfchargeRecord writes every property; the pay pages write some)
CREATE TABLE [dbo].[Park_SelfChargeRecord](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](20) NULL,
	[WorkStationNo] [varchar](20) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[ChargeTime] [datetime] NULL,
	[FeeAmount] [decimal](18, 2) NULL,
	[ActAmount] [decimal](18, 2) NULL,
	[DipenseAmount] [decimal](18, 2) NULL,
	[ActDispenseAmount] [decimal](18, 2) NULL,
	[flag] [int] NULL,
	[PayType] [int] NULL,
	[ScoreDiscount] [decimal](18, 2) NULL,
	[Park_InDatadetailAutoID] [varchar](50) NULL,
	[InCash100] [int] NULL, [InCash50] [int] NULL, [InCash20] [int] NULL, [InCash10] [int] NULL,
	[InCash5] [int] NULL, [InCash2] [int] NULL, [InCash1] [int] NULL,
	[InCoin1] [int] NULL, [InCoin2] [int] NULL,
	[OutCash1] [int] NULL, [OutCash2] [int] NULL, [OutCoin1] [int] NULL, [OutCoin2] [int] NULL,
	[RecordOrder] [varchar](50) NULL,
	[Aeceivable2] [decimal](18, 2) NULL,
	[FeeAmount2] [decimal](18, 2) NULL
)
GO
-- what the cloud answers a scan with (a plate or a paid order), keyed by the kiosk's device id
CREATE TABLE [dbo].[Pub_CloudAsyncNotice](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[NoticeKey] [varchar](50) NULL,
	[NoticeType] [int] NULL,
	[NoticeContent] [nvarchar](max) NULL,
	[CDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Sys_InfoSet](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](50) NOT NULL,
	[ItemName] [varchar](50) NOT NULL,
	[ItemValue] [nvarchar](500) NULL
)
GO
-- DeviceContext.Init: a parking-guidance kiosk, no debug, no animation; the intervals at their floor of 6, angle 0
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','Mode','ParkLot')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','AnimationInterval','6')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','EnableAnimation','0')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','AutoNavigate','6')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','Angle','0')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','IsDebug','0')
GO
-- the serial ports (their numbers: "1" opens COM1) of the note acceptor (Paper, read at start by SelfText.PaperCheck)
-- and the receipt printer (print); each site sets its own
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','Paper','1')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','print','2')
GO
-- the pay pages commit a zero fee by themselves only where FreeSubmit is '0'; '1' is what they do with no row
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('Parking','FreeSubmit','1')
GO
-- the kiosk's terminal (118's App.config DeviceID=1) on map 1, which has no picture until the site loads one
-- (its road's cell sizes are in Touch.sql)
INSERT INTO [PLS_MapInfo]([MapNo],[MapName],[MapPath],[ColumnNumber]) VALUES ('1','1','',1)
GO
INSERT INTO [PLS_Terminal]([TerminalNo],[FullName],[MapNo],[X],[Y]) VALUES ('1','1','1',0,0)
GO
