-- databases: Park
-- The access-control records ZenvoVan2's platform takes from the console (tordenia.os.Custom.ZenvoVan2 ZenvoVanIORecordDaoSqlServer,
-- read and marked uploaded by ClientCommunicatorZenvoVan2): the columns its SQL reads and writes. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[HW_Record](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[EquipmentId] [varchar](50) NULL,
	[CardNo] [varchar](50) NULL,
	[CitizenId] [varchar](50) NULL,
	[CitizenName] [nvarchar](50) NULL,
	[CitizenType] [int] NULL,
	[InOrOutTime] [datetime] NULL,
	[InOrOut] [int] NULL,
	[CardType] [int] NULL,
	[CompanyId] [varchar](50) NULL,
	[CompanyName] [nvarchar](100) NULL,
	[SwitchDoorType] [int] NULL,
	[Memo] [nvarchar](200) NULL,
	[UploadTime] [datetime] NULL,
	[UploadStatus] [int] NULL
)
GO
