-- MELTERIA one-card tables and the procedures MELTERIA.DAL calls for the jobs the tests follow: door grants
-- (Acss_GrantM) and system settings (Sys_InfoSet), with the columns the DAL and entities read and write;
-- plain T-SQL, loaded by stubs/SqlServer. Paging uses the Pageation procedure of 060_TordeNiaCardSystemFunction/db.
CREATE TABLE [dbo].[Acss_GrantM](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[GrantName] [varchar](20) NOT NULL,
	[IsDeleted] [bit] NULL,
	[Remark] [varchar](50) NULL,
	[COperID] [smallint] NULL,
	[CDateTime] [datetime] NULL,
	[LMOperID] [smallint] NULL,
	[LMDateTime] [datetime] NULL
)
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_ADD]
	@AutoID int OUTPUT,
	@GrantName varchar(20),
	@IsDeleted bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	INSERT INTO [Acss_GrantM]([GrantName],[IsDeleted],[Remark],[COperID],[CDateTime],[LMOperID],[LMDateTime])
	VALUES (@GrantName,@IsDeleted,@Remark,@COperID,@CDateTime,@LMOperID,@LMDateTime)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_Update]
	@AutoID int,
	@GrantName varchar(20),
	@IsDeleted bit,
	@Remark varchar(50),
	@COperID smallint,
	@CDateTime datetime,
	@LMOperID smallint,
	@LMDateTime datetime
AS
	UPDATE [Acss_GrantM] SET
	[GrantName] = @GrantName,[IsDeleted] = @IsDeleted,[Remark] = @Remark,[COperID] = @COperID,[CDateTime] = @CDateTime,[LMOperID] = @LMOperID,[LMDateTime] = @LMDateTime
	WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_Delete]
	@AutoID int
AS
	DELETE FROM [Acss_GrantM] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_GetModel]
	@AutoID int
AS
	SELECT AutoID,GrantName,IsDeleted,Remark,COperID,CDateTime,LMOperID,LMDateTime FROM [Acss_GrantM] WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Acss_GrantM_GetList]
AS
	SELECT AutoID,GrantName,IsDeleted,Remark,COperID,CDateTime,LMOperID,LMDateTime FROM [Acss_GrantM]
GO
CREATE TABLE [dbo].[Sys_InfoSet](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[SysType] [varchar](20) NOT NULL,
	[ItemName] [varchar](100) NOT NULL,
	[ItemValue] [varchar](100) NULL
)
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_ADD]
	@AutoID bigint OUTPUT,
	@SysType varchar(20),
	@ItemName varchar(100),
	@ItemValue varchar(100)
AS
	INSERT INTO [Sys_InfoSet]([SysType],[ItemName],[ItemValue]) VALUES (@SysType,@ItemName,@ItemValue)
	SET @AutoID = @@IDENTITY
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_Update]
	@AutoID bigint,
	@SysType varchar(20),
	@ItemName varchar(100),
	@ItemValue varchar(100)
AS
	UPDATE [Sys_InfoSet] SET [SysType] = @SysType,[ItemName] = @ItemName,[ItemValue] = @ItemValue WHERE AutoID = @AutoID
GO
CREATE PROCEDURE [dbo].[Sys_InfoSet_GetList]
AS
	SELECT AutoID,SysType,ItemName,ItemValue FROM [Sys_InfoSet]
GO
CREATE TABLE [dbo].[Pub_ExamineOrder](
	[AutoID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[AudioNo] [varchar](30) NOT NULL,
	[ApplyDate] [datetime] NULL,
	[UsefulDate] [datetime] NULL,
	[InvaliDate] [datetime] NULL,
	[ApplyPersonID] [int] NULL,
	[ExamineCompanyID] [int] NULL,
	[ApplyPerson] [nvarchar](50) NULL,
	[CallBackState] [int] NULL,
	[UseCount] [int] NULL,
	[Remark] [nvarchar](500) NULL
)
GO
-- the all-cards view, kept as a table here: the card, its holder and company, and the columns the checks read
CREATE TABLE [dbo].[VW_CardInfoAll](
	[AutoID] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[CardNo] [varchar](20) NULL,
	[CardID] [varchar](20) NULL,
	[NumNo] [varchar](20) NULL,
	[CardStatus] [smallint] NULL,
	[CardMaterial] [int] NULL,
	[UserID] [int] NULL,
	[UserNo] [varchar](20) NULL,
	[FstName] [nvarchar](50) NULL,
	[CompanyID] [int] NULL,
	[CompanyName] [nvarchar](100) NULL,
	[StartDateTime] [datetime] NULL,
	[ExpiryDate] [datetime] NULL
)
GO
