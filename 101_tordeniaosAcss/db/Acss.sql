-- databases: Park
-- Tables the tordenia.os.Acss door service reads: the door register (the access-monitor schema's
-- Acss_DoorSet columns plus the name, type, model, picture, position, third-party id and video
-- controller columns DoorDaoSqlServer reads) and the controllers it names the doors' controllers from
-- (with the attendance flag the attendance upload reads, IORecordDaoSqlServer).
-- Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Acss_DoorSet](
	[AutoID] [smallint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[DoorNo] [tinyint] NOT NULL,
	[RoomID] [smallint] NULL,
	[SameRoomID] [smallint] NULL,
	[IOFlag] [smallint] NULL,
	[CameraNo] [varchar](20) NULL,
	[DoorName] [varchar](50) NULL,
	[DoorType] [int] NULL,
	[Model] [varchar](50) NULL,
	[Picture] [varchar](260) NULL,
	[Longitude] [decimal](12, 8) NULL,
	[Latitude] [decimal](12, 8) NULL,
	[OtherID] [varchar](50) NULL,
	[Remark] [varchar](100) NULL,
	[VideoControllerNo] [varchar](20) NULL
)
GO
CREATE TABLE [dbo].[Acss_Controller](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](20) NOT NULL,
	[FullName] [varchar](50) NULL,
	[WorkStationNo] [varchar](20) NULL,
	[NodeNo] [varchar](20) NULL,
	[DeviceID] [int] NULL,
	[CommType] [int] NULL,
	[Channel] [varchar](50) NULL,
	[Address] [int] NULL,
	[LogicAddr] [int] NULL,
	[CompanyName] [varchar](50) NULL,
	[AreaIDS] [varchar](200) NULL,
	[Remark] [varchar](50) NULL,
	[CheckAttendance] [bit] NULL
)
GO
-- the access cards (CardDaoSqlServer: the columns its card query joins from Pub_CardInfo, its issue insert and its upload
-- mark name; 085's card service, CardDaoSqlServer, also reads and writes the card type and grant names and the grant list);
-- a card issued here gets sync type and version 0, which the card query reads without a null check
CREATE TABLE [dbo].[Acss_CardInfo](
	[CardNo] [varchar](20) NOT NULL PRIMARY KEY,
	[SyncType] [int] NOT NULL DEFAULT 0,
	[SyncVersion] [int] NOT NULL DEFAULT 0,
	[CardTypeID] [smallint] NULL,
	[AcssCardTypeStr] [varchar](50) NULL,
	[UserGroupID] [smallint] NULL,
	[CardStatus] [smallint] NULL,
	[IsMasterCard] [bit] NULL,
	[HasPsw] [bit] NULL,
	[Psw] [varchar](6) NULL,
	[HolidayLevel] [smallint] NULL,
	[AllGrant] [bit] NULL,
	[GrantID] [int] NULL,
	[GrantStr] [varchar](250) NULL,
	[AcssGrantName] [varchar](50) NULL,
	[StartDate] [datetime] NULL,
	[ExpiryDate] [datetime] NULL,
	[IssueDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL,
	[UploadStatus] [int] NULL
)
GO
-- tables the console's hosted Acss services read (ControllerBusiness: the magnet locks' states;
-- CardReaderBusiness: the card readers' states; CardBusiness: the face-recognition records, which 092's
-- VIORecordUploadJob and 101's video upload also send and mark)
CREATE TABLE [dbo].[Acss_MagnetStateRecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[MagnetNo] [varchar](50) NULL,
	[Status] [int] NULL,
	[CDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_CardReaderStateRecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardReaderNo] [varchar](50) NULL,
	[DeviceID] [int] NULL,
	[PCNo] [varchar](50) NULL,
	[Status] [int] NULL,
	[CDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_VIORecord](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[ControllerNo] [varchar](50) NULL,
	[RecordID] [varchar](50) NULL,
	[CardID] [varchar](50) NULL,
	[UUID] [varchar](50) NULL,
	[UserName] [nvarchar](50) NULL,
	[CompareType] [int] NULL,
	[CompareImg] [nvarchar](max) NULL,
	[CapturedImg] [nvarchar](max) NULL,
	[Similarity] [int] NULL,
	[Threshold] [int] NULL,
	[FaceContrast] [int] NULL,
	[ModuleType] [int] NULL,
	[CompareDateTime] [datetime] NULL,
	[UploadStatus] [int] NULL,
	[UploadTime] [datetime] NULL,
	[AlarmUploadStatus] [int] NULL,
	[AlarmUploadTime] [datetime] NULL,
	[SnapUploadStatus] [int] NULL,
	[SnapUploadTime] [datetime] NULL
)
GO
