-- databases: ParkLotSystem
-- The kiosk's tables beyond 016's ParkLotSystem.sql (115 DataService and its plate finders, the kiosk 118 and its route
-- tool 119): terminals, elevators and the routes between them, the map roads, the car park's entry records, the
-- self-service stations with their logs, events and charges, the cloud's scan notices, the kiosk settings
-- (SelfService_default; a SelfService_<wsNo> row overrides one for that station), the kiosk's own station, and what its
-- maintenance log-on, card reader, cash pages and door sensor read and write.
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
-- the guidance server (053 DataService, on this database) posts the berths' status to the park client (057) at its api.aspx
-- gateway, at the port and with the key 057's App.config serves it (the "c" section's branch)
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','BaseServerIpPort','localhost:8090')
GO
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('System','PrivateKey','branch-key')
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
-- the other settings the kiosk reads (a key with no SelfService_default row throws), each at what its reader takes when
-- it has none. The window's load (ConfigHelper): no timed restart (at 03:00 when set; type 0 restarts the machine, 1 the
-- program), no ping of the pay server, messages shown 15 s, the database checked every 5 s, the basic invoice (0)
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','IsReboot','0'),
	('SelfService_default','RebootTime','03:00'),('SelfService_default','RebootType','0'),('SelfService_default','IsPinging','0'),
	('SelfService_default','ShowMsgSec','15'),('SelfService_default','SelectDbSec','5'),('SelfService_default','InvoiceType','0')
GO
-- the home page offers Pay and Find Car ('3'; '1' or anything else: Pay only, '2': Find Car only); the find-car page
-- searches by plate, by bay and by the hour the car came in (each shown only at '1')
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','PayOrFindCar','3'),
	('SelfService_default','IsPlateSearch','1'),('SelfService_default','IsLotSearch','1'),('SelfService_default','IsNullSearch','1')
GO
-- the pay pages: the park client's gateway (057's Web API on this machine, branch port 8090; the pages add api.aspx/...)
-- and its key, which each site sets; QR and cash payment offered; a zero fee not committed by the kiosk (IsSubmit '0'
-- would); not a pay-only machine (IsSingle '1'), so the cash pages record their refunds; the scan payment's channels
-- and the WeChat picture (PayImgType 0) the pages take with none; 15 minutes to leave after paying (the park's default,
-- 005's AreaParamsModel); no receipt title or help-line number until the site sets them
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','ChargeUrl','http://localhost:8090/'),
	('SelfService_default','sign',''),('SelfService_default','IsQRPay','1'),('SelfService_default','IsCashPay','1'),
	('SelfService_default','IsSubmit','1'),('SelfService_default','IsSingle','0'),('SelfService_default','PayType','5,7,10'),
	('SelfService_default','PayImgType','0'),('SelfService_default','LeaveTime','15'),('SelfService_default','FreeLeaveMinutes','15'),
	('SelfService_default','ParkTitle',''),('SelfService_default','Tel','')
GO
-- no intercom desk until the site names one (the call connects to none without an address); the serial ports, as Paper
-- and print, of the coin changer, the barcode scanner, the door sensor and the UPS; the dongle's key and the lane
-- controller a car is entered through, which each site sets
INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES ('SelfService_default','SpeakerServerIP',''),
	('SelfService_default','SpeakerServerPort','0'),('SelfService_default','CoinDispen','3'),('SelfService_default','scan','4'),
	('SelfService_default','Access','5'),('SelfService_default','UPS','6'),('SelfService_default','Key',''),
	('SelfService_default','ControllerNo','')
GO
-- the kiosk's terminal (118's App.config DeviceID=1) on map 1, which has no picture until the site loads one
-- (its road's cell sizes are in Touch.sql)
INSERT INTO [PLS_MapInfo]([MapNo],[MapName],[MapPath],[ColumnNumber]) VALUES ('1','1','',1)
GO
INSERT INTO [PLS_Terminal]([TerminalNo],[FullName],[MapNo],[X],[Y]) VALUES ('1','1','1',0,0)
GO
-- the kiosk's station (118's App.config wsNo=1): the pay pages and the header look it up, the start marks its version
INSERT INTO [Park_SelfServiceWorkStation]([WorkStationNo],[DeviceID],[SiteID],[Addr],[WorkName]) VALUES ('1',1,1,1,'1')
GO
-- the operators the maintenance log-on (LoginPage) checks
CREATE TABLE [dbo].[Pub_Operator](
	[OperID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[OperNo] [varchar](20) NULL,
	[Psw] [varchar](100) NULL
)
GO
-- the card-reader localizers (FindLocalizerByID) and the dongle record the card reader checks (GetDogInfo)
CREATE TABLE [dbo].[PLS_CarLocalizer](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[LocalizerNo] [varchar](20) NULL,
	[WorkStationNo] [nvarchar](200) NULL,
	[XPos] [int] NULL,
	[YPos] [int] NULL,
	[AreaName] [nvarchar](50) NULL
)
GO
CREATE TABLE [dbo].[PLS_DogInfo](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Info] [varchar](500) NULL
)
GO
-- the cash pages' device notices, refunds and tax-control invoices, the door sensor's states (its reader orders them by
-- a column named smallint, the latest first) and the lane controllers a car is entered through
CREATE TABLE [dbo].[Pub_MonNotice](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DevNo] [varchar](50) NULL,
	[Type] [int] NULL,
	[Description] [nvarchar](500) NULL,
	[Flag] [int] NULL,
	[CDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_SelfRefund](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[RefundState] [int] NULL,
	[RefundOrder] [varchar](50) NULL,
	[RefundMoney] [decimal](18, 2) NULL
)
GO
CREATE TABLE [dbo].[Park_SelfTaxControl](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SerialNumber] [varchar](50) NULL,
	[BeforeTax] [decimal](18, 2) NULL,
	[AfterTax] [decimal](18, 2) NULL,
	[CDateTime] [datetime] NULL,
	[InvoiceCode] [varchar](50) NULL,
	[Flag] [int] NULL,
	[LicensePlate] [nvarchar](20) NULL,
	[OrderNumber] [varchar](50) NULL
)
GO
CREATE TABLE [dbo].[Park_Door](
	[smallint] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[WorkStationNo] [varchar](20) NULL,
	[CDateTime] [datetime] NULL,
	[DoorState] [varchar](10) NULL
)
GO
CREATE TABLE [dbo].[park_controller](
	[ControllerNo] [varchar](20) NOT NULL PRIMARY KEY,
	[Address] [int] NULL,
	[ToAreaId] [int] NULL,
	[BelongAreaId] [int] NULL
)
GO
