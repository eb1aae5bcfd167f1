-- databases: Park
-- Tables and procedures the tordenia.os.Pub services read and write that no other part's schema holds in
-- the form they use: the device tree (Pub_DeviceInfo, names by Pub_DeviceType), ... (the departments DeptDaoSqlServer
-- reads, Pub_HR_Dept and Pub_HR_Dept_ADD, are the role DAL's, 079/db/Roles.sql, loaded into Park too).
-- Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Pub_DeviceType](
	[DeviceTypeID] [int] NOT NULL,
	[LangID] [int] NOT NULL,
	[DeviceTypeName] [varchar](50) NULL,
	[Description] [nvarchar](100) NULL,
	[Remark] [nvarchar](100) NULL,
	[PIDs] [nvarchar](100) NULL,
	[ReflectorType] [nvarchar](100) NULL
)
GO
CREATE TABLE [dbo].[Pub_DeviceInfo](
	[DeviceID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DeviceName] [varchar](100) NOT NULL,
	[DeviceTypeID] [int] NULL,
	[PDeviceID] [int] NULL,
	[ModuleID] [int] NULL,
	[SiteID] [int] NULL,
	[Description] [varchar](200) NULL,
	[Remark] [varchar](200) NULL,
	[RealDeviceID] [int] NULL,
	[AliasName] [varchar](100) NULL,
	[Status] [int] NULL,
	[StartDate] [datetime] NULL
)
GO
-- the visitors' companies (ExamineCompanyDaoSqlServer; the visitor queries of GuestInfoDaoSqlServer / GuestOrderDaoSqlServer join it)
CREATE TABLE [dbo].[Pub_ExamineCompany](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[FullName] [nvarchar](100) NULL,
	[RoomID] [int] NULL,
	[AbbrCode] [varchar](50) NULL,
	[ContactPerson] [nvarchar](50) NULL,
	[PhoneNo] [varchar](30) NULL,
	[EcoType] [int] NULL,
	[RegisteredMoney] [decimal](18, 2) NULL,
	[RegisteredCounty] [nvarchar](50) NULL,
	[LegalRepresentative] [nvarchar](50) NULL,
	[CompanyOwner] [nvarchar](50) NULL,
	[Insway] [int] NULL,
	[TradeType] [int] NULL,
	[CompanyLicence] [varchar](50) NULL,
	[OtherID] [varchar](64) NULL,
	[UnitNumber] [varchar](50) NULL
)
GO
-- the company add of ExamineCompanyDaoSqlServer.AddCompany (the new AutoID comes back in @AutoID)
CREATE PROCEDURE [dbo].[Pub_ExamineCompany_ADD]
	@AutoID int OUTPUT,
	@FullName nvarchar(100),
	@RoomID int,
	@AbbrCode varchar(50),
	@ContactPerson nvarchar(50),
	@PhoneNo varchar(30),
	@EcoType int,
	@RegisteredMoney decimal(18, 2),
	@RegisteredCounty nvarchar(50),
	@LegalRepresentative nvarchar(50),
	@CompanyOwner nvarchar(50),
	@Insway int,
	@TradeType int,
	@UnitNumber varchar(50),
	@CompanyLicence varchar(50),
	@OtherID varchar(64)
AS
	INSERT INTO [Pub_ExamineCompany]([FullName],[RoomID],[AbbrCode],[ContactPerson],[PhoneNo],[EcoType],[RegisteredMoney],[RegisteredCounty],[LegalRepresentative],[CompanyOwner],[Insway],[TradeType],[UnitNumber],[CompanyLicence],[OtherID])
	VALUES (@FullName,@RoomID,@AbbrCode,@ContactPerson,@PhoneNo,@EcoType,@RegisteredMoney,@RegisteredCounty,@LegalRepresentative,@CompanyOwner,@Insway,@TradeType,@UnitNumber,@CompanyLicence,@OtherID)
	SET @AutoID = @@IDENTITY
