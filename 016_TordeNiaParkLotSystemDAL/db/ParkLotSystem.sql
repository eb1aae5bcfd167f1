-- databases: ParkLotSystem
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

-- operators (Pls_Operator DAL and entity): the file server's close window (052 WinClose) checks one's password; no operator
-- is seeded, each deployment has its own
CREATE TABLE Pls_Operator (
    OperID INT IDENTITY(1,1) PRIMARY KEY,
    UserNo NVARCHAR(200) NULL,
    OperNo NVARCHAR(200) NULL,
    OperName NVARCHAR(200) NULL,
    Psw NVARCHAR(200) NULL,
    Status INT NULL,
    LoginRoleID INT NULL,
    OperDateTime DATETIME NULL,
    LangID INT NULL,
    LoginMode INT NULL,
    Remark NVARCHAR(200) NULL,
    COperID INT NULL,
    CDateTime DATETIME NULL,
    LMOperID INT NULL,
    LMDateTime DATETIME NULL,
    CardID NVARCHAR(200) NULL,
    LoginCount INT NULL,
    LastLoginTime DATETIME NULL,
    LastLoginIP NVARCHAR(200) NULL,
    HasSend BIT NULL,
    TaxOperNo NVARCHAR(200) NULL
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
-- Map records (PLS_MapInfo DAL): add answers the new AutoID; update and delete change the record by AutoID.
CREATE PROCEDURE [dbo].[PLS_MapInfo_ADD]
	@AutoID int OUTPUT, @MapNo varchar(20), @MapPath varchar(2560), @MapName varchar(50), @ImgData image, @PID bigint,
	@ReferenceX smallint, @ReferenceY smallint, @ScreenX smallint, @ScreenY smallint, @ColumnNumber int
AS
BEGIN
	INSERT INTO PLS_MapInfo(MapNo,MapPath,MapName,ImgData,PID,ReferenceX,ReferenceY,ScreenX,ScreenY,ColumnNumber)
	VALUES (@MapNo,@MapPath,@MapName,@ImgData,@PID,@ReferenceX,@ReferenceY,@ScreenX,@ScreenY,@ColumnNumber)
	SET @AutoID = @@IDENTITY
END
GO
CREATE PROCEDURE [dbo].[PLS_MapInfo_Update]
	@AutoID int, @MapNo varchar(20), @MapPath varchar(2560), @MapName varchar(50), @ImgData image, @PID bigint,
	@ReferenceX smallint, @ReferenceY smallint, @ScreenX smallint, @ScreenY smallint, @ColumnNumber int
AS
BEGIN
	UPDATE PLS_MapInfo SET MapNo=@MapNo, MapPath=@MapPath, MapName=@MapName, ImgData=@ImgData, PID=@PID, ReferenceX=@ReferenceX,
		ReferenceY=@ReferenceY, ScreenX=@ScreenX, ScreenY=@ScreenY, ColumnNumber=@ColumnNumber
	WHERE AutoID=@AutoID
END
GO
CREATE PROCEDURE [dbo].[PLS_MapInfo_Delete]
	@AutoID int
AS
BEGIN
	DELETE FROM PLS_MapInfo WHERE AutoID=@AutoID
END
GO
-- A parking light (PLS_ParkingLightInfo DAL's Add).
CREATE PROCEDURE [dbo].[PLS_ParkingLightInfo_Add]
	@AreaNo varchar(20), @ProbeNo varchar(20), @ControlBySystem bit, @ParkingLightNo varchar(20), @ParkingLightHeight int,
	@ParkingLightWidth int, @ParkingLightX int, @ParkingLightY int, @MaxParkLotNum int, @ParkingLightName varchar(50), @MapNo varchar(20)
AS
BEGIN
	INSERT INTO PLS_ParkingLightInfo(AreaNo,ProbeNo,ControlBySystem,ParkingLightNo,ParkingLightHeight,ParkingLightWidth,ParkingLightX,
		ParkingLightY,MaxParkLotNum,ParkingLightName,MapNo)
	VALUES (@AreaNo,@ProbeNo,@ControlBySystem,@ParkingLightNo,@ParkingLightHeight,@ParkingLightWidth,@ParkingLightX,
		@ParkingLightY,@MaxParkLotNum,@ParkingLightName,@MapNo)
END
GO
-- One page of @tblName ordered by @fldName (@OrderType 1: descending), rows matching @strWhere (a bare condition, or
-- none), then the count of the matching rows: the DAL's paged lists read both result sets whatever @IsReCount says.
CREATE PROCEDURE [dbo].[UP_GetRecordByPage]
	@tblName varchar(255), @fldName varchar(255), @PageSize int, @PageIndex int, @IsReCount bit, @OrderType bit, @strWhere varchar(1000)
AS
BEGIN
	DECLARE @sql varchar(6000), @where varchar(1100), @and varchar(1100), @order varchar(300)
	SET @where = ''
	SET @and = ''
	IF ISNULL(@strWhere, '') <> '' SET @where = ' WHERE ' + @strWhere
	IF ISNULL(@strWhere, '') <> '' SET @and = ' AND ' + @strWhere
	IF @OrderType = 1 SET @order = ' ORDER BY ' + @fldName + ' DESC'
	ELSE SET @order = ' ORDER BY ' + @fldName + ' ASC'
	IF @PageIndex < 1 SET @PageIndex = 1
	SET @sql = 'SELECT TOP ' + CAST(@PageSize AS varchar(20)) + ' * FROM ' + @tblName + ' WHERE ' + @fldName + ' NOT IN (SELECT TOP '
		+ CAST(@PageSize * (@PageIndex - 1) AS varchar(20)) + ' ' + @fldName + ' FROM ' + @tblName + @where + @order + ')' + @and + @order
	EXEC (@sql)
	SET @sql = 'SELECT COUNT(*) FROM ' + @tblName + @where
	EXEC (@sql)
END
GO
-- A plate a group camera reports (PLS_ParkLotGroupStatus DAL's UpdateForVideo); the first row's Result, as its callers log it:
-- 0 no plate read, 3 no such group, 2 the plate is already bound to a space of the group (ParkLotNo: that space; the record
-- gets the new sighting), 1 the plate's records in other groups and its unbound one here are dropped and it waits here,
-- unbound, for a space of the group to take it.
CREATE PROCEDURE [dbo].[PLS_ParkLotGroupStatus_Update]
	@GroupNo varchar(20), @Status int, @LicensePlateNo varchar(50), @InDate datetime, @ImgDataPath varchar(128),
	@ControlDeviceByPartner bit, @GroupCameraIP varchar(15)
AS
BEGIN
	IF ISNULL(@LicensePlateNo, '') = ''
	BEGIN
		SELECT 0 AS Result, NULL AS ParkLotNo
		RETURN
	END
	IF NOT EXISTS (SELECT 1 FROM PLS_ParkLotGroupInfo WHERE GroupNo = @GroupNo)
	BEGIN
		SELECT 3 AS Result, NULL AS ParkLotNo
		RETURN
	END
	IF EXISTS (SELECT 1 FROM PLS_ParkLotGroupStatus WHERE GroupNo = @GroupNo AND LicensePlateNo = @LicensePlateNo AND ISNULL(ParkLotNo, '') <> '')
	BEGIN
		UPDATE PLS_ParkLotGroupStatus SET Status = @Status, InDate = @InDate, ImgDataPath = @ImgDataPath, GroupCameraIP = @GroupCameraIP
		WHERE GroupNo = @GroupNo AND LicensePlateNo = @LicensePlateNo AND ISNULL(ParkLotNo, '') <> ''
		SELECT TOP 1 ParkLotNo, 2 AS Result FROM PLS_ParkLotGroupStatus
		WHERE GroupNo = @GroupNo AND LicensePlateNo = @LicensePlateNo AND ISNULL(ParkLotNo, '') <> ''
		RETURN
	END
	DELETE FROM PLS_ParkLotGroupStatus WHERE LicensePlateNo = @LicensePlateNo
	UPDATE PLS_ParkLotGroupHisStatus SET Status = 0, OutDate = GETDATE() WHERE LicensePlateNo = @LicensePlateNo AND Status = 1
	INSERT INTO PLS_ParkLotGroupStatus(GroupNo, Status, LicensePlateNo, InDate, ImgDataPath, GroupCameraIP)
	VALUES (@GroupNo, @Status, @LicensePlateNo, @InDate, @ImgDataPath, @GroupCameraIP)
	INSERT INTO PLS_ParkLotGroupHisStatus(GroupNo, Status, LicensePlateNo, InDate, InImgDataPath)
	VALUES (@GroupNo, @Status, @LicensePlateNo, @InDate, @ImgDataPath)
	SELECT 1 AS Result, NULL AS ParkLotNo
END
GO
-- Map divisions and map objects (PLS_MapDivisionInfo and PLS_NetMapObject DALs): their tables and the procedures the DALs run.
CREATE TABLE PLS_MapDivisionInfo (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    MapNo NVARCHAR(200) NULL,
    MapPath NVARCHAR(256) NULL,
    ImgData IMAGE NULL
);
GO
CREATE PROCEDURE [dbo].[PLS_MapDivisionInfo_ADD]
	@AutoID int OUTPUT, @MapNo varchar(20), @MapPath varchar(256), @ImgData image
AS
BEGIN
	INSERT INTO PLS_MapDivisionInfo(MapNo,MapPath,ImgData) VALUES (@MapNo,@MapPath,@ImgData)
	SET @AutoID = @@IDENTITY
END
GO
CREATE PROCEDURE [dbo].[PLS_MapDivisionInfo_Update]
	@AutoID int, @MapNo varchar(20), @MapPath varchar(256), @ImgData image
AS
BEGIN
	UPDATE PLS_MapDivisionInfo SET MapNo=@MapNo, MapPath=@MapPath, ImgData=@ImgData WHERE AutoID=@AutoID
END
GO
CREATE PROCEDURE [dbo].[PLS_MapDivisionInfo_Delete]
	@MapNo varchar(20)
AS
BEGIN
	DELETE FROM PLS_MapDivisionInfo WHERE MapNo=@MapNo
END
GO
CREATE TABLE PLS_NetMapObject (
    AutoID BIGINT IDENTITY(1,1) PRIMARY KEY,
    NetMapObjectNo NVARCHAR(200) NULL,
    FullName NVARCHAR(200) NULL,
    MapNo NVARCHAR(200) NULL,
    X INT NULL,
    Y INT NULL,
    NetMapObjectType SMALLINT NULL,
    HasPIC BIT NULL,
    ImgData IMAGE NULL
);
GO
CREATE PROCEDURE [dbo].[PLS_NetMapObject_ADD]
	@NetMapObjectNo varchar(20), @FullName varchar(32), @MapNo varchar(20), @X int, @Y int, @NetMapObjectType smallint, @HasPIC bit, @ImgData image
AS
BEGIN
	INSERT INTO PLS_NetMapObject(NetMapObjectNo,FullName,MapNo,X,Y,NetMapObjectType,HasPIC,ImgData)
	VALUES (@NetMapObjectNo,@FullName,@MapNo,@X,@Y,@NetMapObjectType,@HasPIC,@ImgData)
END
GO
CREATE PROCEDURE [dbo].[PLS_NetMapObject_Update]
	@NetMapObjectNo varchar(20), @FullName varchar(32), @MapNo varchar(20), @X int, @Y int, @NetMapObjectType smallint, @HasPIC bit, @ImgData image
AS
BEGIN
	UPDATE PLS_NetMapObject SET FullName=@FullName, MapNo=@MapNo, X=@X, Y=@Y, NetMapObjectType=@NetMapObjectType, HasPIC=@HasPIC, ImgData=@ImgData
	WHERE NetMapObjectNo=@NetMapObjectNo
END
GO
CREATE PROCEDURE [dbo].[PLS_NetMapObject_Delete]
	@NetMapObjectNo varchar(20)
AS
BEGIN
	DELETE FROM PLS_NetMapObject WHERE NetMapObjectNo=@NetMapObjectNo
END
GO
-- A fixed space's (delayed) exit (PLS_ParkLotStatus DAL's UpdateFixOut): the space takes the reported state, and its open
-- entry in PLS_ReportLog_Fix becomes a stay in PLS_Report ending at @InDate, the time of this report.
CREATE PROCEDURE [dbo].[PLS_ParkLotStatus_Fix_Out]
	@ParkLotNo varchar(20), @Status int, @LicensePlateNo varchar(50), @InDate datetime, @ImgData image, @ImgThumsData image, @ImgDataPath varchar(128)
AS
BEGIN
	UPDATE PLS_ParkLotStatus_Fix SET [Status]=@Status, LicensePlateNo=@LicensePlateNo, InDate=@InDate, ImgData=@ImgData,
		ImgThumsData=@ImgThumsData, ImgDataPath=@ImgDataPath, StatusUpdateTime=getdate()
	WHERE ParkLotNo=@ParkLotNo
	INSERT INTO PLS_Report(ParkLotNo,[Status],InDate,OutDate,InImgData,InImgThumsData,OutImgData,OutImgThumsData,CarNo,ImgDataPathIn,ImgDataPathOut)
	SELECT ParkLotNo, @Status, InDate, @InDate, InImgData, InImgThumsData, @ImgData, @ImgThumsData, CarNo, ImgDataPathIn, @ImgDataPath
	FROM PLS_ReportLog_Fix WHERE ParkLotNo=@ParkLotNo
	DELETE FROM PLS_ReportLog_Fix WHERE ParkLotNo=@ParkLotNo
END
GO
-- the engine's (053) full-space notices: DataService.WriteNotice adds one when an LED's free count falls to its alarm,
-- and the bootstrapper's WorkNotice polls the highest AutoID
CREATE TABLE PLS_MonNotice (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    Description NVARCHAR(200) NULL,
    CDateTime DATETIME NULL,
    DevNo NVARCHAR(20) NULL,
    Type INT NULL
);
GO
-- a space's manual snapshot (052's FileServices, "HandSnap"), written to the spaces of the snapshot space's detection device
CREATE TABLE PLS_ParkLotStatus_Dev (
    DevNo VARCHAR(20) NULL,
    Status INT NULL,
    ImgDataPath VARCHAR(128) NULL
);
GO
-- each space's status under the LED that shows it, by the LED's node IP and port (052's remaining-space counts)
CREATE VIEW VW_Pls_LED_ParkLotStatus AS
SELECT n.NodeIP, l.NodePlace, l.LedNo, s.ParkLotNo, s.[Status]
FROM PLS_ParkLotStatus s
JOIN PLS_ParkLotLed pl ON pl.ParkLotNo = s.ParkLotNo
JOIN PLS_LedInfo l ON l.LedNo = pl.LedNo
JOIN PLS_NodeInfo n ON n.NodeNo = l.NodeNo;
GO
-- the composite DVR and gate park (053's CompositeDataService, InPark other than 0): its devices, those of TypeID 1 matched
-- to the spaces by address (NodeAddress, when set, packed as Address*4096+NodeAddress) and PartAddress (the probe), and
-- each such device's state: InitDynamicStatus gives every one a row (StateID -1), the space changes set StateID and LMDateTime
CREATE TABLE PLS_MonDeviceInfo (
    DevNo VARCHAR(20) NOT NULL PRIMARY KEY,
    DevName NVARCHAR(50) NULL,
    TypeID INT NULL,
    Address INT NULL,
    NodeAddress INT NULL,
    PartAddress INT NULL
);
GO
CREATE TABLE PLS_MonDeviceDynamicState (
    DevNo VARCHAR(20) NOT NULL,
    StateID INT NULL,
    IsPrimary BIT NULL,
    LMDateTime DATETIME NULL
);
GO
