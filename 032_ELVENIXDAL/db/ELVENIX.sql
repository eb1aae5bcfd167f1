-- databases: CardSystem
-- Canteen consumption tables and the procedures the ELVENIX DAL calls (recharge, POS find-card and save-record).
CREATE TABLE OCSDemo_Emp (
    Empsysid INT IDENTITY(1,1) PRIMARY KEY,
    Empid VARCHAR(50) NULL,
    Empname VARCHAR(50) NULL,
    CardNo VARCHAR(20) NULL,
    Cardid VARCHAR(50) NULL,
    XFMoney DECIMAL(18,2) NOT NULL DEFAULT 0,
    XFPassword VARCHAR(50) NULL,
    DailySum DECIMAL(18,2) NOT NULL DEFAULT 0,
    UpdateDate DATETIME NULL,
    ConsumeSeqNo INT NOT NULL DEFAULT 0,
    CardStatus INT NOT NULL DEFAULT 3,
    SubsidyAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
    SubsidyDate DATETIME NULL,
    NumNo VARCHAR(20) NULL,
    OrgID INT NULL,
    DeptID INT NULL
);
GO
CREATE TABLE OCSDemo_Record (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    RecordNo VARCHAR(50) NULL,
    Recdate DATETIME NULL,
    Rectime DATETIME NULL,
    CreateTime DATETIME NULL,
    Empsysid INT NULL,
    Empid VARCHAR(50) NULL,
    Empname VARCHAR(50) NULL,
    Cardid VARCHAR(50) NULL,
    InOutType VARCHAR(50) NULL,
    InOutMoney DECIMAL(18,2) NULL,
    Remain DECIMAL(18,2) NULL,
    CardRecID INT NULL,
    RecPosition INT NULL,
    Termac INT NULL,
    Remain2 DECIMAL(18,2) NULL,
    zhbz INT NULL,
    bzph INT NULL
);
GO
CREATE TABLE OCSXF_Terminal (
    AutoID INT IDENTITY(1,1) PRIMARY KEY,
    TerMac INT NOT NULL,
    TerName VARCHAR(50) NULL,
    GroupName VARCHAR(50) NULL
);
GO
CREATE PROCEDURE OCSDemo_Emp_ADD
    @Empsysid INT OUTPUT, @Empid VARCHAR(50), @Empname VARCHAR(50), @CardNo VARCHAR(20), @Cardid VARCHAR(50),
    @XFMoney DECIMAL(18,2), @XFPassword VARCHAR(50)
AS
BEGIN
    INSERT INTO OCSDemo_Emp(Empid, Empname, CardNo, Cardid, XFMoney, XFPassword, UpdateDate)
    VALUES(@Empid, @Empname, @CardNo, @Cardid, @XFMoney, @XFPassword, GETDATE())
    SET @Empsysid = SCOPE_IDENTITY()
END
GO
CREATE PROCEDURE OCSDemo_Emp_GetModelByCardNO @CardNO VARCHAR(20)
AS
BEGIN
    SELECT * FROM OCSDemo_Emp WHERE CardNo = @CardNO
END
GO
-- 充值: the amount is added to the card's balance
CREATE PROCEDURE OCSDemo_Emp_Recharge
    @Empsysid INT, @Empid VARCHAR(50), @Empname VARCHAR(50), @CardNo VARCHAR(20), @Cardid VARCHAR(50),
    @XFMoney DECIMAL(18,2), @XFPassword VARCHAR(50)
AS
BEGIN
    UPDATE OCSDemo_Emp SET XFMoney = XFMoney + @XFMoney, UpdateDate = GETDATE() WHERE Empsysid = @Empsysid
END
GO
-- POS find card: @iRtn 0 found, 1 unknown or disabled card, 2 unknown terminal
CREATE PROCEDURE PD_POS_Findcard
    @empsysid INT OUTPUT, @Cardid VARCHAR(50), @Termac INT, @iRtn INT OUTPUT, @remain DECIMAL(18,2) OUTPUT,
    @limitmoney DECIMAL(18,2) OUTPUT, @XFPassword VARCHAR(6) OUTPUT, @empid VARCHAR(16) OUTPUT,
    @empname VARCHAR(16) OUTPUT, @BTNO INT OUTPUT, @optype INT OUTPUT
AS
BEGIN
    SET @empsysid = 0
    SET @remain = 0
    SET @limitmoney = 0
    SET @BTNO = 0
    SET @optype = 0
    IF NOT EXISTS (SELECT 1 FROM OCSXF_Terminal WHERE TerMac = @Termac)
    BEGIN
        SET @iRtn = 2
        RETURN
    END
    SELECT @empsysid = Empsysid, @remain = XFMoney, @XFPassword = XFPassword, @empid = Empid, @empname = Empname
    FROM OCSDemo_Emp WHERE Cardid = @Cardid AND CardStatus = 3
    IF @empsysid = 0
        SET @iRtn = 1
    ELSE
    BEGIN
        SET @iRtn = 0
        SELECT @limitmoney = CONVERT(DECIMAL(18,2), ItemValue) FROM Sys_InfoSet WHERE SysType = 'Toll' AND ItemName = 'amount'
    END
END
GO
-- POS save record: the record is stored and the card balance becomes @remain
CREATE PROCEDURE PD_POS_Record
    @recdate DATETIME, @rectime DATETIME, @cardid VARCHAR(50), @empsysid INT, @termac INT, @inouttype VARCHAR(50),
    @inoutmoney DECIMAL(18,2), @remain DECIMAL(18,2), @remain2 DECIMAL(18,2), @cardrecid INT, @recposition INT,
    @zhbz INT, @bzph INT, @strtrn VARCHAR(200) OUTPUT
AS
BEGIN
    IF NOT EXISTS (SELECT 1 FROM OCSDemo_Emp WHERE Empsysid = @empsysid AND Cardid = @cardid)
    BEGIN
        SET @strtrn = '卡号不存在！'
        RETURN
    END
    INSERT INTO OCSDemo_Record(Recdate, Rectime, CreateTime, Empsysid, Empid, Empname, Cardid, InOutType, InOutMoney, Remain, CardRecID, RecPosition, Termac, Remain2, zhbz, bzph)
    SELECT @recdate, @rectime, GETDATE(), Empsysid, Empid, Empname, Cardid, @inouttype, @inoutmoney, @remain, @cardrecid, @recposition, @termac, @remain2, @zhbz, @bzph
    FROM OCSDemo_Emp WHERE Empsysid = @empsysid
    UPDATE OCSDemo_Emp SET XFMoney = @remain, DailySum = DailySum + @inoutmoney, ConsumeSeqNo = ConsumeSeqNo + 1, UpdateDate = GETDATE() WHERE Empsysid = @empsysid
    SET @strtrn = '保存记录成功！'
END
GO
