-- databases: PELVOTO
-- PELVOTO site (045): the tables and views its handlers query beside the PELVOTO schema (050/db) and the roles
-- schema (079/db): black and red lists, merchants, type lists. Loaded by stubs/SqlServer; plain T-SQL.
CREATE TABLE [dbo].[Sys_TypeList](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](50) NOT NULL,
	[ItemID] [int] NOT NULL,
	[ItemName] [varchar](50) NULL,
	[ItemValue] [nvarchar](100) NULL,
	[LangID] [int] NULL
)
GO
CREATE TABLE [dbo].[Park_BlackRemark](
	[BlackRemID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BlackRemark] [varchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Park_BlackHint](
	[BlackHintID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BlackHint] [varchar](100) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- the black list with the names of its type (a black remark) and of its hint
CREATE VIEW [dbo].[VW_Park_InOutBlackList] AS
	SELECT A.AutoID, A.PlateNo, A.BlackType, R.BlackRemark AS BlackTypeName, A.StartDateTime, A.EndDateTime,
	       A.BlackHintID, H.BlackHint AS BlackHintName, A.Remark, A.IsDelete, A.COperID, A.CDateTime,
	       A.LMOperID, A.LMDateTime, A.DelOperID, A.DelDateTime
	FROM Park_InOutBlackList A
	LEFT JOIN Park_BlackRemark R ON R.BlackRemID = A.BlackType
	LEFT JOIN Park_BlackHint H ON H.BlackHintID = A.BlackHintID
GO
CREATE TABLE [dbo].[Park_InOutRedList](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[PlateNo] [varchar](100) NOT NULL,
	[Remark] [varchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
-- merchants: their discount balances are kept in the smallest currency unit (Sys_InfoSet Parking/TariffCur)
CREATE TABLE [dbo].[Park_BusinessSet](
	[BusinessID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[BusinessName] [varchar](50) NOT NULL,
	[IfConsume] [bit] NULL,
	[IfScore] [bit] NULL,
	[Remark] [varchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL,
	[DiscountPeriodBegin] [datetime] NULL,
	[DiscountPeriodEnd] [datetime] NULL,
	[Psw] [varchar](50) NULL,
	[DiscountAmountBalance] [int] NULL,
	[DiscountTimeBalance] [int] NULL,
	[NeedPurchaseDiscount] [bit] NULL,
	[Status] [int] NOT NULL DEFAULT (0),
	[AllowSetFreePeriodOnDiscount] [bit] NULL,
	[ResetFlag] [tinyint] NULL,
	[ResetTimeValue] [int] NULL,
	[ResetMoneyValue] [int] NULL,
	[ResetCycle] [varchar](20) NULL,
	[ResetData] [int] NULL
)
GO
-- card-order audit: the orders (cards applied for) and the checks each order waits for
CREATE TABLE [dbo].[Pub_AudioOrder](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](50) NOT NULL,
	[CardId] [varchar](30) NULL,
	[PlateNo] [varchar](20) NULL,
	[ApplyPerson] [varchar](50) NULL,
	[ApplyComp] [varchar](100) NULL,
	[ApplyCausation] [varchar](200) NULL,
	[ApplyDate] [datetime] NULL,
	[CertificateType] [varchar](20) NULL,
	[CertificateNo] [varchar](50) NULL,
	[Driver] [varchar](50) NULL,
	[Telphone] [varchar](30) NULL,
	[Destination] [varchar](100) NULL,
	[LinkType] [int] NULL,
	[UsefulDate] [datetime] NULL,
	[InvaliDate] [datetime] NULL,
	[CheckPass] [bit] NULL,
	[CheckPressNo] [varchar](50) NULL,
	[OrderClose] [bit] NULL,
	[SendHRSms] [bit] NULL,
	[InCheckCode] [int] NULL,
	[InCheckRemark] [varchar](200) NULL,
	[InControlNo] [varchar](20) NULL,
	[InDateTime] [datetime] NULL,
	[InOperName] [varchar](50) NULL,
	[OutCheckCode] [int] NULL,
	[OutCheckRemark] [varchar](200) NULL,
	[OutControlNo] [varchar](20) NULL,
	[OutDateTime] [datetime] NULL,
	[OutOperName] [varchar](50) NULL,
	[Remark] [varchar](200) NULL,
	[COperID] [int] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [int] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE TABLE [dbo].[Pub_AudioCheck](
	[AutoId] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](50) NOT NULL,
	[CheckPortNo] [varchar](20) NULL,
	[CheckPerson] [int] NULL,
	[CheckPass] [bit] NULL,
	[CheckMemo] [varchar](200) NULL,
	[HasChecked] [bit] NULL,
	[HasSendSms] [bit] NULL,
	[HasGetSms] [bit] NULL,
	[Sms] [varchar](200) NULL,
	[SmsTime] [varchar](30) NULL
)
GO