GO
-- the company edit of ExamineCompanyDaoSqlServer.UpdateCompany (the company by its AutoID)
CREATE PROCEDURE [dbo].[Pub_ExamineCompany_Update]
	@AutoID int,
	@FullName nvarchar(100),
	@RoomID int,
	@AbbrCode varchar(50),
	@ContactPerson nvarchar(50),
	@PhoneNo varchar(30),
	@EcoType int,
	@RegisteredMoney decimal(18, 2),
	@RegisteredCounty nvarchar(50),
	@LegalRepresentative nvarchar(50),
	@CompanyOwner nvarchar(50),
	@Insway int,
	@TradeType int,
	@UnitNumber varchar(50),
	@CompanyLicence varchar(50),
	@OtherID varchar(64)
AS
	UPDATE [Pub_ExamineCompany] SET [FullName]=@FullName,[RoomID]=@RoomID,[AbbrCode]=@AbbrCode,[ContactPerson]=@ContactPerson,[PhoneNo]=@PhoneNo,[EcoType]=@EcoType,
		[RegisteredMoney]=@RegisteredMoney,[RegisteredCounty]=@RegisteredCounty,[LegalRepresentative]=@LegalRepresentative,[CompanyOwner]=@CompanyOwner,[Insway]=@Insway,
		[TradeType]=@TradeType,[UnitNumber]=@UnitNumber,[CompanyLicence]=@CompanyLicence,[OtherID]=@OtherID
	WHERE [AutoID]=@AutoID
