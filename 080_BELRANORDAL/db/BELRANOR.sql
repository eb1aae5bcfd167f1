-- databases: CardSystem
-- Car-elevator call tables and the procedures the BELRANOR DAL calls (registration lookup, call timeout cancel).
CREATE TABLE ElevCar_Calls (
    AutoId INT IDENTITY(1,1) PRIMARY KEY,
    CardInId BIGINT NULL,
    CardNo VARCHAR(20) NULL,
    CardMaterial INT NULL,
    IdCardNo VARCHAR(50) NULL,
    LicensePlate NVARCHAR(20) NULL,
    CallsDateTime DATETIME NULL,
    RecordType INT NULL,
    ReadNo VARCHAR(20) NULL,
    VillageId INT NULL,
    BuildId INT NULL,
    ObjFloor INT NULL,
    SrcFloor INT NULL,
    UpDownFlag INT NULL,
    FinishFLag INT NULL,
    CallStatus INT NULL,
    ElevNo INT NULL,
    SendTime DATETIME NULL,
    ReplyTime DATETIME NULL
);
GO
CREATE TABLE ElevCar_CallsHistory (
    AutoId INT IDENTITY(1,1) PRIMARY KEY,
    CallId INT NULL,
    CardInId BIGINT NULL,
    CardNo VARCHAR(20) NULL,
    CardMaterial INT NULL,
    IdCardNo VARCHAR(50) NULL,
    LicensePlate NVARCHAR(20) NULL,
    CallsDateTime DATETIME NULL,
    RecordType INT NULL,
    ReadNo VARCHAR(20) NULL,
    VillageId INT NULL,
    BuildId INT NULL,
    ObjFloor INT NULL,
    SrcFloor INT NULL,
    UpDownFlag INT NULL,
    FinishFLag INT NULL,
    CallStatus INT NULL,
    CreateTime DATETIME NULL,
    ElevNo INT NULL,
    SendTime DATETIME NULL,
    ReplyTime DATETIME NULL
);
GO
CREATE TABLE ElevCar_Elev (
    AutoId INT IDENTITY(1,1) PRIMARY KEY,
    CellId INT NULL,
    ElevNo VARCHAR(20) NULL,
    ElevName NVARCHAR(50) NULL,
    FloorId INT NULL,
    WorkStationNo VARCHAR(20) NULL,
    IsBroken INT NULL,
    IsControlled INT NULL,
    RunningStatus INT NULL,
    Position INT NULL,
    IsBackDoor INT NULL
);
GO
-- The log a workstation writes (ElevCarLog: Add, GetLogs by workstation).
CREATE TABLE ElevCar_Log (
    AutoId INT IDENTITY(1,1) PRIMARY KEY,
    WorkstationNo VARCHAR(20) NULL,
    LogTime DATETIME NULL,
    message NVARCHAR(500) NULL,
    LogType INT NULL,
    LEDDisplay INT NULL
);
GO
-- Registered cards and vehicles with their home building and floor (what elevcar_p_view_registerinfo returns).
CREATE TABLE ElevCar_RegisterInfo (
    AutoId INT IDENTITY(1,1) PRIMARY KEY,
    VisitorFlag INT NOT NULL DEFAULT 0,
    WorkstationNo VARCHAR(20) NULL,
    CarId INT NULL,
    CardNo VARCHAR(20) NULL,
    CardMaterial INT NULL,
    CardId VARCHAR(50) NULL,
    LicensePlateNo NVARCHAR(20) NULL,
    BuildNo INT NULL,
    BuildName NVARCHAR(50) NULL,
    BuildId INT NULL,
    VillageName NVARCHAR(50) NULL,
    VillageId INT NULL,
    VillageNo INT NULL,
    BaseFloorNo INT NULL,
    FloorNo INT NULL,
    HistoryTime DATETIME NULL
);
GO
-- @idType 1: card number, 2: licence plate
CREATE PROCEDURE elevcar_p_view_registerinfo
    @idType INT, @id VARCHAR(50), @deviceNo VARCHAR(50), @addr INT, @logicAddr INT
AS
BEGIN
    SELECT TOP 1 r.*, GETDATE() AS DBTime
    FROM ElevCar_RegisterInfo r
    WHERE (@idType = 1 AND r.CardNo = @id) OR (@idType = 2 AND r.LicensePlateNo = @id)
END
GO
-- Calls of the workstation's buildings still waiting or sent before @expiredTime are closed as timed out:
-- kept in the history with FinishFLag 3 and CallStatus WaitTimeout (6), then removed.
CREATE PROCEDURE ElevCar_P_CancelCallTimeout
    @workstationNo NVARCHAR(20), @expiredTime DATETIME
AS
BEGIN
    INSERT INTO ElevCar_CallsHistory(CardInId, CardNo, CardMaterial, IdCardNo, LicensePlate, CallsDateTime, RecordType, ReadNo, VillageId, BuildId, ObjFloor, SrcFloor,
        UpDownFlag, CallStatus, FinishFLag, CreateTime, CallId, SendTime, ReplyTime, ElevNo)
    SELECT CardInId, CardNo, CardMaterial, IdCardNo, LicensePlate, CallsDateTime, RecordType, ReadNo, VillageId, BuildId, ObjFloor, SrcFloor,
        UpDownFlag, 6, 3, GETDATE(), AutoId, SendTime, ReplyTime, ElevNo
    FROM ElevCar_Calls c
    WHERE c.CallStatus IN (0, 1) AND c.CallsDateTime < @expiredTime
      AND EXISTS (SELECT 1 FROM ElevCar_Elev e WHERE e.WorkStationNo = @workstationNo AND e.CellId = c.BuildId)
    DELETE FROM ElevCar_Calls
    WHERE CallStatus IN (0, 1) AND CallsDateTime < @expiredTime
      AND EXISTS (SELECT 1 FROM ElevCar_Elev e WHERE e.WorkStationNo = @workstationNo AND e.CellId = ElevCar_Calls.BuildId)
END
GO
