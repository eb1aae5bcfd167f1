-- Parking guidance (ParkLotSystem) tables the DAL (016), the server (053) and the file server (052) read and write; loaded by stubs/SqlServer.
CREATE TABLE PLS_AreaInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    AreaNo NVARCHAR(200) NULL,
    AreaName NVARCHAR(200) NULL,
    MapNo NVARCHAR(200) NULL
);

CREATE TABLE PLS_NodeInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    NodeNo NVARCHAR(200) NULL,
    NodeIP NVARCHAR(200) NULL,
    NodeName NVARCHAR(200) NULL,
    MapNo NVARCHAR(200) NULL,
    SwitchNo NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkLotInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkLotNo NVARCHAR(200) NULL,
    ParkLotHeight INT NOT NULL DEFAULT 0,
    ParkLotWidth INT NOT NULL DEFAULT 0,
    ParkLotX INT NOT NULL DEFAULT 0,
    ParkLotY INT NOT NULL DEFAULT 0,
    ParkLotAngle INT NOT NULL DEFAULT 0,
    ParkLotName NVARCHAR(200) NULL,
    MapNo NVARCHAR(200) NULL,
    AreaNo NVARCHAR(200) NULL,
    ProbeNo NVARCHAR(200) NULL,
    PlateNo NVARCHAR(200) NULL,
    GroupNo NVARCHAR(200) NULL,
    IsCharged NVARCHAR(200) NULL,
    IsBookShared NVARCHAR(200) NULL,
    DetectionDevType INT NOT NULL DEFAULT 0,
    ParkLotType INT NOT NULL DEFAULT 0
);

CREATE TABLE PLS_ProbeInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ProbeNo NVARCHAR(200) NULL,
    NodeNo NVARCHAR(200) NULL,
    NodePlace INT NULL
);

CREATE TABLE PLS_SwitchInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    SwitchNo NVARCHAR(200) NULL,
    SwitchIP NVARCHAR(200) NULL,
    SwitchName NVARCHAR(200) NULL,
    OrderNum INT NULL
);

