-- databases: CardSystem, Park
-- Gate (turnstile) tables and lookups the NORLALIX DAL reads and writes; loaded by stubs/SqlServer.
CREATE TABLE Gat2_Controller (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ControllerNo VARCHAR(20) NOT NULL,
    WorkStationNo VARCHAR(20) NULL,
    DeviceID INT NULL,
    CommType INT NULL,
    Channel VARCHAR(20) NULL,
    Address INT NULL,
    Location INT NULL,
    AreaID INT NULL,
    CardInterval INT NULL,
    WorkMode INT NULL,
    Speed INT NULL,
    PassTime INT NULL,
    AllowEnterTime INT NULL,
    WarningTime INT NULL,
    PowerOff INT NULL,
    Counter INT NULL,
    LogoIn VARCHAR(50) NULL,
    LogoOut VARCHAR(50) NULL,
    LEDIn VARCHAR(50) NULL,
    LEDOut VARCHAR(50) NULL,
    MainCtrlID INT NULL,
    Reader1 INT NULL,
    Reader2 INT NULL,
    Reader3 INT NULL,
    Suspend INT NULL,
    DisorderCount INT NULL,
    FullName NVARCHAR(50) NULL,
    AreaNo VARCHAR(20) NULL,
    MainCtrlNo VARCHAR(20) NULL,
    DownloadStatus INT NULL,
    MemoryEnabled BIT NULL,
    StorageFlag INT NULL,
    Remark NVARCHAR(200) NULL,
    COperID INT NULL,
    CDateTime DATETIME NULL,
    LMOperID INT NULL,
    LMDateTime DATETIME NULL,
    Reader1VideoControllerNo VARCHAR(20) NULL,
    Reader2VideoControllerNo VARCHAR(20) NULL,
    EnableTemperatureCheck BIT NULL,
    Reader1FingerControllerNo VARCHAR(20) NULL,
    Reader2FingerControllerNo VARCHAR(20) NULL
);
GO
CREATE TABLE Gat2_MainCtrl (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    MainCtrlNo VARCHAR(20) NULL,
    DeviceID INT NULL,
    Address INT NULL,
    Remark NVARCHAR(200) NULL,
    COperID INT NULL,
    CDateTime DATETIME NULL,
    LMOperID INT NULL,
    LMDateTime DATETIME NULL
);
GO
CREATE TABLE Gat2_AreaParams (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    AreaNo VARCHAR(20) NULL,
    Location INT NULL,
    AreaID INT NULL,
    Remark NVARCHAR(200) NULL,
    COperID INT NULL,
    CDateTime DATETIME NULL,
    LMOperID INT NULL,
    LMDateTime DATETIME NULL
);
GO
CREATE TABLE Pub_Site (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    SiteID INT NULL,
    SiteName NVARCHAR(50) NULL
);
GO
CREATE TABLE Sys_TypeList (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    SysType VARCHAR(50) NULL,
    ItemID INT NULL,
    ItemValue NVARCHAR(100) NULL,
    LangID INT NULL,
    CardTypeItemId varchar(20) NULL,
    ItemName varchar(50) NULL,
    OtherItemID varchar(50) NULL
);
GO
-- the temperature controllers the gate list reads (ControllerNo, PControllerNo, IOFlag) stand in 015/db/MELTERIA.sql
CREATE TABLE Gat2_Reader (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ControllerNo VARCHAR(20) NULL,
    ReaderNo SMALLINT NULL,
    CardNoReverse BIT NULL,
    Usage SMALLINT NULL
);
GO
CREATE TABLE Gat2_IORecord (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ControllerNo VARCHAR(20) NULL,
    ReaderNo INT NULL,
    CardID VARCHAR(50) NULL,
    CardMaterial INT NULL,
    IODateTime DATETIME NULL,
    OpenMode INT NULL,
    InOutFlag INT NULL,
    CollectDateTime DATETIME NULL,
    OperID INT NULL,
    TemperatureCtrlNo VARCHAR(20) NULL,
    TemperatureCtrlName NVARCHAR(50) NULL,
    Temperature DECIMAL(5,2) NULL,
    MaxTemperature DECIMAL(5,2) NULL,
    MinTemperature DECIMAL(5,2) NULL,
    TemperatureAlarm BIT NULL,
    TemperaturePhoto NVARCHAR(200) NULL,
    TemperatureCDateTime DATETIME NULL,
    IsGuest BIT NULL,
    Uploaded int NULL,
    UploadTime datetime NULL,
    AlarmUploadStatus int NULL,
    AlarmUploadTime datetime NULL
);
GO
CREATE TABLE Gat2_EventRecord (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    FireSignal BIT NULL,
    SheFangStatus BIT NULL,
    Warning4ForcingGateOpen BIT NULL,
    ClockCheck BIT NULL,
    Reader1ComStatus BIT NULL,
    Reader2ComStatus BIT NULL,
    CardCollectorStatus BIT NULL,
    MemoryChipStatus BIT NULL,
    IsFullSpace BIT NULL,
    HasOfflineRecord BIT NULL,
    InfraRedStatus BIT NULL,
    PowerFailureFromOut BIT NULL,
    BatteryFault BIT NULL,
    LimitBitFault BIT NULL,
    Position INT NULL,
    DriverBoard1ComStatus BIT NULL,
    DriverBoard2ComStatus BIT NULL,
    DriverBoard3ComStatus BIT NULL,
    DriverBoard4ComStatus BIT NULL,
    OccurDateTime DATETIME NULL,
    CollectDateTime DATETIME NULL,
    OperID INT NULL,
    ControllerNo VARCHAR(20) NULL
);
GO
CREATE TABLE Gat2_TimeSectM (
    GroupID INT NOT NULL PRIMARY KEY,
    GroupName NVARCHAR(50) NULL,
    Remark NVARCHAR(200) NULL,
    COperID INT NULL,
    CDateTime DATETIME NULL,
    LMOperID INT NULL,
    LMDateTime DATETIME NULL
);
GO
CREATE TABLE Gat2_TimeSectD (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    GroupID INT NULL,
    WeekNo INT NULL,
    Start1 DATETIME NULL,
    End1 DATETIME NULL,
    Start2 DATETIME NULL,
    End2 DATETIME NULL,
    Start3 DATETIME NULL,
    End3 DATETIME NULL,
    Start4 DATETIME NULL,
    End4 DATETIME NULL,
    Start5 DATETIME NULL,
    End5 DATETIME NULL,
    Start6 DATETIME NULL,
    End6 DATETIME NULL,
    Start7 DATETIME NULL,
    End7 DATETIME NULL
);
GO
CREATE TABLE Gat2_TimeSectState (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ControllerNo VARCHAR(20) NULL,
    WeekNo INT NULL,
    Start1 DATETIME NULL,
    End1 DATETIME NULL,
    State1 INT NULL,
    BusyMode1 BIT NULL,
    Start2 DATETIME NULL,
    End2 DATETIME NULL,
    State2 INT NULL,
    BusyMode2 BIT NULL,
    Start3 DATETIME NULL,
    End3 DATETIME NULL,
    State3 INT NULL,
    BusyMode3 BIT NULL,
    Start4 DATETIME NULL,
    End4 DATETIME NULL,
    State4 INT NULL,
    BusyMode4 BIT NULL,
    Start5 DATETIME NULL,
    End5 DATETIME NULL,
    State5 INT NULL,
    BusyMode5 BIT NULL,
    Start6 DATETIME NULL,
    End6 DATETIME NULL,
    State6 INT NULL,
    BusyMode6 BIT NULL,
    Start7 DATETIME NULL,
    End7 DATETIME NULL,
    State7 INT NULL,
    BusyMode7 BIT NULL,
    Start8 DATETIME NULL,
    End8 DATETIME NULL,
    State8 INT NULL,
    BusyMode8 BIT NULL,
    LMOperID INT NULL,
    LMDateTime DATETIME NULL
);
GO
CREATE TABLE Gat2_Holiday (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    HolidayName NVARCHAR(50) NULL,
    StMonth INT NULL,
    StDay INT NULL,
    EndMonth INT NULL,
    EndDay INT NULL,
    Remark NVARCHAR(200) NULL,
    COperID INT NULL,
    CDateTime DATETIME NULL,
    LMOperID INT NULL,
    LMDateTime DATETIME NULL
);
GO
CREATE TABLE Pub_MonNotice (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    Type INT NULL,
    Description NVARCHAR(500) NULL,
    Flag INT NULL,
    SourceType INT NULL,
    CDateTime DATETIME NULL,
    OperID INT NULL
);
GO
-- the park client (057) the gate monitor's (063) lane status and fault notices are posted to (its api.aspx gateway), at
-- the port and with the key its App.config serves them (the "c" section's branch); Sys_InfoSet is 015's MELTERIA.sql
INSERT INTO Sys_InfoSet (SysType, ItemName, ItemValue) VALUES ('System', 'BaseServerIpPort', 'localhost:8090');
GO
INSERT INTO Sys_InfoSet (SysType, ItemName, ItemValue) VALUES ('System', 'PrivateKey', 'branch-key');
GO