GO
-- changes waiting to go up to the central platform, and those already moved (UploadDaoSqlServer)
CREATE TABLE [dbo].[Pub_Upload](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Customer] [varchar](50) NULL,
	[TableName] [varchar](50) NULL,
	[PK] [varchar](50) NULL,
	[PKV] [varchar](100) NULL,
	[Action] [int] NULL,
	[UploadStatus] [bit] NULL,
	[InDate] [datetime] NULL,
	[Data] [nvarchar](max) NULL
)
GO
CREATE TABLE [dbo].[Pub_UploadHistory](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Customer] [varchar](50) NULL,
	[TableName] [varchar](50) NULL,
	[PK] [varchar](50) NULL,
	[PKV] [varchar](100) NULL,
	[Action] [int] NULL,
	[UploadStatus] [bit] NULL,
	[InDate] [datetime] NULL,
	[Data] [nvarchar](max) NULL
)
GO
-- face-device grant groups and their devices (FaceDaoSqlServer; Pub_FaceEnroll and Pub_FaceGrant stand in 015's schema)
CREATE TABLE [dbo].[Pub_VGrantM](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantName] [nvarchar](50) NULL,
	[Remark] [nvarchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[ModuleType] [varchar](10) NULL,
	[ElevGrantID] [int] NULL
)
GO
CREATE TABLE [dbo].[Pub_VGrantD](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantID] [int] NOT NULL,
	[ControllerNo] [varchar](20) NOT NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL
)
GO
-- face pass schedules (FaceDaoSqlServer)
CREATE TABLE [dbo].[Acss_FaceAllowGroupTime](
	[AllowID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AllowName] [nvarchar](50) NULL,
	[TimeID] [int] NULL,
	[TimeName] [nvarchar](50) NULL,
	[ControllerNo] [nvarchar](50) NULL,
	[ControllerName] [nvarchar](50) NULL,
	[Remark] [nvarchar](200) NULL,
	[DownloadStatus] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Acss_FaceTimeSectM](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupID] [int] NOT NULL,
	[GroupName] [nvarchar](50) NULL,
	[Remark] [nvarchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Acss_FaceTimeSectD](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GroupID] [int] NOT NULL,
	[WeekNo] [int] NULL,
	[Start1] [datetime] NULL, [End1] [datetime] NULL, [AllowType1] [int] NULL,
	[Start2] [datetime] NULL, [End2] [datetime] NULL, [AllowType2] [int] NULL,
	[Start3] [datetime] NULL, [End3] [datetime] NULL, [AllowType3] [int] NULL,
	[Start4] [datetime] NULL, [End4] [datetime] NULL, [AllowType4] [int] NULL,
	[Start5] [datetime] NULL, [End5] [datetime] NULL, [AllowType5] [int] NULL,
	[Start6] [datetime] NULL, [End6] [datetime] NULL, [AllowType6] [int] NULL
)
GO
-- face devices (VideoCtrlDaoSqlServer reads all of these columns); the columns of 015's Pub_VideoCtrl stand here
-- too, so whichever of the two definitions a run loads first serves both parts
CREATE TABLE [dbo].[Pub_VideoCtrl](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[FullName] [nvarchar](50) NULL,
	[Vendor] [varchar](20) NULL,
	[Address] [varchar](50) NULL,
	[PortNo] [int] NULL,
	[ModuleType] [varchar](10) NULL,
	[VGroupID] [int] NULL,
	[SerialNo] [varchar](50) NULL,
	[Location] [nvarchar](100) NULL,
	[IsEnroll] [bit] NOT NULL DEFAULT 0,
	[IsBind] [bit] NOT NULL DEFAULT 0,
	[Remark] [nvarchar](200) NULL,
	[IOFlag] [smallint] NOT NULL DEFAULT 0,
	[DeviceID] [varchar](50) NULL,
	[Longitude] [decimal](18, 6) NULL,
	[Latitude] [decimal](18, 6) NULL,
	[InstallAddress] [nvarchar](200) NULL,
	[Password] [varchar](50) NULL,
	[Netmask] [varchar](50) NULL,
	[Gateway] [varchar](50) NULL,
	[Mac] [varchar](50) NULL,
	[OtherKey] [varchar](100) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[LRFaceDateTime] [datetime] NULL,
	[LRIORecordDateTime] [datetime] NULL,
	[LDFaceDateTime] [datetime] NULL,
	[BindControllerNo] [varchar](20) NULL,
	[BindSelectorNo] [varchar](20) NULL,
	[ElevCtrlDeviceType] [int] NULL,
	[CallElevAfterPass] [bit] NULL,
	[Dns] [varchar](50) NULL,
	[EnableQRCode] [int] NULL,
	[AutoUserSync] [bit] NULL,
	[AutoUserSyncTime] [datetime] NULL,
	[UserSyncID] [int] NULL,
	[UserSyncDateTime] [datetime] NULL
)
GO
-- the platform's data requests queued by MQCommandGetProcessor (SyncTaskDaoSqlServer) and the records each one still
-- has to send (Pub_MQTaskTempData, filled by Pub_MQTaskTempData_AddBatch from the statement a DAO hands it: the
-- IDFieldName column of each row it selects; @Result, as DBAccessor.ExecuteProcedureWithOutput reads it, 0 = ErrorCode.ERROR_CODE_OK)
CREATE TABLE [dbo].[Pub_MQCommandGetTask](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TopicName] [varchar](100) NULL,
	[MQTag] [varchar](100) NULL,
	[CreateTime] [datetime] NULL,
	[BusinessKey] [varchar](100) NULL,
	[BusinessMode] [int] NULL,
	[BusinessContent] [nvarchar](max) NULL,
	[Status] [int] NULL,
	[ActionName] [varchar](100) NULL,
	[ExecuteDate] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_MQTaskTempData](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[TaskId] [bigint] NOT NULL,
	[TableName] [varchar](100) NOT NULL,
	[RecordId] [varchar](50) NOT NULL
)
GO
CREATE PROCEDURE [dbo].[Pub_MQTaskTempData_AddBatch]
	@TaskId bigint,
	@BaseTableName varchar(100),
	@IDFieldName varchar(100),
	@TargetSql nvarchar(max),
	@ResultCode int OUTPUT,
	@Result bigint OUTPUT
