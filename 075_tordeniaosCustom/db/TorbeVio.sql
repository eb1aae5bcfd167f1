-- databases: Park
-- The people, cards and faces sent to the TorbeVio/Belleno face devices (tordenia.os.Custom.TorbeVio PersonInfo, CardInfo
-- and FaceInfo DAOs): the columns their SQL reads and writes. Plain T-SQL, loaded by stubs/SqlServer.
CREATE TABLE [dbo].[Torbevio_PersonInfo](
	[PersonID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[DeviceID] [varchar](50) NULL,
	[Identification] [varchar](50) NULL,
	[Name] [nvarchar](50) NULL,
	[CDateTime] [datetime] NULL,
	[LMDateTime] [datetime] NULL,
	[UserNo] [varchar](20) NULL
)
GO
CREATE TABLE [dbo].[Torbevio_CardInfo](
	[PersonID] [int] NOT NULL,
	[CardNo] [varchar](50) NULL,
	[CDateTime] [datetime] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Torbevio_FaceInfo](
	[PersonID] [int] NOT NULL,
	[DeviceID] [varchar](50) NULL,
	[UUID] [varchar](64) NULL,
	[PictureBase4] [nvarchar](max) NULL,
	[CDateTime] [datetime] NULL,
	[LMDateTime] [datetime] NULL
)
GO