CREATE TABLE PLS_LedInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    LedNo NVARCHAR(200) NULL,
    NodeNo NVARCHAR(200) NULL,
    NodePlace INT NULL,
    LedName NVARCHAR(200) NULL,
    ArrowAspect INT NULL,
    ArrowColor INT NULL,
    ArrowAction INT NULL,
    LedX INT NULL,
    LedY INT NULL,
    Angle INT NULL,
    LedType INT NULL,
    LedCom INT NULL,
    ShowInfo NVARCHAR(200) NULL,
    LedComAddr INT NULL,
    LedReserve INT NULL,
    LedAlarm INT NULL,
    ConnectDevType INT NULL,
    PID INT NULL,
    ArrowColorShow NVARCHAR(200) NULL,
    ArrowAspectShow NVARCHAR(200) NULL,
    ArrowActionShow NVARCHAR(200) NULL,
    SetLedType INT NULL,
    LedCommAddr2 INT NULL,
    ShowType INT NULL,
    StopSenonds INT NULL,
    MoveSpeed INT NULL,
    FirstRowFixShow NVARCHAR(200) NULL,
    SecondRowFixShow NVARCHAR(200) NULL,
    FirstShow1 NVARCHAR(200) NULL,
    FirstSpaceTag1 NVARCHAR(200) NULL,
    FirstSpaceSelect1 INT NULL,
    FirstShow2 NVARCHAR(200) NULL,
    FirstSpaceTag2 NVARCHAR(200) NULL,
    FirstSpaceSelect2 INT NULL,
    FirstShow3 NVARCHAR(200) NULL,
    SecondShow1 NVARCHAR(200) NULL,
    SecondSpaceTag1 NVARCHAR(200) NULL,
    SecondSpaceSelect1 INT NULL,
    SecondShow2 NVARCHAR(200) NULL,
    SecondSpaceTag2 NVARCHAR(200) NULL,
    SecondSpaceSelect2 INT NULL,
    SecondShow3 NVARCHAR(200) NULL,
    LeftShow NVARCHAR(200) NULL,
    RightShow NVARCHAR(200) NULL,
    ArrowToLeft INT NULL,
    LedIP NVARCHAR(200) NULL,
    UserName NVARCHAR(200) NULL,
    PW NVARCHAR(200) NULL,
    Port INT NULL,
    IsGroupLed BIT NULL,
    RemainCarNum INT NULL,
    TotalSpace INT NULL,
    IsShowSpace INT NULL,
    LedComAddr2 INT NULL,
    [Group] NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkLotLed (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkLotNo NVARCHAR(200) NULL,
    LedNo NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkLotStatus (
    ParkLotNo NVARCHAR(200) NULL,
    Status INT NULL,
    StatusChanged BIT NULL,
    Occupysplitline BIT NULL,
    LicensePlateNo NVARCHAR(200) NULL,
    InDate DATETIME NULL,
    ImgData IMAGE NULL,
    ImgThumsData IMAGE NULL,
    ImgDataPath NVARCHAR(200) NULL,
    ImgUrl NVARCHAR(200) NULL,
    ParkLotName NVARCHAR(200) NULL,
    IOFlag INT NULL,
    StatusUpdateTime DATETIME NULL,
    SendStatus INT NULL,
);

CREATE TABLE PLS_ParkLotGroupInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    GroupNo NVARCHAR(200) NULL,
    GroupName NVARCHAR(200) NULL,
    AreaNo NVARCHAR(200) NULL,
    MapNo NVARCHAR(200) NULL,
    X INT NULL,
    Y INT NULL,
    TotalCarNum INT NULL,
    RelationParkLot NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkLotGroupStatus (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    GroupNo NVARCHAR(200) NULL,
    Status INT NULL,
    LicensePlateNo NVARCHAR(200) NULL,
    InDate DATETIME NULL,
    ImgDataPath NVARCHAR(200) NULL,
    ParkLotNo NVARCHAR(200) NULL,
    ParkLotNoUpdateTime DATETIME NULL,
    ImgUrl NVARCHAR(200) NULL,
    GroupCameraIP NVARCHAR(200) NULL
);

CREATE TABLE PLS_Report (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkLotNo NVARCHAR(200) NULL,
    Status INT NULL,
    InDate DATETIME NULL,
    OutDate DATETIME NULL,
    InImgData IMAGE NULL,
    InImgThumsData IMAGE NULL,
    OutImgData IMAGE NULL,
    OutImgThumsData IMAGE NULL,
    CarNo NVARCHAR(200) NULL,
    AreaNo NVARCHAR(200) NULL,
    AreaName NVARCHAR(200) NULL,
    ImgDataPathIn NVARCHAR(200) NULL,
    ImgDataPathOut NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkLotWhiteList (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkLotNo NVARCHAR(200) NULL,
    LicensePlateNo NVARCHAR(200) NULL,
    EnableDateTime DATETIME NULL,
    ExpireDateTime DATETIME NULL,
    ValidTimeBegin DATETIME NULL,
    ValidTimeEnd DATETIME NULL,
    Status INT NULL,
    DownloadStatus BIT NULL,
    CreateDateTime DATETIME NULL,
    UpdateDateTime DATETIME NULL,
    Remark NVARCHAR(200) NULL,
    ValidTimeSpan NVARCHAR(200) NULL,
    StatusName NVARCHAR(200) NULL,
    DownloadStatusName NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkingLightInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    SwitchNameNoZero NVARCHAR(200) NULL,
    ParkingLightNo NVARCHAR(200) NULL,
    ParkingLightHeight INT NULL,
    ParkingLightWidth INT NULL,
    ParkingLightX INT NULL,
    ParkingLightY INT NULL,
    ParkingLightName NVARCHAR(200) NULL,
    MapNo NVARCHAR(200) NULL,
    AreaNo NVARCHAR(200) NULL,
    ProbeNo NVARCHAR(200) NULL,
    ControlBySystem BIT NULL,
    MaxParkLotNum INT NULL,
    LightStatus INT NULL,
    LightStatusUpdateTime DATETIME NULL,
    NodeName NVARCHAR(200) NULL,
    NodePlace INT NULL,
    NodeIP NVARCHAR(200) NULL,
    SwitchName NVARCHAR(200) NULL,
    SwitchIP NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkLotLight (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkLotNo NVARCHAR(200) NULL,
    ParkingLightNo NVARCHAR(200) NULL
);

CREATE TABLE PLS_MapInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    IsChecked BIT NULL,
    ColumnNumber INT NULL,
    MapNo NVARCHAR(200) NULL,
    MapPath NVARCHAR(200) NULL,
    MapName NVARCHAR(200) NULL,
    ImgData IMAGE NULL,
    PID BIGINT NULL,
    ReferenceX INT NULL,
    ReferenceY INT NULL,
    ScreenX INT NULL,
    ScreenY INT NULL
);

CREATE TABLE PLS_Category (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    Code NVARCHAR(200) NULL,
    FullName NVARCHAR(200) NULL,
    PIDS NVARCHAR(200) NULL,
    PID INT NULL,
    IsLeaf BIT NULL,
    Remark NVARCHAR(200) NULL,
    CreateTime DATETIME NULL,
    ImgPath NVARCHAR(200) NULL,
    ImgData IMAGE NULL,
    OperID INT NULL,
    OrderNum BIGINT NULL,
    Selected BIT NULL
);

CREATE TABLE PLS_ParkLotDetectionDev (
    AreaNo NVARCHAR(200) NULL,
    AreaName NVARCHAR(200) NULL,
    GroupNo NVARCHAR(200) NULL,
    GroupName NVARCHAR(200) NULL,
    IsGroupDev BIT NULL,
    [From] NVARCHAR(200) NULL,
    [To] NVARCHAR(200) NULL,
    EnablePlaneParkingGuidance BIT NULL,
    Mac NVARCHAR(200) NULL,
    DevNo NVARCHAR(200) NULL,
    FullName NVARCHAR(200) NULL,
    IP NVARCHAR(200) NULL,
    UserName NVARCHAR(200) NULL,
    PW NVARCHAR(200) NULL,
    Port INT NULL,
    ParkLotNo1 NVARCHAR(200) NULL,
    ParkLotNo2 NVARCHAR(200) NULL,
    MapNo NVARCHAR(200) NULL
);

CREATE TABLE PLS_ParkLotDetectionDevItem (
    DevItemNo NVARCHAR(200) NULL,
    DevNo NVARCHAR(200) NULL,
    Lane INT NULL,
    ParkLotNo NVARCHAR(200) NULL
);

CREATE TABLE PLS_AreaLed (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    AreaNo NVARCHAR(200) NULL,
    LedNo NVARCHAR(200) NULL
);

CREATE TABLE PLS_ReportLog (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkLotNo NVARCHAR(200) NULL,
    Status INT NULL,
    InDate DATETIME NULL,
    OutDate DATETIME NULL,
    CarNo NVARCHAR(200) NULL,
    ImgDataPathIn NVARCHAR(200) NULL,
    ImgDataPathOut NVARCHAR(200) NULL
);

CREATE TABLE PLS_List (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkCode NVARCHAR(200) NULL,
    CID BIGINT NULL,
    PID BIGINT NULL,
    Alias NVARCHAR(200) NULL,
    OperID INT NULL
);


-- maps with their list entry and category (the map tree)
CREATE VIEW VW_Map AS
SELECT a.AutoID, a.MapNo, a.MapPath, a.MapName, a.ImgData, a.PID, b.ParkCode, b.Alias, b.CID, b.AutoID AS ListAutoID, b.PID AS ListPID,
       c.Code, c.FullName, c.PIDS, c.AutoID AS CategoryAutoID, c.PID AS CategoryPID, a.ReferenceX, a.ReferenceY, a.ScreenX, a.ScreenY, 0 AS OrderNum
FROM PLS_MapInfo a
LEFT JOIN PLS_List b ON a.PID = b.AutoID
LEFT JOIN PLS_Category c ON b.CID = c.AutoID;

-- white-list entries with the name of their space
CREATE VIEW VW_PLS_ParkLotWhiteList AS
SELECT w.AutoID, w.ParkLotNo, p.ParkLotName, w.LicensePlateNo, w.EnableDateTime, w.ExpireDateTime, w.ValidTimeBegin, w.ValidTimeEnd,
       w.Status, w.DownloadStatus, w.CreateDateTime, w.UpdateDateTime, w.Remark
FROM PLS_ParkLotWhiteList w
LEFT JOIN PLS_ParkLotInfo p ON w.ParkLotNo = p.ParkLotNo;

CREATE TABLE PLS_ParkLotGroupHisStatus (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    GroupNo NVARCHAR(200) NULL,
    Status INT NULL,
    LicensePlateNo NVARCHAR(200) NULL,
    InDate DATETIME NULL,
    OutDate DATETIME NULL,
    InImgDataPath NVARCHAR(200) NULL,
    OutImgDataPath NVARCHAR(200) NULL
);

-- live state of the fixed (bound) spaces, with the same columns as PLS_ParkLotStatus
CREATE TABLE PLS_ParkLotStatus_Fix (
    ParkLotNo NVARCHAR(200) NULL,
    Status INT NULL,
    LicensePlateNo NVARCHAR(200) NULL,
    InDate DATETIME NULL,
    ImgData IMAGE NULL,
    ImgThumsData IMAGE NULL,
    ImgDataPath NVARCHAR(200) NULL,
    IOFlag INT NULL,
    StatusUpdateTime DATETIME NULL,
    SendStatus INT NULL
);

CREATE TABLE PLS_ReportLog_Fix (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    ParkLotNo NVARCHAR(200) NULL,
    Status INT NULL,
    InDate DATETIME NULL,
    CarNo NVARCHAR(200) NULL,
    InImgData IMAGE NULL,
    InImgThumsData IMAGE NULL,
    ImgDataPathIn NVARCHAR(200) NULL
);
GO

-- PLS_ParkLotStatus_Update: stores a space's reported state (status, plate, time, pictures); the DAL reads the rows it changed.
CREATE PROCEDURE [dbo].[PLS_ParkLotStatus_Update]
	@ParkLotNo varchar(20),
	@Status int,
	@LicensePlateNo varchar(50),
	@InDate datetime,
	@ImgData image,
	@ImgThumsData image,
	@ImgDataPath varchar(128)
AS
BEGIN
	UPDATE PLS_ParkLotStatus SET [Status]=@Status, LicensePlateNo=@LicensePlateNo, InDate=@InDate, ImgData=@ImgData,
		ImgThumsData=@ImgThumsData, ImgDataPath=@ImgDataPath, StatusUpdateTime=getdate()
	WHERE ParkLotNo=@ParkLotNo
END
GO