AS
BEGIN
	EXEC('INSERT INTO Pub_MQTaskTempData(TaskId,TableName,RecordId) SELECT ' + CAST(@TaskId AS varchar(20)) + ',''' + @BaseTableName
		+ ''',CAST(t.' + @IDFieldName + ' AS varchar(50)) FROM (' + @TargetSql + ') t')
	SET @ResultCode = 0
	SET @Result = 0
END
GO
-- the names UserDaoSqlServer's user query looks up for a user's identity type, duty and post; duties and posts with the
-- columns the console's Duty and Post services (006 DutyDaoSqlServer, PostDaoSqlServer) and 079's DAL write and read
CREATE TABLE [dbo].[Pub_HR_IdentityType](
	[ITID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ITName] [varchar](20) NOT NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_HR_Duty](
	[DutyID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DutyName] [varchar](50) NOT NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[ThirdpartyId] [varchar](50) NULL,
	[ThirdpartyDataId] [varchar](50) NULL,
	[ThirdpartyPID] [varchar](50) NULL,
	[ThisLeader] [varchar](50) NULL,
	[Status] [int] NOT NULL DEFAULT 1
)
GO
CREATE TABLE [dbo].[Pub_HR_Post](
	[PostID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PostName] [varchar](50) NOT NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[ThirdpartyId] [varchar](50) NULL,
	[ThirdpartyDataId] [varchar](50) NULL,
	[ThirdpartyPID] [varchar](50) NULL,
	[ThisLeader] [varchar](50) NULL,
	[Status] [int] NOT NULL DEFAULT 1
)
GO
-- the blacklist the console's hosted security service (SecurityBusiness) hands to the lanes, with its
-- history (Pub_Blacklist2: each row's AutoID is the sync version the "After" queries compare); 085's face service
-- reads Pub_Blacklist too
CREATE TABLE [dbo].[Pub_Blacklist](
	[CardNo] [varchar](50) NULL,
	[CardID] [varchar](50) NULL,
	[CardNum] [varchar](50) NULL,
	[DeviceID] [int] NULL,
	[OperID] [int] NULL,
	[AddDateTime] [datetime] NULL,
	[IsFree] [bit] NULL,
	[BlackType] [int] NULL,
	[SendOperID] [int] NULL,
	[SendDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_Blacklist2](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](50) NULL,
	[CardID] [varchar](50) NULL,
	[CardNum] [varchar](50) NULL,
	[DeviceID] [int] NULL,
	[OperID] [int] NULL,
	[AddDateTime] [datetime] NULL,
	[IsFree] [bit] NULL,
	[BlackType] [int] NULL,
	[SendOperID] [int] NULL,
	[SendDateTime] [datetime] NULL
)
GO
-- the synced exit records and their charges the CalreRio communicator uploads (CarInOutDetailDaoSqlServer)
CREATE TABLE [dbo].[Sync_InOutData](
	[InOutID] [bigint] NOT NULL PRIMARY KEY,
	[ParkingNo] [varchar](50) NULL,
	[CardID] [varchar](50) NULL,
	[OutLicensePlate] [nvarchar](20) NULL
)
GO
CREATE TABLE [dbo].[Sync_InOutDetail](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[InOutID] [bigint] NULL,
	[StDateTime] [datetime] NULL,
	[EndDateTime] [datetime] NULL,
	[Charger] [varchar](50) NULL,
	[ChargeDateTime] [datetime] NULL,
	[ParkTime] [int] NULL,
	[PresentTime] [int] NULL,
	[ChargeTime] [int] NULL,
	[Receivable] [decimal](18, 2) NULL,
	[Discount] [decimal](18, 2) NULL,
	[Amount] [decimal](18, 2) NULL,
	[PayType] [int] NULL,
	[IsFree] [bit] NULL,
	[IsCenterCharge] [bit] NULL,
	[ChargeWorkStationNo] [varchar](20) NULL,
	[FreeRemark] [nvarchar](100) NULL,
	[OutRemark] [nvarchar](100) NULL,
	[myTerminalType] [int] NULL,
	[myCardType] [int] NULL,
	[myPayModeID1] [int] NULL,
	[MyPayAmount1] [decimal](18, 2) NULL,
	[myPayModeID3] [int] NULL,
	[MyPayAmount3] [decimal](18, 2) NULL,
	[myPreSaleNo] [varchar](50) NULL,
	[myPayModeID4] [int] NULL,
	[MyPayAmount4] [decimal](18, 2) NULL,
	[myVIPCardNo] [varchar](50) NULL,
	[UploadFlag] [int] NULL,
	[UploadDateTime] [datetime] NULL,
	[Remark] [nvarchar](100) NULL
)
GO
-- the exit, parking and charge records the HST-family communicators (Hst, Dortavia, DortaviaYs, SzZhtc, Lordevel, the
-- sync communicator) upload: pending rows, moved to the history once the platform confirms them
CREATE TABLE [dbo].[HST_ParkLeave](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[uid] [varchar](64) NULL,
	[parkingSpotId] [varchar](50) NULL,
	[berthId] [varchar](50) NULL,
	[businessType] [varchar](20) NULL,
	[actType] [varchar](20) NULL,
	[actTime] [datetime] NULL,
	[carNumber] [nvarchar](20) NULL,
	[monthlyCertNumber] [varchar](50) NULL,
	[carType] [varchar](20) NULL,
	[addBerth] [varchar](20) NULL,
	[payMoney] [int] NULL,
	[paymenType] [varchar](20) NULL,
	[voucherType] [varchar](20) NULL,
	[voucherNo] [varchar](50) NULL,
	[platformId] [varchar](50) NULL,
	[parkingTimeLength] [int] NULL,
	[UpdateTime] [datetime] NULL,
	[batchCode] [varchar](50) NULL,
	[bizSn] [int] NULL,
	[Spot_actTime] [datetime] NULL,
	[Spot_parkingSpotId] [varchar](50) NULL,
	[Spot_totBerthNum] [int] NULL,
	[Spot_monthlyBerthNum] [int] NULL,
	[Spot_guesBerthNum] [int] NULL,
	[Spot_totRemainNum] [int] NULL,
	[Spot_monthlyRemainNum] [int] NULL,
	[Spot_guesRemainNum] [int] NULL,
	[Spot_platformId] [varchar](50) NULL,
	[Spot_Status] [varchar](20) NULL,
	[HZuId] [varchar](64) NULL,
	[HZgateNo] [varchar](50) NULL,
	[HZparkingType] [varchar](20) NULL,
	[HZentryNum] [varchar](50) NULL,
	[HZoutNum] [varchar](50) NULL,
	[HZarriveTime] [datetime] NULL,
	[HZfile] [varchar](200) NULL,
	[HZoperatorCode] [varchar](50) NULL,
	[PlateColor] [nvarchar](20) NULL,
	[ControllerNo] [varchar](20) NULL,
	[ControllerName] [nvarchar](50) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[PictureId] [varchar](64) NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[HST_ParkLeaveHistory](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[uid] [varchar](64) NULL,
	[parkingSpotId] [varchar](50) NULL,
	[berthId] [varchar](50) NULL,
	[businessType] [varchar](20) NULL,
	[actType] [varchar](20) NULL,
	[actTime] [datetime] NULL,
	[carNumber] [nvarchar](20) NULL,
	[monthlyCertNumber] [varchar](50) NULL,
	[carType] [varchar](20) NULL,
	[addBerth] [varchar](20) NULL,
	[payMoney] [int] NULL,
	[paymenType] [varchar](20) NULL,
	[voucherType] [varchar](20) NULL,
	[voucherNo] [varchar](50) NULL,
	[platformId] [varchar](50) NULL,
	[parkingTimeLength] [int] NULL,
	[UpdateTime] [datetime] NULL,
	[batchCode] [varchar](50) NULL,
	[bizSn] [int] NULL,
	[Spot_actTime] [datetime] NULL,
	[Spot_parkingSpotId] [varchar](50) NULL,
	[Spot_totBerthNum] [int] NULL,
	[Spot_monthlyBerthNum] [int] NULL,
	[Spot_guesBerthNum] [int] NULL,
	[Spot_totRemainNum] [int] NULL,
	[Spot_monthlyRemainNum] [int] NULL,
	[Spot_guesRemainNum] [int] NULL,
	[Spot_platformId] [varchar](50) NULL,
	[Spot_Status] [varchar](20) NULL,
	[HZuId] [varchar](64) NULL,
	[HZgateNo] [varchar](50) NULL,
	[HZparkingType] [varchar](20) NULL,
	[HZentryNum] [varchar](50) NULL,
	[HZoutNum] [varchar](50) NULL,
	[HZarriveTime] [datetime] NULL,
	[HZfile] [varchar](200) NULL,
	[HZoperatorCode] [varchar](50) NULL,
	[PlateColor] [nvarchar](20) NULL,
	[ControllerNo] [varchar](20) NULL,
	[ControllerName] [nvarchar](50) NULL,
	[Aeceivable] [decimal](18, 2) NULL,
	[PictureId] [varchar](64) NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[HST_ParkRecord](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[uid] [varchar](64) NULL,
	[parkingSpotId] [varchar](50) NULL,
	[berthId] [varchar](50) NULL,
	[businessType] [varchar](20) NULL,
	[platformId] [varchar](50) NULL,
	[addBerth] [varchar](20) NULL,
	[carNumber] [nvarchar](20) NULL,
	[carType] [varchar](20) NULL,
	[parkingActType] [varchar](20) NULL,
	[leavingActType] [varchar](20) NULL,
	[parkingTime] [datetime] NULL,
	[leavingTime] [datetime] NULL,
	[parkingTimeLength] [int] NULL,
	[leavingBatchCode] [varchar](50) NULL,
	[leavingBizSn] [int] NULL,
	[factMoney] [int] NULL,
	[factDiscount] [int] NULL,
	[dueMoney] [int] NULL,
	[payMoney] [int] NULL,
	[payDiscount] [int] NULL,
	[dueBalance] [int] NULL,
	[prepayTimeLength] [int] NULL,
	[prepayMoney] [int] NULL,
	[prepayDiscount] [int] NULL,
	[compensateMoney] [int] NULL,
	[UpdateTime] [datetime] NULL,
	[parkingBatchCode] [varchar](50) NULL,
	[parkingBizSn] [int] NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[HST_ParkRecordHistory](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[uid] [varchar](64) NULL,
	[parkingSpotId] [varchar](50) NULL,
	[berthId] [varchar](50) NULL,
	[businessType] [varchar](20) NULL,
	[platformId] [varchar](50) NULL,
	[addBerth] [varchar](20) NULL,
	[carNumber] [nvarchar](20) NULL,
	[carType] [varchar](20) NULL,
	[parkingActType] [varchar](20) NULL,
	[leavingActType] [varchar](20) NULL,
	[parkingTime] [datetime] NULL,
	[leavingTime] [datetime] NULL,
	[parkingTimeLength] [int] NULL,
	[leavingBatchCode] [varchar](50) NULL,
	[leavingBizSn] [int] NULL,
	[factMoney] [int] NULL,
	[factDiscount] [int] NULL,
	[dueMoney] [int] NULL,
	[payMoney] [int] NULL,
	[payDiscount] [int] NULL,
	[dueBalance] [int] NULL,
	[prepayTimeLength] [int] NULL,
	[prepayMoney] [int] NULL,
	[prepayDiscount] [int] NULL,
	[compensateMoney] [int] NULL,
	[UpdateTime] [datetime] NULL,
	[parkingBatchCode] [varchar](50) NULL,
	[parkingBizSn] [int] NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_HSTCharge](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[HSTCardID] [varchar](50) NULL,
	[HSTCardType] [int] NULL,
	[ChargeDateTime] [datetime] NULL,
	[Amount] [decimal](18, 2) NULL,
	[Park_InDataID] [bigint] NULL,
	[SeqNo] [int] NULL,
	[HSTData] [varchar](500) NULL,
	[Upload] [int] NULL,
	[UploadStatus] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_HSTChargeHistory](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[HSTCardID] [varchar](50) NULL,
	[HSTCardType] [int] NULL,
	[ChargeDateTime] [datetime] NULL,
	[Amount] [decimal](18, 2) NULL,
	[Park_InDataID] [bigint] NULL,
	[SeqNo] [int] NULL,
	[HSTData] [varchar](500) NULL,
	[Upload] [int] NULL,
	[UploadStatus] [int] NULL
)
GO
