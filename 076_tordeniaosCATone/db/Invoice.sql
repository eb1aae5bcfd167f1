-- databases: Park
-- E-invoice records the CATone invoice service (076 InvoiceBusiness through 005's EInvoiceDao, EInvoiceGoodsDao,
-- EInvoiceBuyerHistoryDao) reads and writes, with the columns their statements and row readers name. Plain T-SQL.

CREATE TABLE [dbo].[Pay_EInvoice](
	[EInvoiceID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[UserID] int NULL,
	[AreaID] int NULL,
	[PlatformType] int NULL,
	[Account] nvarchar(100) NULL,
	[Xfnsrsbh] nvarchar(50) NULL,
	[Xfmc] nvarchar(200) NULL,
	[Gfnsrsbh] nvarchar(50) NULL,
	[Gfmc] nvarchar(200) NULL,
	[Gfyhmczh] nvarchar(200) NULL,
	[Gfdzdh] nvarchar(200) NULL,
	[Amount] decimal(18,2) NULL,
	[Phone] nvarchar(50) NULL,
	[Email] nvarchar(100) NULL,
	[Remark] nvarchar(500) NULL,
	[EInvoiceType] int NULL,
	[TaxType] int NULL,
	[TaxDiskType] int NULL,
	[Status] int NULL,
	[OtherEInvoiceID] nvarchar(100) NULL,
	[EInvoiceCode] nvarchar(50) NULL,
	[EInvoiceNumber] nvarchar(50) NULL,
	[URL] nvarchar(1000) NULL,
	[TaxNoVersion] nvarchar(50) NULL,
	[SoldAddress] nvarchar(200) NULL,
	[SoldTel] nvarchar(50) NULL,
	[SoldBank] nvarchar(200) NULL,
	[SoldBankAccount] nvarchar(100) NULL,
	[EInvoiceNo] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[UpdateTime] datetime NULL,
	[NoticeResult] int NULL,
	[NoticeTime] datetime NULL
);

CREATE TABLE [dbo].[Pay_EInvoiceGoods](
	[EInvoiceID] bigint NULL,
	[OrderNo] nvarchar(100) NULL,
	[Code] nvarchar(50) NULL,
	[Name] nvarchar(200) NULL,
	[Model] nvarchar(200) NULL,
	[Amount] decimal(18,2) NULL,
	[TaxRate] decimal(18,4) NULL,
	[TaxAmount] decimal(18,2) NULL
);

CREATE TABLE [dbo].[Pay_RedEInvoice](
	[AutoId] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AreaId] int NULL,
	[EInvoiceID] bigint NULL,
	[Status] int NULL,
	[BillNo] nvarchar(100) NULL,
	[BillUuid] nvarchar(100) NULL,
	[BillId] nvarchar(100) NULL,
	[CreateTime] datetime NULL,
	[UpdateTime] datetime NULL,
	[EInvoiceCode] nvarchar(50) NULL,
	[EInvoiceNumber] nvarchar(50) NULL,
	[LicensePlate] nvarchar(20) NULL
);

CREATE TABLE [dbo].[Pay_EInvoiceBuyerHistory](
	[AutoID] bigint IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[Gfnsrsbh] nvarchar(50) NULL,
	[Gfmc] nvarchar(200) NULL,
	[Gfyhmczh] nvarchar(200) NULL,
	[Gfdzdh] nvarchar(200) NULL,
	[Phone] nvarchar(50) NULL,
	[Email] nvarchar(100) NULL,
	[CUserID] int NULL,
	[CDateTime] datetime NULL,
	[LMUserID] int NULL,
	[LMDateTime] datetime NULL
);
